using System.Drawing;
using System.Windows.Forms;

namespace BriteLor.PrileniaTab.Wizard.Base
{
    /// <summary>
    /// Frame of a wizard's first page: the WizardLeftBanner picture down the left side, the page
    /// to its right.
    /// </summary>
    public class ExternalFrame : WhizTab.Wizard.Base.WizardFrame
    {
        private PictureBox banner;
        private System.ComponentModel.IContainer components = null;

        public ExternalFrame()
        {
            InitializeComponent();
            banner.Image = BriteLor.Properties.Resources.WizardLeftBanner;
        }

        /// <summary>
        /// The frame is as wide as the banner and the page together, and the page fills what the
        /// dialog gives beyond that.
        /// </summary>
        public override void ResizeToFit()
        {
            base.ResizeToFit();
            Panel.Left = banner.Width;
            Width += banner.Width;
            Panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Content.Dock = DockStyle.Fill;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.banner = new PictureBox();
            this.SuspendLayout();
            // 
            // banner
            // 
            this.banner.Dock = DockStyle.Left;
            this.banner.Name = "banner";
            this.banner.Size = new Size(164, 285);
            this.banner.SizeMode = PictureBoxSizeMode.StretchImage;
            this.banner.TabIndex = 1;
            this.banner.TabStop = false;
            // 
            // ExternalFrame
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.banner);
            this.Name = "ExternalFrame";
            this.ResumeLayout(false);
        }
    }
}
