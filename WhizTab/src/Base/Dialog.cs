/*
 * Base form for dialogs built from PageContent pages. It holds a page list exposed to subclasses
 * and a shared tooltip through which controls get hover text. Subclasses override its virtual
 * hooks for settings changes and page-size limits. The tooltip belongs to the designer container,
 * so Dispose releases it along with the form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;



namespace WhizTab.Base
{
    public class Dialog : Form
    {
        private List<PageContent> mPages;
        private ToolTip mToolTip;

        protected List<PageContent> Content
        {
            get { return mPages; }
        }

        private System.ComponentModel.IContainer components = null;

        public Dialog() : base()
        {
            InitializeComponent();
            mPages = new List<PageContent>(); 
            // InitializeComponent must run first because it creates components, and registering
            // the tooltip in that container is what makes Dispose release it.
            mToolTip = new ToolTip(components);
            mToolTip.AutoPopDelay = 5000;
            mToolTip.InitialDelay = 1000;
            mToolTip.ReshowDelay = 500;
            mToolTip.ShowAlways = true;
            mToolTip.Active = true;
        }

        public virtual void OnSettingsChange()
        {
        }
        public virtual int MinPageWidth
        {
            get { return 0; }
        }
        public virtual int MinPageHeight
        {
            get { return 0; }
        }
        public virtual int MaxPageWidth
        {
            get { return 480; }
        }
        public virtual int MaxPageHeight
        {
            get { return 310; }
        }
        public void SetToolTip(Control ctrl, string tip)
        {
            mToolTip.SetToolTip(ctrl, tip);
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
            this.Text = "Dialog";
        }

        #endregion
    }
}
