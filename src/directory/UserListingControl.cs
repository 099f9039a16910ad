/*
 * A user control that fills itself with one ListView. SetColumns rebuilds the columns whenever
 * IncludeLocation changes, and SideBarStyle switches between List and Details views.
 * ShowOfflineUsers is only stored here.
 */
using System.Windows.Forms;

namespace org.fentetix.client.directory
{
    /// <summary>
    /// A list of users: name and agency, and their location when IncludeLocation is set.
    /// </summary>
    public class UserListingControl : UserControl
    {
        private ListView myUserList;
        private bool myIncludeLocation;
        private bool myShowOfflineUsers;
        private bool mySideBarStyle;

        public UserListingControl()
        {
            myUserList = new ListView();
            myUserList.Dock = DockStyle.Fill;
            myUserList.FullRowSelect = true;
            myUserList.Name = "myUserList";
            this.Controls.Add(myUserList);
            SetColumns();
        }

        public bool EnableToolTip
        {
            get { return myUserList.ShowItemToolTips; }
            set { myUserList.ShowItemToolTips = value; }
        }

        public bool MultiSelectMode
        {
            get { return myUserList.MultiSelect; }
            set { myUserList.MultiSelect = value; }
        }

        public bool IncludeLocation
        {
            get { return myIncludeLocation; }
            set
            {
                myIncludeLocation = value;
                // The columns are rebuilt right away so that the Location column appears or goes.
                SetColumns();
            }
        }

        /// <summary>
        /// Whether users who are offline are listed too.
        /// </summary>
        public bool ShowOfflineUsers
        {
            get { return myShowOfflineUsers; }
            set { myShowOfflineUsers = value; }
        }

        /// <summary>
        /// Narrow side-bar look: names only, no column headers.
        /// </summary>
        public bool SideBarStyle
        {
            get { return mySideBarStyle; }
            set
            {
                mySideBarStyle = value;
                // List view shows only the first column and no headers, which is why the side bar
                // shows names only.
                myUserList.View = value ? View.List : View.Details;
            }
        }

        private void SetColumns()
        {
            // Clearing first resets any column widths the user changed and keeps columns from
            // being added twice.
            myUserList.Columns.Clear();
            myUserList.Columns.Add("Name", 200);
            myUserList.Columns.Add("Agency", 150);
            if (myIncludeLocation)
            {
                myUserList.Columns.Add("Location", 150);
            }
            // Reapplies the view after the rebuild so it still matches the side-bar flag.
            myUserList.View = mySideBarStyle ? View.List : View.Details;
        }
    }
}
