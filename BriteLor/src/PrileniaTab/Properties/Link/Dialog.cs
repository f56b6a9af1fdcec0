/*
 * Edits one website link on a single options page. It keeps the link as last saved apart from the
 * copy being edited, and sends both to UpdateLink on each apply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BriteLor.Operations;
using BriteLor.Operations.WHS;
using BriteLor.Types.WHS;

namespace BriteLor.PrileniaTab.Properties.Link
{
  public class Dialog : Base.Dialog
  {
    WebsiteLink mOldLink;
    WebsiteLink mNewLink;
    Shared.Site.LinkOptions mLinkOptions;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Keeps the original and edits a clone, so the original stays as the before-state for the
    /// update.
    /// </summary>
    public WebsiteLink Link { set {
      mOldLink = value;
      mNewLink = (WebsiteLink)mOldLink.Clone(); } }

    public Dialog()
    {
      InitializeComponent();
      Text = Strings.EditLinkDlg_Title;
    }

    private void OnLoad(object sender, EventArgs e)
    {
      // Link must be set before the form loads.
      if (null == mNewLink) throw new Exception("Editable Link not setup");

      mLinkOptions = new Shared.Site.LinkOptions(mNewLink);
      AddPage(mLinkOptions);
    }

    protected override void OnApplyChanges()
    {
      BaseOp op = new UpdateLink(mOldLink, mNewLink);

      // On success, the saved state becomes a fresh clone, so a later Apply updates from what was
      // just written; on failure, it is kept as it was.
      if (op.Execute() == Result.OK)
        mOldLink = (WebsiteLink)mNewLink.Clone();
      else
        MessageBox.Show(op.ErrorString, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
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
      this.buttonPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonPanel
      // 
      this.buttonPanel.Location = new Point(0, 284);
      this.buttonPanel.Size = new Size(480, 39);
      // 
      // tabControl1
      // 
      this.tabControl1.Location = new Point(12, 12);
      this.tabControl1.Size = new Size(456, 266);
      // 
      // Dialog
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.ClientSize = new Size(480, 323);
      this.Name = "Dialog";
      this.Load += new EventHandler(this.OnLoad);
      this.buttonPanel.ResumeLayout(false);
      this.buttonPanel.PerformLayout();
      this.ResumeLayout(false);
    }

  }
}
