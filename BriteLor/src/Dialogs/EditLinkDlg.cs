/*
 * Modal dialog that holds the WebsiteLink a caller assigns and returns it through the same
 * property; the shown code never changes it. The OK and Cancel buttons, wired in the designer
 * half, set DialogResult before closing, so the ShowDialog caller can tell which one was pressed.
 */
#region using

using System;
using System.Windows.Forms;
using System.Drawing;

using WHSUtils.Controls;

using BriteLor.Types.WHS;

#endregion

namespace BriteLor.Dialogs
{
    public partial class EditLinkDlg : Form
    {
        public EditLinkDlg()
        {
            InitializeComponent();

            mStyle = new WHSStyle(this);
            toolTip1.SetToolTip(CTRL_Ok, "OL!");
        }

        public WebsiteLink Link
        {
            set
            {
                mLink = value;
            }
            get
            {
                return (mLink);
            }
        }

        public Image Image
        {
            get
            {
                return (null);
            }
        }

        private void OnShow(Object sender, EventArgs e)
        {

        }

        private void OnOK(Object sender, EventArgs e)
        {
            // DialogResult must be set before Close so that ShowDialog returns OK instead of the
            // default Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OnCancel(Object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private WebsiteLink mLink;
        private WHSStyle mStyle;
    }
}
