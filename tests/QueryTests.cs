/*
 * Feeds query responses into the client and checks how QueryManager ranks them and how the Query
 * panel button reacts. One test runs the Python script in stubs/QuerySystem against a logged-in
 * main window, so a message travels the whole way through Jabber. The other tests hand a prepared
 * message straight to the CMM's Jabber hook through Receive. QueryManager is a singleton shared by
 * all tests, so those tests clear it before counting.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using org.fentetix.client;
using org.fentetix.client.query;
using org.fentetix.cmcf;
using Xunit;

namespace org.fentetix.tests
{
    /// <summary>
    /// Query responses: from the query-system stand-in through Jabber and the CMM to QueryManager
    /// and the Query button.
    /// </summary>
    [Collection("frmMain")]
    public class QueryTests
    {
        /// <summary>Sends a query response with the stand-in in stubs/QuerySystem.</summary>
        private static void SendWithStandIn(string user, string urgency)
        {
            // Finds the script by climbing four folders up from the test binaries' folder to the
            // stubs folder.
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..",
                "stubs", "QuerySystem", "query_system.py"));
            // Passes the user and the urgency as arguments. The script path is quoted so that a
            // path with spaces stays one argument.
            using (Process process = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + user + " " + urgency) { UseShellExecute = false }))
            {
                // Waits up to 15 seconds; any exit code other than zero fails the test.
                process.WaitForExit(15000);
                Assert.Equal(0, process.ExitCode);
            }
        }

        /// <summary>
        /// A message as the stand-in sends it, handed to the CMM's Jabber message hook. The
        /// handlers of the disposed control centers of earlier tests are dropped first.
        /// </summary>
        private static void Receive(string urgency)
        {
            Forms.DropDisposedForms(QueryManager.GetInstance());
            // The query element carries the urgency as an attribute; the sender, body and subject
            // are the same on every call.
            Forms.JabberMessage("querysystem@localhost/VCIN", "Plate ABC1234: valid.", "headline", null,
                "<query xmlns='urn:fentetix:query' system='VCIN' urgency='" + urgency + "' subject='Plate ABC1234'/>");
        }

        [Fact]
        public void EmergencyResponseFromStandInTurnsQueryButtonRedAndFlashing()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Forms.LogIn(form, "jdoe", "patrol2024");
                Button query = HomeAndButtonsTests.PanelButton(form, "Query");

                SendWithStandIn("jdoe", "Emergency");
                // The response arrives asynchronously, so the button color is polled.
                Assert.True(Forms.WaitFor(() => query.BackColor == Color.Red));
                Assert.Equal(QueryUrgency.Emergency, QueryManager.GetInstance().AlertLevel);
                // A flash timer held in the button's Tag shows the button is flashing. Clicking
                // the button opens the response list and clears that timer.
                Assert.NotNull(Forms.Field<Timer>(query.Tag, "myFlashTimer"));

                query.PerformClick();
                ListView responses = Forms.Field<ListView>(ButtonManager.GetInstance().GetButtonWindow(org.fentetix.client.gui.ButtonTypes.Query), "myResponseList");
                Assert.Equal("Emergency", responses.Items[0].Text);
                Assert.Null(Forms.Field<Timer>(query.Tag, "myFlashTimer"));

                Forms.LogOut(form);
                // Logging out empties the responses QueryManager holds.
                Assert.Empty(QueryManager.GetInstance().GetAllQuerysSorted());
            }
        }

        [Fact]
        public void AlertLevelIsTheHighestUrgencyHeld()
        {
            // Clearing first removes responses left in the shared singleton by earlier tests.
            QueryManager.GetInstance().RemoveAllQueries();
            Receive("Routine");
            Receive("Emergency");
            Receive("Priority");
            Assert.Equal(QueryUrgency.Emergency, QueryManager.GetInstance().AlertLevel);
            // Responses are sorted highest urgency first: Emergency at 0, Priority at 1, Routine
            // at 2.
            Assert.Equal(QueryUrgency.Priority, ((QueryResponse)QueryManager.GetInstance().GetAllQuerysSorted()[1]).Urgency);

            QueryManager.GetInstance().RemoveAllQueries();
            Assert.Equal(QueryUrgency.None, QueryManager.GetInstance().AlertLevel);
        }

        [Fact]
        public void ResponseWithUnknownUrgencyIsDropped()
        {
            QueryManager.GetInstance().RemoveAllQueries();
            // Urgent is not one of the QueryUrgency levels, so nothing is stored.
            Receive("Urgent");
            Assert.Empty(QueryManager.GetInstance().GetAllQuerysSorted());
        }
    }
}
