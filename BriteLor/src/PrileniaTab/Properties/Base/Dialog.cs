/*
 * Tabbed properties form whose pages sit both in the inherited Content list and on tabs, added in
 * the same order so a tab's index is its page's index. Loading makes page 0 active, and each tab
 * change then moves the active page. OK and Apply check every page before OnApplyChanges saves;
 * Cancel closes without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WhizTab.Base;

namespace BriteLor.PrileniaTab.Properties.Base
{
  /// <summary>
  /// Tabbed properties form: a tab for each page, with OK, Cancel and Apply below. OK and Apply
  /// run OnApplyChanges once every page holds valid settings; Apply is enabled by a change.
  /// </summary>
  public class Dialog : WhizTab.Base.Dialog
  {
    protected TabControl tabControl1;
    protected Panel buttonPanel;
    private Button buttonOK;
    private Button buttonCancel;
    private Button buttonApply;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Index into Content of the page on show, -1 until the form loads.
    /// </summary>
    int mActivePage;

    public Dialog()
    {
      InitializeComponent();
      mActivePage = -1;
    }

    /// <summary>
    /// Adds the page on a tab of its own, after the others.
    /// </summary>
    public void AddPage(PageContent zContent)
    {
      zContent.DialogParent = this;
      Content.Add(zContent);

      NewTabFrame frame = new NewTabFrame(zContent);
      tabControl1.TabPages.Add(frame);
      frame.ResizeToFit();
    }

    public override void OnSettingsChange()
    {
      // Any change on a page enables Apply; a successful apply disables it again.
      buttonApply.Enabled = true;
    }

    /// <summary>
    /// Saves what the pages hold.
    /// </summary>
    protected virtual void OnApplyChanges()
    {
    }

    /// <summary>
    /// The pages are added while the form loads; the first is then the active one.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // A form with no pages keeps mActivePage at -1, so later tab changes are ignored.
      if (Content.Count > 0)
      {
        mActivePage = 0;
        Content[0].OnSetActive();
      }
    }

    private void OnTabChanged(object sender, EventArgs e)
    {
      // Before load, mActivePage is -1, so tab changes then don't touch the pages; a SelectedIndex
      // of -1 has no page.
      if (mActivePage != -1 && tabControl1.SelectedIndex != -1)
      {
        Content[mActivePage].OnSetInactive();
        mActivePage = tabControl1.SelectedIndex;
        Content[mActivePage].OnSetActive();
      }
    }

    private bool ApplyChanges()
    {
      foreach (PageContent page in Content)
      {
        // The first invalid page stops the apply: nothing is saved, Apply stays enabled, and OK
        // leaves the form open.
        if (!page.AreSettingsValid())
          return false;
      }
      OnApplyChanges();
      buttonApply.Enabled = false;
      return true;
    }

    private void OnOK(object sender, EventArgs e)
    {
      if (ApplyChanges())
      {
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
    }

    private void OnCancel(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    private void OnApply(object sender, EventArgs e)
    {
      ApplyChanges();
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
      this.tabControl1 = new TabControl();
      this.buttonPanel = new Panel();
      this.buttonOK = new Button();
      this.buttonCancel = new Button();
      this.buttonApply = new Button();
      this.buttonPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl1
      // 
      this.tabControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                  | AnchorStyles.Left)
                  | AnchorStyles.Right)));
      this.tabControl1.Location = new Point(12, 12);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.Size = new Size(456, 266);
      this.tabControl1.TabIndex = 0;
      this.tabControl1.SelectedIndexChanged += new EventHandler(this.OnTabChanged);
      // 
      // buttonPanel
      // 
      this.buttonPanel.Controls.Add(this.buttonOK);
      this.buttonPanel.Controls.Add(this.buttonCancel);
      this.buttonPanel.Controls.Add(this.buttonApply);
      this.buttonPanel.Dock = DockStyle.Bottom;
      this.buttonPanel.Location = new Point(0, 284);
      this.buttonPanel.Name = "buttonPanel";
      this.buttonPanel.Size = new Size(480, 39);
      this.buttonPanel.TabIndex = 1;
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.buttonOK.Location = new Point(231, 8);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new Size(75, 23);
      this.buttonOK.TabIndex = 0;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new EventHandler(this.OnOK);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.buttonCancel.Location = new Point(312, 8);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new Size(75, 23);
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.Click += new EventHandler(this.OnCancel);
      // 
      // buttonApply
      // 
      this.buttonApply.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      this.buttonApply.Enabled = false;
      this.buttonApply.Location = new Point(393, 8);
      this.buttonApply.Name = "buttonApply";
      this.buttonApply.Size = new Size(75, 23);
      this.buttonApply.TabIndex = 2;
      this.buttonApply.Text = "Apply";
      this.buttonApply.Click += new EventHandler(this.OnApply);
      // 
      // Dialog
      // 
      this.ClientSize = new Size(480, 323);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.buttonPanel);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Dialog";
      this.StartPosition = FormStartPosition.CenterParent;
      this.buttonPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
