using System.Security.AccessControl;
using System.Windows.Forms;
using BriteLor.Operations.IIs;
using WHSUtils;

namespace BriteLor.Controls
{
    /// <summary>
    /// The users of this machine, each with a check box, and a note where a user's access comes
    /// from the parent folder.
    /// </summary>
    public class UserListView : System.Windows.Forms.ListView
    {
        /// <summary>
        /// Called when the owner checks or unchecks a user.
        /// </summary>
        public delegate void SelectionHandlerEvent(User user, bool check);

        SelectionHandlerEvent mSelectionHandler;
        bool mShowingAccess;

        public UserListView()
        {
            CheckBoxes = true;
            View = View.Details;
            HeaderStyle = ColumnHeaderStyle.None;
            FullRowSelect = true;
            Columns.Add("", 150);
            Columns.Add("", 190);

            foreach (User user in UserList.ReadLocalUsers())
            {
                ListViewItem item = new ListViewItem(user.LogOnName);
                item.SubItems.Add("");
                item.Tag = user;
                Items.Add(item);
            }
        }

        public SelectionHandlerEvent SelectionHandler
        {
            get { return mSelectionHandler; }
            set { mSelectionHandler = value; }
        }

        public UserList CheckedUsers
        {
            get
            {
                UserList users = new UserList();
                foreach (ListViewItem item in CheckedItems)
                {
                    users.Add((User)item.Tag);
                }
                return users;
            }
        }

        /// <summary>
        /// Checks the users that may read a folder with this security, which is null when it
        /// can't be read; that is no change by the owner.
        /// </summary>
        public void ShowAccess(DirectorySecurity zSecurity)
        {
            mShowingAccess = true;
            foreach (ListViewItem item in Items)
            {
                string user = ((User)item.Tag).LogOnName;
                bool own = zSecurity != null && Settings.CheckReadAccess(user, zSecurity, false);
                bool inherited = !own && zSecurity != null && Settings.CheckReadAccess(user, zSecurity, true);

                item.Checked = own || inherited;
                item.SubItems[1].Text = inherited ? Strings.UserSecurity_InheritedL1 : "";
            }
            mShowingAccess = false;
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            base.OnItemChecked(e);
            if (!mShowingAccess && mSelectionHandler != null)
            {
                mSelectionHandler((User)e.Item.Tag, e.Item.Checked);
            }
        }
    }
}
