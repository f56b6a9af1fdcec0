/*
 * Runs a wizard over pages added with AddPage, each wrapped in a frame that is hidden until shown,
 * while the form grows to fit the largest frame plus the button panel. Pages should be added
 * before the form loads, since OnLoad shows frame 0 only if one exists. Next and Back let the
 * current frame fill a WizardPageEventArgs, then MoveBy picks the target and ShowFrame swaps
 * frames and resets the buttons. mCurrent is the state every handler reads, and it stays -1 until
 * the first frame is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using WhizTab.Base;
using WhizTab.Wizard.Base;

namespace WhizTab.Wizard
{
    /// <summary>
    /// Wizard form: shows one WizardFrame at a time above the Back, Next, Finish and Cancel
    /// buttons, and moves through the frames in the order they were added.
    /// </summary>
    public class Dialog : WhizTab.Base.Dialog
    {
        /// <summary>
        /// EXTERNAL is for the first and last pages of a wizard, INNER for the pages between.
        /// </summary>
        public enum PageType
        {
            EXTERNAL,
            INNER
        }

        private List<WizardFrame> mFrames;
        /// <summary>
        /// Index in mFrames of the visible frame. At -1 no frame has been shown yet, so ShowFrame
        /// skips deactivating one.
        /// </summary>
        private int mCurrent;
        /// <summary>
        /// Largest frame width and largest frame height seen so far, taken separately: frames of
        /// 300x200 and 250x260 give 300x260.
        /// </summary>
        private Size mPageSize;

        private Panel buttonPanel;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonFinish;
        private Button buttonCancel;
        private System.ComponentModel.IContainer components = null;

        public Dialog() : base()
        {
            InitializeComponent();
            mFrames = new List<WizardFrame>();
            mCurrent = -1;
            mPageSize = new Size();
        }

        /// <summary>
        /// The base wizard has one kind of frame for every page type.
        /// </summary>
        public virtual WizardFrame CreateFrame(PageType zType)
        {
            return new WizardFrame();
        }

        /// <summary>
        /// Adds the content as the last page, in a frame of the given type that is fitted to it
        /// within the page size limits. The frame is returned so pages can name it as NewPage.
        /// </summary>
        public WizardFrame AddPage(PageContent zContent, PageType zType)
        {
            WizardFrame frame = CreateFrame(zType);
            // Only the frame ShowFrame picks is made visible, so a page added later doesn't cover
            // the current one.
            frame.Visible = false;
            // The frame must sit on this dialog before AddContent, which reads its Parent.
            Controls.Add(frame);
            frame.AddContent(zContent);
            frame.ResizeToFit();
            frame.Location = new Point(0, 0);
            // Clamps each side to the dialog's limits. If MinPageWidth were 200 and MaxPageWidth
            // 400, a width of 150 becomes 200 and 500 becomes 400. When a minimum exceeds its
            // maximum, the maximum wins.
            frame.Size = new Size(Math.Min(Math.Max(frame.Width, MinPageWidth), MaxPageWidth),
                Math.Min(Math.Max(frame.Height, MinPageHeight), MaxPageHeight));
            mFrames.Add(frame);

            mPageSize = new Size(Math.Max(mPageSize.Width, frame.Width), Math.Max(mPageSize.Height, frame.Height));
            // The button panel is docked at the bottom, so its height is added under the pages: a
            // 300x260 page size with the 40-high panel gives a 300x300 client area.
            ClientSize = new Size(mPageSize.Width, mPageSize.Height + buttonPanel.Height);
            return frame;
        }

        public void SetWizardButtons(WizardButtons zButtons)
        {
            // Each flag is tested on its own. For Back|Next, Back and Next are enabled and Finish
            // is disabled.
            buttonBack.Enabled = (zButtons & WizardButtons.Back) != 0;
            buttonNext.Enabled = (zButtons & WizardButtons.Next) != 0;
            buttonFinish.Enabled = (zButtons & WizardButtons.Finish) != 0;
        }

        private WizardFrame CurrentFrame
        {
            // Throws while mCurrent is -1, so no handler may run before a frame is shown.
            get { return mFrames[mCurrent]; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (mFrames.Count > 0)
            {
                ShowFrame(0);
            }
        }

        /// <summary>
        /// The page left is told first. The buttons are set for the new page's place in the
        /// wizard before it is told, so that its OnSetActive can change them.
        /// </summary>
        private void ShowFrame(int zIndex)
        {
            if (mCurrent != -1)
            {
                CurrentFrame.OnSetInactive();
                CurrentFrame.Visible = false;
            }
            mCurrent = zIndex;

            // With three frames, index 0 gets Next, 1 gets Next|Back and 2 gets Finish|Back. A
            // single frame gets Finish alone.
            WizardButtons buttons = (zIndex < mFrames.Count - 1) ? WizardButtons.Next : WizardButtons.Finish;
            if (zIndex > 0)
            {
                buttons |= WizardButtons.Back;
            }
            SetWizardButtons(buttons);

            CurrentFrame.Visible = true;
            CurrentFrame.OnSetActive();
        }

        /// <summary>
        /// Stays when the page cancelled, goes to the page's NewPage when it set one, else
        /// zStep pages on, within the wizard.
        /// </summary>
        private void MoveBy(WizardPageEventArgs zArgs, int zStep)
        {
            if (zArgs.Cancel)
            {
                return;
            }
            // IndexOf gives -1 for a frame not in this wizard, and Back from index 0 also gives
            // -1. The range check drops both, so the page stays.
            int index = (zArgs.NewPage != null) ? mFrames.IndexOf(zArgs.NewPage) : mCurrent + zStep;
            if (index >= 0 && index < mFrames.Count)
            {
                ShowFrame(index);
            }
        }

        private void OnNext(object sender, EventArgs e)
        {
            WizardPageEventArgs args = new WizardPageEventArgs();
            CurrentFrame.OnWizardNext(args);
            MoveBy(args, 1);
        }

        private void OnBack(object sender, EventArgs e)
        {
            WizardPageEventArgs args = new WizardPageEventArgs();
            CurrentFrame.OnWizardBack(args);
            MoveBy(args, -1);
        }

        private void OnFinish(object sender, EventArgs e)
        {
            // Invalid settings keep the dialog open without telling the page it is inactive.
            if (!CurrentFrame.Content.AreSettingsValid())
            {
                return;
            }
            CurrentFrame.OnSetInactive();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Cancel closes at once, with no validation and no OnSetInactive.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.buttonBack);
            this.buttonPanel.Controls.Add(this.buttonNext);
            this.buttonPanel.Controls.Add(this.buttonFinish);
            this.buttonPanel.Controls.Add(this.buttonCancel);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 285);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(358, 40);
            this.buttonPanel.TabIndex = 0;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Location = new System.Drawing.Point(34, 9);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 0;
            this.buttonBack.Text = "< Back";
            this.buttonBack.Click += new System.EventHandler(this.OnBack);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.Location = new System.Drawing.Point(115, 9);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 1;
            this.buttonNext.Text = "Next >";
            this.buttonNext.Click += new System.EventHandler(this.OnNext);
            // 
            // buttonFinish
            // 
            this.buttonFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinish.Location = new System.Drawing.Point(196, 9);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new System.Drawing.Size(75, 23);
            this.buttonFinish.TabIndex = 2;
            this.buttonFinish.Text = "Finish";
            this.buttonFinish.Click += new System.EventHandler(this.OnFinish);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(277, 9);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // Dialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(358, 325);
            this.Controls.Add(this.buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
