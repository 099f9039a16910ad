/*
 * Drives frmMain's contact grid and the ContactList singleton. The first test logs in as asmith,
 * shows offline contacts and follows a second Jabber login as mlee through the grid's presence
 * values. It then checks that the away and online buttons publish asmith's own presence. The
 * second test fills the session's contact list by hand and toggles the offline filter through the
 * menu handler. The third gives ContactList's private Update the lists of two owners and records
 * the add and remove events. Rows turns the grid into "userId=presence" strings, which every grid
 * assertion compares; private members are reached by name through the Forms helpers or by
 * reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using org.fentetix.client;
using org.fentetix.client.common;
using org.fentetix.client.directory;
using org.fentetix.client.ws.ProfileAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.cmm.fentetixIm;
using Xunit;

namespace org.fentetix.tests
{
    /// <summary>
    /// Shares the frmMain collection with GpsTests, so xUnit runs none of these tests in parallel
    /// with the GPS ones.
    /// </summary>
    [Collection("frmMain")]
    public class ContactsTests
    {
        // The contacts' user ids in grid order, each with its presence value.
        private static List<string> Rows(C1FlexGrid grid)
        {
            List<string> rows = new List<string>();
            // Row 0 is skipped, and rows whose UserData holds no UserActiveProfile are left out; a
            // row for jdoe with presence 1 gives "jdoe=1".
            for (int i = 1; i < grid.Rows.Count; i++)
            {
                UserActiveProfile uap = grid.Rows[i].UserData as UserActiveProfile;
                if (uap != null)
                {
                    rows.Add(uap.user.userId + "=" + grid.Rows[i]["presence"]);
                }
            }
            return rows;
        }

        /// <summary>
        /// Builds a bare profile in agency RCPD, enough for the grid when the contact list is
        /// filled by hand instead of from a login.
        /// </summary>
        private static UserActiveProfile Profile(string userId, string firstName, string lastName)
        {
            UserActiveProfile uap = new UserActiveProfile();
            uap.user = new User { userId = userId, firstName = firstName, lastName = lastName };
            uap.currentAgency = new org.fentetix.client.ws.ProfileAPI.Agency { agencyId = "RCPD", agencyShortName = "RCPD" };
            return uap;
        }

        [Fact]
        public void ContactsShowJabberPresenceOfAnotherLogin()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Forms.LogIn(form, "asmith", "admin2024");
                // Offline contacts stay listed, so that going offline shows in the grid.
                Forms.Field<C1Command>(form, "cmd_mnuShowOfflineContacts").Checked = true;
                // The handler is called by name after Checked is set, so the grid is rebuilt with
                // the checked state.
                Forms.Click(form, "cmd_mnuShowOfflineContacts_Click");

                C1FlexGrid grid = Forms.Field<C1FlexGrid>(form, "grdContacts");
                // The grid counts as ready only once it holds all three contacts and is enabled
                // again; the next line compares ids only, in grid order.
                Assert.True(Forms.WaitFor(() => Rows(grid).Count == 3 && grid.Enabled));
                Assert.Equal(new[] { "jdoe", "bjones", "mlee" }, Rows(grid).ConvertAll(r => r.Split('=')[0]));

                // A second, separate Jabber login as mlee on the local server, with resource
                // contacts-test, whose presence changes the grid must follow.
                JabberConnection mlee = new JabberConnection("127.0.0.1", 5222, "localhost");
                List<string> seenByMlee = new List<string>();
                // The handler can run off the test thread, so the list is locked both here and in
                // asmithLastSeenAs.
                mlee.PresenceReceived += (sender, jid, resource, presence) => { lock (seenByMlee) seenByMlee.Add(jid + "=" + presence); };
                // Only asmith's latest presence counts: after "asmith@localhost=Away" and then
                // "asmith@localhost=Available", FindLast gives the Available entry, so an earlier
                // presence cannot satisfy a later check.
                Func<string, bool> asmithLastSeenAs = presence => { lock (seenByMlee) return seenByMlee.FindLast(p => p.StartsWith("asmith@")) == "asmith@localhost=" + presence; };
                mlee.Connect("mlee", "medic2024", "contacts-test", true);
                try
                {
                    mlee.SendPresence(JabberConnection.PresenceType.Available);
                    Assert.True(Forms.WaitFor(() => Rows(grid).Contains("mlee=" + (int)ContactOnlineStatus.Available)));
                    mlee.SendPresence(JabberConnection.PresenceType.Away);
                    // The grid is expected to show a Jabber Away as ContactOnlineStatus.None.
                    Assert.True(Forms.WaitFor(() => Rows(grid).Contains("mlee=" + (int)ContactOnlineStatus.None)));

                    // The away and online buttons send the user's own presence.
                    mlee.SubscribeToContact("asmith@localhost");
                    // Because of the subscription above, asmith's presence reaches mlee, and each
                    // button click must then appear as asmith's latest presence.
                    Forms.Click(form, "awayButton_Click");
                    Assert.True(Forms.WaitFor(() => asmithLastSeenAs("Away")));
                    Forms.Click(form, "onlineButton_Click");
                    Assert.True(Forms.WaitFor(() => asmithLastSeenAs("Available")));
                }
                finally
                {
                    // Disconnecting in finally ends the second login even when an assertion fails,
                    // and the check below relies on that logout.
                    mlee.Disconnect();
                }
                // Offline contacts are shown, so mlee stays listed and its presence turns to
                // ContactOnlineStatus.Unknown once it disconnects.
                Assert.True(Forms.WaitFor(() => Rows(grid).Contains("mlee=" + (int)ContactOnlineStatus.Unknown)));

                Forms.LogOut(form);
            }
        }

        [Fact]
        public void OfflineFilterHidesOnlyOfflineContactsAndShowsThemAgain()
        {
            // The statuses below are set by hand, so the test needs no live Jabber connection,
            // such as one left by the first test, that could report other ones.
            Assert.NotEqual(ConnectionStatus.Connected, CMCFManager.GetInstance().CMM.IsJabberConnected);
            using (frmMain form = new frmMain())
            {
                form.Show();
                Hashtable contacts = new Hashtable();
                contacts["off"] = new ContactProfile(Profile("off", "Olga", "Offline"), ContactOnlineStatus.Unknown);
                contacts["on"] = new ContactProfile(Profile("on", "Otto", "Online"), ContactOnlineStatus.Available);
                contacts["away"] = new ContactProfile(Profile("away", "Anna", "Away"), ContactOnlineStatus.None);
                // The hand-made table, keyed by user id, replaces the session's contact list, and
                // the grid is built from it on refresh.
                Session.GetInstance().Update("org.fentetix.client.myContactList", contacts);
                C1FlexGrid grid = Forms.Field<C1FlexGrid>(form, "grdContacts");
                C1Command showOffline = Forms.Field<C1Command>(form, "cmd_mnuShowOfflineContacts");

                showOffline.Checked = false;
                // Calls the private refresh handler directly with empty ContactsEventArgs while
                // offline contacts are hidden.
                form.GetType().GetMethod("frmMain_ContactsRefreshed", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { CommonTasksManager.GetInstance(), new ContactsEventArgs() });
                // ContactOnlineStatus.Unknown counts as offline, so "off" (0) is hidden while
                // "away" (None, 2) and "on" (Available, 1) stay.
                Assert.Equal(new[] { "away=2", "on=1" }, Rows(grid));

                showOffline.Checked = true;
                Forms.Click(form, "cmd_mnuShowOfflineContacts_Click");
                // Checking the menu brings "off=0" back, between the other two rows.
                Assert.Equal(new[] { "away=2", "off=0", "on=1" }, Rows(grid));

                showOffline.Checked = false;
                Forms.Click(form, "cmd_mnuShowOfflineContacts_Click");
                Assert.Equal(new[] { "away=2", "on=1" }, Rows(grid));

                // Ends with offline contacts shown again, the state the first test also sets for
                // itself.
                showOffline.Checked = true;
                Forms.Click(form, "cmd_mnuShowOfflineContacts_Click");
            }
        }

        [Fact]
        public void ContactListTellsWhichContactsCameOrWentForTheSameUser()
        {
            ContactList list = ContactList.getInstance();
            Forms.DropDisposedForms(list);
            List<string> changes = new List<string>();
            ContactList.AddContactEventHandler added = id => changes.Add("+" + id);
            ContactList.RemoveContactEventHandler removed = id => changes.Add("-" + id);
            list.AddContactTrigger += added;
            list.RemoveContactTrigger += removed;
            // Update is private and takes an owner id and that owner's full list of contact ids.
            MethodInfo update = typeof(ContactList).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                // A first list for an owner raises no events.
                update.Invoke(list, new object[] { "owner1", new[] { "a", "b" } });
                Assert.Empty(changes);
                update.Invoke(list, new object[] { "owner1", new[] { "b", "c" } });
                // Replacing owner1's a and b with b and c reports c added and a removed, the
                // addition first; b is in both lists and raises nothing.
                Assert.Equal(new[] { "+c", "-a" }, changes);
                update.Invoke(list, new object[] { "owner2", new[] { "x" } });
                // The first list for owner2 raises nothing either, so the count stays at two.
                Assert.Equal(2, changes.Count);
            }
            finally
            {
                // Unhooking keeps later users of the singleton from writing into this test's list.
                list.AddContactTrigger -= added;
                list.RemoveContactTrigger -= removed;
            }
        }
    }
}
