/*
 * Base control for a single page. Subclasses override the titles, the validity check and the
 * activation and navigation hooks, which here do nothing or return fixed defaults. A page hosted
 * in a WizardFrame gets its DialogParent from that frame and can then change the wizard's buttons.
 */
using System.Windows.Forms;
using System.Drawing;

using WhizTab.Wizard.Base;
using WhizTab.Wizard;

namespace WhizTab.Base
{
    public class PageContent : UserControl
    {
        private Dialog mParent;

        private System.ComponentModel.IContainer components = null;

        public PageContent()
        {
            InitializeComponent();
        }
        public Dialog DialogParent
        {
            get { return mParent; }
            set { mParent = value; }
        }

        public WizardFrame WizardFrame
        {
            // The page sits in the frame's inner panel, so its grandparent is the frame. Returns
            // null under any other grandparent, and throws if the page has no parent.
            get { return Parent.Parent as WizardFrame; }
        }
        public virtual string LongTitle
        {
            get { return "This is the BaseClass Title"; }
        }
        public virtual string ShortTitle
        {
            get { return "Base Short Title"; }
        }
        public virtual bool AreSettingsValid()
        {
            return true;
        }
        public virtual void OnSetActive()
        {
        }
        public virtual void OnSetInactive()
        {
        }
        public virtual void OnWizardNext(WizardPageEventArgs e)
        {
        }
        public virtual void OnWizardBack()
        {
        }
        protected void SetWizardButtons(WizardButtons buttons)
        {
            // Because of the as-cast, the call is skipped when no parent has been set or the
            // parent is not a wizard dialog.
            WhizTab.Wizard.Dialog dialog = DialogParent as WhizTab.Wizard.Dialog; 
            if (dialog != null)
            {
                dialog.SetWizardButtons(buttons);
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
