/*
 * Hosts one PageContent inside a wizard dialog and forwards the wizard's activation and navigation
 * events to it. Call AddContent after the frame is placed in its dialog, because it links the page
 * to that dialog before adding it to the inner panel. Content and every event forwarder read the
 * panel's first control, so they fail if no page was added. WizardPageEventArgs carries a cancel
 * flag and an optional next frame through the navigation calls.
 */
using System.Windows.Forms;
using System.Drawing;

using WhizTab.Base;

namespace WhizTab.Wizard.Base
{
    public class WizardFrame : UserControl
    {

        private Panel panel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(166, 124);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(189, 158);
            this.panel1.TabIndex = 0;
            // 
            // WizardFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "WizardFrame";
            this.Size = new System.Drawing.Size(358, 285);
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        //  Constructor:
        public WizardFrame()
        {
            InitializeComponent();
        }
        protected Dialog ParentWizard
        {
            get
            {
                // A null parent casts to null rather than throwing. A page added before the frame
                // is parented therefore gets no DialogParent, and its SetWizardButtons calls do
                // nothing.
                return (Dialog)Parent;
            }
        }
        public Panel Panel
        {
            get
            {
                return panel1;
            }
        }
        public PageContent Content
        {
            get
            {
                return (PageContent)panel1.Controls[0];
            }
        }
        public void AddContent(PageContent zContent)
        {
            zContent.DialogParent = this.ParentWizard;

            panel1.Controls.Add(zContent);
            OnNewContent();
        }
        protected void SetWizardButtons(WizardButtons buttons)
        {
            ParentWizard.SetWizardButtons(buttons);
        }
        public virtual void ResizeToFit()
        {
            if (Panel.Controls.Count > 0)
            {
                Control control = Panel.Controls[0];

                //  Resize frame:
                Panel.ClientSize = control.ClientSize;
                // The designer puts the panel at 166,124; moving it to the origin keeps the frame,
                // which is sized to the panel, from clipping it.
                Panel.Location = new Point(0, 0);
                this.Size = Panel.Size;
            }
        }

        //  Events:
        public virtual void OnSetActive()
        {
            Content.OnSetActive(); 
        }
        public virtual void OnSetInactive()
        {
            Content.OnSetInactive(); 
        }
        public virtual void OnWizardNext(WizardPageEventArgs e)
        {
            Content.OnWizardNext(e);
        }
        public virtual void OnWizardBack(WizardPageEventArgs e)
        {
            // The content's back handler takes no arguments, so e is not passed on.
            Content.OnWizardBack();
        }
        public virtual void OnNewContent()
        {
        }
    }
    public class WizardPageEventArgs : System.ComponentModel.CancelEventArgs
    {
        public WizardFrame NewPage
        {
            get { return _newPage; }
            set { _newPage = value; }
        }
        private WizardFrame _newPage = null;

        public WizardPageEventArgs() : base() { }
    }
}
