/*
 * Tab page that keeps the Dialog passed to its constructor and exposes it as DialogParent. Its
 * only other member is an empty designer container, which Dispose releases.
 */
using System.Windows.Forms;


namespace WhizTab.Base
{
    public class TabFrame : TabPage
    {
        private Dialog mParent;

        private System.ComponentModel.IContainer components = null;

        public TabFrame(Dialog zParent)
        {
            mParent = zParent;
            InitializeComponent(); 
        }

        public Dialog DialogParent
        {
            get { 
                return this.mParent; 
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
