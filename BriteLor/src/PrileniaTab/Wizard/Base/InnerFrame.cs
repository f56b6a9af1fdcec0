using System.Drawing;
using System.Windows.Forms;

namespace BriteLor.PrileniaTab.Wizard.Base
{
    /// <summary>
    /// Frame of a wizard's later pages: the WizardTopBanner picture across the top with the page's
    /// LongTitle on it, the page below.
    /// </summary>
    public class InnerFrame : WhizTab.Wizard.Base.WizardFrame
    {
        private PictureBox banner;
        private Label title;
        private System.ComponentModel.IContainer components = null;

        public InnerFrame()
        {
            InitializeComponent();
            banner.Image = BriteLor.Properties.Resources.WizardTopBanner;
        }

        public override void OnNewContent()
        {
            title.Text = Content.LongTitle;
        }

        /// <summary>
        /// The frame is as high as the banner and the page together, and the page fills what the
        /// dialog gives beyond that.
        /// </summary>
        public override void ResizeToFit()
        {
            base.ResizeToFit();
            Panel.Top = banner.Height;
            Height += banner.Height;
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
            this.title = new Label();
            this.SuspendLayout();
            // 
            // banner
            // 
            this.banner.Controls.Add(this.title);
            this.banner.Dock = DockStyle.Top;
            this.banner.Name = "banner";
            this.banner.Size = new Size(358, 58);
            this.banner.SizeMode = PictureBoxSizeMode.StretchImage;
            this.banner.TabIndex = 1;
            this.banner.TabStop = false;
            // 
            // title
            // 
            this.title.BackColor = Color.Transparent;
            this.title.Font = new Font("Verdana", 9F, FontStyle.Bold);
            this.title.Location = new Point(12, 8);
            this.title.Name = "title";
            this.title.Size = new Size(456, 42);
            this.title.TabIndex = 0;
            // 
            // InnerFrame
            // 
            this.Controls.Add(this.banner);
            this.Name = "InnerFrame";
            this.ResumeLayout(false);
        }
    }
}
