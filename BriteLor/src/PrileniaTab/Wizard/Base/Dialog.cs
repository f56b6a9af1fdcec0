/*
 * Wizard dialog that supplies its own frame types and a fixed page size to the WhizTab wizard
 * base. CreateFrame returns an ExternalFrame or an InnerFrame for the two matching page types and
 * leaves any other type to the base class. The minimum and maximum page sizes are equal, which
 * pins every page to 480 by 310.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using BriteLor.PrileniaTab.Wizard.Base;

namespace BriteLor.PrileniaTab.Wizard.Base
{
	public class Dialog : WhizTab.Wizard.Dialog
	{
        public Dialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        public override WhizTab.Wizard.Base.WizardFrame CreateFrame(WhizTab.Wizard.Dialog.PageType zType)
        {
            if (zType == WhizTab.Wizard.Dialog.PageType.EXTERNAL)
            {
                return new ExternalFrame();
            }
            else if (zType == WhizTab.Wizard.Dialog.PageType.INNER)
            {
                return new InnerFrame();
            }
            return base.CreateFrame(zType);
        }

        public override Int32 MaxPageWidth { get { return 480; } }
        public override Int32 MaxPageHeight { get { return 310; } }

        public override Int32 MinPageWidth { get { return 480; } }
        public override Int32 MinPageHeight { get { return 310; } }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are disposed only on an explicit Dispose call, not on the finalizer path
            // where disposing is false.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// This container is created in InitializeComponent and released in Dispose along with the
        /// dialog.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion Windows Form Designer generated code
    }
}
