/*
 * Checks how active incidents flow from the server into the incident manager's XML tree, and from
 * there into the control center's per-state count buttons, the incidents pane and the map layer.
 * Data enters three ways: through a login against the test server, through the manager's private
 * work-item completion handler given a prepared list, and through a Jabber publish-subscribe item
 * fed in as the CMM connection would. Assertions read the tree by XPath or read the form's private
 * controls. Every test changes the IncidentManager singleton, hence the shared frmMain collection.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using org.fentetix.client;
using org.fentetix.client.gui;
using org.fentetix.client.incidents;
using org.fentetix.client.ws.LoginAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.gis.engine;
using Xunit;

namespace org.fentetix.tests
{
    [Collection("frmMain")]
    public class IncidentsTests
    {
        /// <summary>
        /// These flags reach the client's private instance members by reflection.
        /// </summary>
        private const BindingFlags PRIVATE = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// A minimal list with one Maryland state holding one incident. Later tests extend it by
        /// inserting text before the closing state tag.
        /// </summary>
        private const string LIST = "<incidents><state id='MD' name='Maryland'><incident id='INC-1' displayId='MD-0001' title='Crash' /></state></incidents>";

        // The active incidents arrive from the server as WIGetActiveIncidents' result.
        private static void ServerList(string xml)
        {
            // The handler is private, so it is looked up by name. It gets a null sender and event
            // arguments carrying the XML, with the other two slots left null.
            typeof(IncidentManager).GetMethod("wiGetActiveIncidents_OnWorkItemComplete", PRIVATE)
                .Invoke(IncidentManager.GetInstance(), new object[] { null, new WorkItemEventArgs(xml, null, null) });
        }

        // As the CMM's Jabber connection hands over an item published to the incident list node.
        private static void Publish(string item)
        {
            // The sender is the publish-subscribe service and the node names the incident list.
            // The body is null because the incident travels as the item payload.
            Forms.JabberMessage("pubsub.localhost", null, "headline", "fentetix/incidents/list", item);
        }

        private static XmlElement Tree(string xpath)
        {
            // The XPath runs against the whole incident tree. A missing node gives null, and the
            // cast passes null through, so callers can assert Null on a removed state.
            return (XmlElement)IncidentManager.GetInstance().XmlGetIncidentTreeNode().SelectSingleNode(xpath);
        }

        [Fact]
        public void CountsPerStateOpenThePaneAtTheStateAndLoseTheirRed()
        {
            IncidentManager.GetInstance().UpdateConfig();
            using (frmMain form = new frmMain())
            {
                form.Show();
                Forms.LogIn(form, "jdoe", "patrol2024");

                // Server data: MD-0001, MD-0002 in Maryland, VA-0001 in Virginia, none in DC.
                RadioButton md = Forms.Field<RadioButton>(form, "cmd1"), dc = Forms.Field<RadioButton>(form, "cmd2"), va = Forms.Field<RadioButton>(form, "cmd3");
                // The counts are set when the list arrives after login, so they are polled. By the
                // variable names, cmd1, cmd2 and cmd3 are Maryland, DC and Virginia.
                Assert.True(Forms.WaitFor(() => md.Text == "2" && va.Text == "1"));
                // Virginia's count starts red, and the DC button, with no incidents, starts
                // disabled.
                Assert.Equal(Color.Red, va.ForeColor);
                Assert.False(dc.Enabled);

                // Clicking a count must open the incidents pane with that state selected and open
                // only one such pane. It must also clear the red from every state, Maryland
                // included.
                va.PerformClick();
                frmIncidents pane = (frmIncidents)ButtonManager.GetInstance().GetButtonWindow(ButtonTypes.Incidents);
                TreeView tree = Forms.Field<TreeView>(pane, "myIncidentTree");
                Assert.Equal("VA", ((State)tree.SelectedNode.Tag).stateId);
                Assert.Single(WorkPaneManager.GetInstance().WorkPanes.OfType<frmIncidents>());
                Assert.NotEqual(Color.Red, va.ForeColor);
                Assert.NotEqual(Color.Red, md.ForeColor);

                // A click on the map's incident selects it in the pane, and its state's count.
                typeof(IncidentLayer).GetMethod("OnIncidentClicked", PRIVATE).Invoke(MapWindowGUIManager.GetInstance().IncidentLayer, new object[] { "INC-1" });
                Assert.Equal("INC-1", tree.SelectedNode.Tag);
                Assert.True(md.Checked);

                pane.Close();
                Forms.LogOut(form);
            }
        }

        [Fact]
        public void CountsSurviveAPreferencesSaveWhileLoggedIn()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Forms.LogIn(form, "jdoe", "patrol2024");
                RadioButton md = Forms.Field<RadioButton>(form, "cmd1"), va = Forms.Field<RadioButton>(form, "cmd3");
                Assert.True(Forms.WaitFor(() => md.Text == "2" && va.Text == "1"));

                // The flag is hooked before Apply so the reload that Apply triggers is seen. The
                // counts must be unchanged afterwards.
                bool refreshed = false;
                IncidentManager.IncidentsRefreshedEventHandler handler = (s, e) => refreshed = true;
                IncidentManager.GetInstance().IncidentsRefreshed += handler;
                // Apply on the preferences form reloads the incident list while the session is
                // logged in. The using block disposes the form afterwards.
                using (frmConfigSettings preferences = Forms.OpenPreferences())
                {
                    Forms.Click(preferences, "cmdApply_Click");
                }
                Assert.True(Forms.WaitFor(() => refreshed));
                // The handler is detached so later tests on the same singleton can't set this
                // test's flag.
                IncidentManager.GetInstance().IncidentsRefreshed -= handler;
                Assert.Equal("2", md.Text);
                Assert.Equal("1", va.Text);
                Forms.LogOut(form);
            }
        }

        [Fact]
        public void ViewedFlagsAreKeptAcrossRefreshes()
        {
            // Loads the list, marks everything viewed, then loads a list with a second Maryland
            // incident. The merge must keep INC-1 viewed, add INC-2 unviewed, and turn the state
            // unviewed again with a count of 2.
            ServerList(LIST);
            IncidentManager.GetInstance().XmlSetAllIncidentsViewed();
            ServerList(LIST.Replace("</state>", "<incident id='INC-2' displayId='MD-0002' title='Fire' /></state>"));

            Assert.Equal("true", Tree("//incident[@id='INC-1']").GetAttribute("viewed"));
            Assert.Equal("false", Tree("//incident[@id='INC-2']").GetAttribute("viewed"));
            // One new unviewed incident is enough to turn Maryland back to unviewed.
            Assert.Equal("false", Tree("//state[@id='MD']").GetAttribute("viewed"));
            Assert.Equal("2", Tree("//state[@id='MD']").GetAttribute("incidentsCount"));
        }

        [Fact]
        public void NodeUpdateAddsAnUnviewedIncidentAndRaisesIncidentsRefreshed()
        {
            ServerList(LIST);
            IncidentManager.GetInstance().XmlSetAllIncidentsViewed();
            bool refreshed = false;
            IncidentManager.IncidentsRefreshedEventHandler handler = (s, e) => refreshed = true;
            IncidentManager.GetInstance().IncidentsRefreshed += handler;
            // The try block removes the handler even when an assertion fails, because the manager
            // is shared with later tests.
            try
            {
                // A published incident carries its own state id and name. So DC, which is not yet
                // in the tree, is created with a count of 1 and left unviewed, while Maryland
                // keeps its viewed flag.
                Publish("<incident id='INC-9' displayId='DC-0001' title='Gas leak' stateId='DC' stateName='District of Columbia' active='true' />");
                Assert.True(Forms.WaitFor(() => refreshed));
                Assert.Equal("1", Tree("//state[@id='DC']").GetAttribute("incidentsCount"));
                Assert.Equal("false", Tree("//state[@id='DC']").GetAttribute("viewed"));
                Assert.Equal("true", Tree("//state[@id='MD']").GetAttribute("viewed"));

                // A closed incident leaves, and its state with it when it was the last one.
                Publish("<incident id='INC-1' displayId='MD-0001' title='Crash' stateId='MD' stateName='Maryland' active='false' />");
                // Maryland held only INC-1, so an inactive update for it removes the whole state
                // node and Tree returns null.
                Assert.Null(Tree("//state[@id='MD']"));
            }
            finally
            {
                IncidentManager.GetInstance().IncidentsRefreshed -= handler;
            }
        }
    }
}
