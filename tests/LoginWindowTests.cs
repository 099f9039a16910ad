/*
 * Checks the login screen's own field checks, and the client's claim of its named mutex after a
 * bootstrap releases it. The mutex test runs in a separate application domain. It sets the private
 * static GUID that the form uses as the mutex name and passes its result back through domain data.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using org.fentetix.client;
using Xunit;

namespace org.fentetix.tests
{
    [Collection("frmMain")]
    public class LoginWindowTests
    {
        [Fact]
        public void LoginAsksForUsernameThenPassword()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Application.DoEvents();
                // With both boxes empty the username is reported first. Filling it then gives the
                // password prompt, so the fields are checked in that order.
                Forms.Click(form, "cmdLogin_Click");
                Assert.Equal("Please enter 'Username'.", Forms.Field<Label>(form, "lblPassErrorInfo").Text);

                Forms.Field<TextBox>(form, "txtUsername").Text = "jdoe";
                Forms.Click(form, "cmdLogin_Click");
                Assert.Equal("Please enter 'Password'.", Forms.Field<Label>(form, "lblPassErrorInfo").Text);
            }
        }

        [Fact]
        public void ClientOwnsItsMutexOnceTheBootstrapReleasesIt()
        {
            // In a domain of its own, where no other form of the tests retries on the mutex name.
            AppDomain domain = AppDomain.CreateDomain("bootstrap", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // DoCallBack runs the static method inside the new domain. The callback can't
                // return a value, so the result comes back through GetData.
                domain.DoCallBack(JoinWhileTheBootstrapHoldsTheMutex);
                Assert.True((bool)domain.GetData("claimed"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void JoinWhileTheBootstrapHoldsTheMutex()
        {
            // A fresh GUID keeps the mutex name unique to this run.
            Guid name = Guid.NewGuid();
            typeof(frmMain).GetField("myClientStartClientOwnedMutexGuid", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, name);
            // The form is created without running its constructor, so only joinBootstrap touches
            // it.
            frmMain form = (frmMain)FormatterServices.GetUninitializedObject(typeof(frmMain));
            Mutex bootstrap = new Mutex(true, name.ToString());
            // joinBootstrap is expected to wait on the held mutex, so it runs on its own thread.
            Thread join = new Thread(() => typeof(frmMain).GetMethod("joinBootstrap", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null));
            join.Start();
            // The pause lets the join thread reach its wait before the mutex is released.
            Thread.Sleep(1200);
            bootstrap.ReleaseMutex();
            bootstrap.Close();
            // claimed is true only when the thread ends within five seconds and the form then
            // holds a mutex.
            AppDomain.CurrentDomain.SetData("claimed", join.Join(5000) && Forms.Field<Mutex>(form, "myClientOwnedMutex") != null);
        }
    }
}
