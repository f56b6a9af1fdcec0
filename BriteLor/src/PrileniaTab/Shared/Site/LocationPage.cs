/*
 * Edits a VirtualDir's alias and folder in place. OnSetActive loads them into the text boxes with
 * mShowingSite set, and each later edit writes both back and tells the parent dialog.
 * AreSettingsValid checks the values against the server's current directory list and shows any
 * refusal in labelError. OnWizardNext uses the same check to stop the wizard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BriteLor.Operations;
using BriteLor.Operations.IIs;
using BriteLor.PrileniaTab.Shared.Base;
using BriteLor.Types.IIs;
using WhizTab.Wizard.Base;

namespace BriteLor.PrileniaTab.Shared.Site
{
  /// <summary>
  /// Page that picks a website's alias and its folder. Each change goes straight into the
  /// virtual directory; the page refuses an empty alias or folder, and one that another site has.
  /// </summary>
  public class LocationPage : WHSPageContent
  {
    VirtualDir mVirtualDir;
    VirtualDir mOriginal;
    /// <summary>
    /// True only while OnSetActive fills the text boxes, so that load is not stored back or
    /// reported as a change.
    /// </summary>
    bool mShowingSite;

    private Label labelInfo;
    private Label labelAlias;
    private TextBox textAlias;
    private Label labelFolder;
    private TextBox textFolder;
    private Button buttonBrowse;
    private Label labelError;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// zOriginal is the site as it was before an edit, whose alias and folder stay allowed; a new
    /// site has none.
    /// </summary>
    public LocationPage(VirtualDir zDir, VirtualDir zOriginal)
    {
      InitializeComponent();
      mVirtualDir = zDir;
      mOriginal = zOriginal;

      labelInfo.Text = Strings.LocationPage_L1;
      labelAlias.Text = Strings.AddSiteWizard_Alias_Is;
      labelFolder.Text = Strings.DlgBrowse_L1;
    }

    public override string LongTitle { get {
      return Strings.LocationPage_LongTitle; } }

    public override string ShortTitle { get {
      return Strings.LocationPage_ShortTitle; } }

    public override void OnSetActive()
    {
      mShowingSite = true;
      textAlias.Text = mVirtualDir.Alias;
      textFolder.Text = mVirtualDir.Path;
      mShowingSite = false;
    }

    /// <summary>
    /// Shows why the settings are refused, if they are.
    /// </summary>
    public override bool AreSettingsValid()
    {
      labelError.Text = SettingsError();
      // An empty labelError means the settings passed every check.
      return labelError.Text == "";
    }

    private string SettingsError()
    {
      // An alias or folder of only spaces counts as empty. The message reused is the prompt text
      // for that field.
      if (mVirtualDir.Alias.Trim() == "")
        return Strings.AddSiteWizard_Alias_Is;
      if (mVirtualDir.Path.Trim() == "")
        return Strings.DlgBrowse_L1;

      // The list is read again on every check, so sites added since the page opened are counted.
      // If reading it fails, the settings are refused with that operation's error.
      GetDirectoryList list = new GetDirectoryList("localhost");
      if (list.Execute() != Result.OK)
        return list.ErrorString;

      // For example, renaming an edited site from "Photos" to "photos" matches its own alias when
      // case is ignored, so AliasInUse is skipped. For a new site, where mOriginal is null, any
      // alias already in use is refused.
      bool ownAlias = mOriginal != null && string.Compare(mOriginal.Alias, mVirtualDir.Alias, StringComparison.OrdinalIgnoreCase) == 0;
      if (!ownAlias && list.AliasInUse(mVirtualDir.Alias))
        return string.Format(Strings.AddSiteWizard_Alias_Error, mVirtualDir.Alias);

      // The same rule holds for the folder, again ignoring case.
      bool ownPath = mOriginal != null && string.Compare(mOriginal.Path, mVirtualDir.Path, StringComparison.OrdinalIgnoreCase) == 0;
      if (!ownPath && list.PathInUse(mVirtualDir.Path))
        return Strings.DlgBrowse_AlreadyUsed;

      return "";
    }

    public override void OnWizardNext(WizardPageEventArgs e)
    {
      // Next is cancelled while the settings are refused. labelError already shows the reason.
      e.Cancel = !AreSettingsValid();
    }

    private void OnValueChanged(object sender, EventArgs e)
    {
      if (mShowingSite) return;

      mVirtualDir.Alias = textAlias.Text;
      // Both fields are stored on either change, so mVirtualDir always matches the two text boxes.
      mVirtualDir.Path = textFolder.Text;
      DialogParent.OnSettingsChange();
    }

    private void OnBrowse(object sender, EventArgs e)
    {
      using (FolderBrowserDialog dialog = new FolderBrowserDialog())
      {
        dialog.Description = Strings.DlgBrowse_L1;
        // The browser starts at the typed folder. A chosen folder goes into textFolder, whose
        // TextChanged then stores it through OnValueChanged.
        dialog.SelectedPath = textFolder.Text;
        if (dialog.ShowDialog(this) == DialogResult.OK)
          textFolder.Text = dialog.SelectedPath;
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
      this.labelInfo = new Label();
      this.labelAlias = new Label();
      this.textAlias = new TextBox();
      this.labelFolder = new Label();
      this.textFolder = new TextBox();
      this.buttonBrowse = new Button();
      this.labelError = new Label();
      this.SuspendLayout();
      // 
      // labelInfo
      // 
      this.labelInfo.Location = new Point(12, 8);
      this.labelInfo.Name = "labelInfo";
      this.labelInfo.Size = new Size(380, 30);
      this.labelInfo.TabIndex = 0;
      // 
      // labelAlias
      // 
      this.labelAlias.Location = new Point(12, 42);
      this.labelAlias.Name = "labelAlias";
      this.labelAlias.Size = new Size(380, 70);
      this.labelAlias.TabIndex = 1;
      // 
      // textAlias
      // 
      this.textAlias.Location = new Point(15, 115);
      this.textAlias.Name = "textAlias";
      this.textAlias.Size = new Size(373, 20);
      this.textAlias.TabIndex = 2;
      this.textAlias.TextChanged += new EventHandler(this.OnValueChanged);
      // 
      // labelFolder
      // 
      this.labelFolder.Location = new Point(12, 145);
      this.labelFolder.Name = "labelFolder";
      this.labelFolder.Size = new Size(380, 18);
      this.labelFolder.TabIndex = 3;
      // 
      // textFolder
      // 
      this.textFolder.Location = new Point(15, 166);
      this.textFolder.Name = "textFolder";
      this.textFolder.Size = new Size(292, 20);
      this.textFolder.TabIndex = 4;
      this.textFolder.TextChanged += new EventHandler(this.OnValueChanged);
      // 
      // buttonBrowse
      // 
      this.buttonBrowse.Location = new Point(313, 164);
      this.buttonBrowse.Name = "buttonBrowse";
      this.buttonBrowse.Size = new Size(75, 23);
      this.buttonBrowse.TabIndex = 5;
      this.buttonBrowse.Text = "Browse...";
      this.buttonBrowse.Click += new EventHandler(this.OnBrowse);
      // 
      // labelError
      // 
      this.labelError.ForeColor = Color.Red;
      this.labelError.Location = new Point(12, 196);
      this.labelError.Name = "labelError";
      this.labelError.Size = new Size(380, 32);
      this.labelError.TabIndex = 6;
      // 
      // LocationPage
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.Controls.Add(this.labelInfo);
      this.Controls.Add(this.labelAlias);
      this.Controls.Add(this.textAlias);
      this.Controls.Add(this.labelFolder);
      this.Controls.Add(this.textFolder);
      this.Controls.Add(this.buttonBrowse);
      this.Controls.Add(this.labelError);
      this.Name = "LocationPage";
      this.Size = new Size(400, 233);
      this.ResumeLayout(false);
    }
  }
}
