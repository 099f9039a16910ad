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
                Forms.Click(form, "cmdLogin_Click");
                Assert.Equal("Please enter 'Username'.", Forms.Field<Label>(form, "lblPassErrorInfo").Text);

                Forms.Field<TextBox>(form, "txtUsername").Text = "jdoe";
                Forms.Click(form, "cmdLogin_Click");
                Assert.Equal("Please enter 'Password'.", Forms.Field<Label>(form, "lblPassErrorInfo").Text);
            }
        }
    }
}
