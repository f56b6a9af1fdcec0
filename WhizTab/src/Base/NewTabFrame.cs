/*
 * Wraps one PageContent in a tab page. The constructor puts the content inside an inner panel and
 * uses its ShortTitle as the tab caption. Content reads the page back as the panel's first
 * control. ResizeToFit sizes the panel and the page to the content's client area.
 */
using System.Windows.Forms;
using System.Drawing;


namespace WhizTab.Base
{
    public class NewTabFrame : TabPage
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
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(276, 194);
            this.panel1.TabIndex = 0;
            // 
            // NewTabFrame
            // 
            this.Controls.Add(this.panel1);
            this.Name = "NewTabFrame";
            this.Size = new System.Drawing.Size(276, 194);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        #endregion
        public NewTabFrame(PageContent zContent)
        {
            InitializeComponent();

            panel1.Controls.Add(zContent);
            Text = zContent.ShortTitle;
            BackColor = Color.FromArgb(240, 240, 240);
        }
        public Panel Panel
        {
            get {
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

        protected Dialog ParentDialog
        {
            get
            {
                // A tab page sits in a TabControl, so the grandparent is expected to be the
                // Dialog; any other container makes this cast throw.
                return (Dialog)Parent.Parent;
            }
        }
        public virtual Size ResizeToFit()
        {
            if (Panel.Controls.Count > 0)
            {
                Panel panel = this.Panel;
                Control content = panel.Controls[0];
                // Resize frame:
                panel.ClientSize = content.ClientSize;
                // The content's client size is copied before docking it, because docking first
                // would stretch it to the panel's designer size of 276 by 194 and lose the size
                // being measured. For example, with the borderless panel, content of 300 by 200
                // returns 300 by 200.
                content.Dock = DockStyle.Fill;
                panel.Location = new Point(0, 0);
                Size sz = panel.Size;
                this.Size = sz;
                panel.Dock = DockStyle.Fill;

                return sz; 
            }

            // An empty panel returns a zero size and leaves the layout untouched.
            return new Size();
        }

    }
}
