using System;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;
using BriteLor.Types.IIs;
using WHSUtils;

namespace BriteLor.Controls
{
    /// <summary>
    /// Chooses who may see a website: everyone, or, when it is private, the checked users.
    /// </summary>
    public class UserSecurity : UserControl
    {
        private CheckBox privateCheckBox;
        private UserListView userListView;
        private System.ComponentModel.IContainer components = null;

        VirtualDir mVirtualDir;

        public UserSecurity(VirtualDir zDir)
        {
            InitializeComponent();

            mVirtualDir = zDir;
            privateCheckBox.Text = Strings.UserSecurity_Private;
            privateCheckBox.Checked = !zDir.AnonAccess;
            userListView.Enabled = privateCheckBox.Checked;
        }

        public CheckBox PrivateCheckBox { get { return privateCheckBox; } }
        public UserListView UserListView { get { return userListView; } }

        /// <summary>
        /// A site that is not private is open to everyone.
        /// </summary>
        public bool AnonAccess { get { return !privateCheckBox.Checked; } }

        public UserList UserList { get { return userListView.CheckedUsers; } }

        /// <summary>
        /// Told of each user checked or unchecked, and (with no user) of the private box.
        /// </summary>
        public UserListView.SelectionHandlerEvent SelectionHandler
        {
            get { return userListView.SelectionHandler; }
            set { userListView.SelectionHandler = value; }
        }

        /// <summary>
        /// Checks the users that may read the site's folder. A folder whose security can't be read
        /// (none there yet, or a platform without it) leaves every user unchecked.
        /// </summary>
        public void UpdateSecurityList()
        {
            DirectorySecurity security = null;
            try
            {
                security = new DirectoryInfo(mVirtualDir.Path).GetAccessControl();
            }
            catch (Exception)
            {
            }
            userListView.ShowAccess(security);
        }

        private void OnPrivateChanged(object sender, EventArgs e)
        {
            userListView.Enabled = privateCheckBox.Checked;
            if (SelectionHandler != null)
            {
                SelectionHandler(null, privateCheckBox.Checked);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.privateCheckBox = new System.Windows.Forms.CheckBox();
            this.userListView = new BriteLor.Controls.UserListView();
            this.SuspendLayout();
            // 
            // privateCheckBox
            // 
            this.privateCheckBox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.privateCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.privateCheckBox.Name = "privateCheckBox";
            this.privateCheckBox.Size = new System.Drawing.Size(365, 84);
            this.privateCheckBox.TabIndex = 0;
            this.privateCheckBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.privateCheckBox.CheckedChanged += new System.EventHandler(this.OnPrivateChanged);
            // 
            // userListView
            // 
            this.userListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userListView.Name = "userListView";
            this.userListView.TabIndex = 1;
            // 
            // UserSecurity
            // 
            this.Controls.Add(this.userListView);
            this.Controls.Add(this.privateCheckBox);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "UserSecurity";
            this.Size = new System.Drawing.Size(365, 260);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
