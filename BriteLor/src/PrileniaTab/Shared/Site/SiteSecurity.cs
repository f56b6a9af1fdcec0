/*
 * Hosts a UserSecurity control for one virtual directory inside a panel and reports what the user
 * did with it. OnSetActive rebuilds the control's user list whenever the directory path differs
 * from the one seen last time, then sets tooltips through the parent dialog. Selection changes in
 * the user list reach SelectionEvent, which raises a flag read through SecurityWasChanged and
 * notifies the dialog. The other properties pass values through from the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BriteLor.PrileniaTab.Properties.Base;
using BriteLor.PrileniaTab.Shared.Base;
using BriteLor.Controls;
using BriteLor;
using BriteLor.Types.IIs;
using BriteLor.Operations.WHS;
using WHSUtils;
using WHSUtils.Controls;

namespace BriteLor.PrileniaTab.Shared.Site
{
  /// <summary>
  /// Property page for per-user access to a virtual directory.
  /// </summary>
  public class SiteSecurity : WHSPageContent
  {
    UserSecurity mSecurity;
    VirtualDir mVirtualDir;
    string mOldPath;
    Panel panel1;
    bool mSecurityChange;
    private System.ComponentModel.IContainer components = null;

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
      this.panel1 = new Panel();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                  | AnchorStyles.Left)
                  | AnchorStyles.Right)));
      this.panel1.Location = new Point(4, 3);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(365, 260);
      this.panel1.TabIndex = 0;
      // 
      // SiteSecurity
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.Controls.Add(this.panel1);
      this.Name = "SiteSecurity";
      this.Size = new Size(373, 266);
      this.ResumeLayout(false);
    }

    public SiteSecurity(VirtualDir zDir)
    {
      InitializeComponent();

      // With no path recorded yet, the first OnSetActive rebuilds the list whenever the directory
      // has a non-empty path.
      mOldPath = "";
      mVirtualDir = zDir;
      mSecurity = new UserSecurity(zDir);
      panel1.Controls.Add(mSecurity);

      // Routes each user check change from the list to SelectionEvent.
      mSecurity.SelectionHandler = new UserListView.SelectionHandlerEvent(SelectionEvent);
      // Stays false until SelectionEvent runs, so SecurityWasChanged reflects edits on this page.
      mSecurityChange = false;
    }
    public override void OnSetActive()
    {
      // The user list is rebuilt only when the directory path has changed since the last time the
      // page was shown.
      if (mOldPath != mVirtualDir.Path)
      {
        mSecurity.UpdateSecurityList();
        // Recording the path after the rebuild skips later rebuilds until the path changes again.
        mOldPath = mVirtualDir.Path;
      }

      base.OnSetActive();

      DialogParent.SetToolTip(mSecurity.PrivateCheckBox, Strings.SecurityPage_TT_Private);
      DialogParent.SetToolTip(mSecurity.UserListView, Strings.Security_TT_UserList);
      
    }

    public bool AnonAccess { get { 
      return mSecurity.AnonAccess;} }

    public bool SecurityWasChanged { get { 
      return mSecurityChange; } }

    public UserList UserList { get {
      return mSecurity.UserList; } }

    public override string LongTitle { get {
      return Strings.SecurityPage_LongTitle; } }

    public override string ShortTitle { get {
      return Strings.SecurityPage_ShortTitle; } }

    /// <summary>
    /// Any user selection change marks security as changed and tells the dialog that settings
    /// changed.
    /// </summary>
    public void SelectionEvent(User user, bool check)
    {
      mSecurityChange = true;
      DialogParent.OnSettingsChange();
    }
  }
}
