using System.Windows.Forms;
using BriteLor.Operations;
using BriteLor.Operations.Website;
using BriteLor.Types.IIs;

namespace BriteLor.PrileniaTab.Properties.Site
{
  /// <summary>
  /// A website's properties: its location and its users, edited on a copy of the site until
  /// they are applied.
  /// </summary>
  public class Dialog : Base.Dialog
  {
    VirtualDir mOldDir;
    VirtualDir mNewDir;
    Shared.Site.SiteSecurity mSecurity;

    public Dialog(VirtualDir zDir)
    {
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      Text = Strings.EditSiteDlg_Title;
      mOldDir = zDir;
      mNewDir = (VirtualDir)zDir.Clone();

      mSecurity = new Shared.Site.SiteSecurity(mNewDir);
      AddPage(new Shared.Site.LocationPage(mNewDir, mOldDir));
      AddPage(mSecurity);
    }

    /// <summary>
    /// Once applied, the site as edited is the one that a later apply starts from.
    /// </summary>
    protected override void OnApplyChanges()
    {
      mNewDir.AnonAccess = mSecurity.AnonAccess;

      EditWebsite.EditInfo info = new EditWebsite.EditInfo();
      info.OldVD = mOldDir;
      info.NewVD = mNewDir;
      info.SecurityChange = mSecurity.SecurityWasChanged;
      info.UserList = mSecurity.UserList;

      BaseOp op = new EditWebsite(info);
      if (op.Execute() == Result.OK)
      {
        mOldDir.Alias = mNewDir.Alias;
        mOldDir.Path = mNewDir.Path;
        mOldDir.AnonAccess = mNewDir.AnonAccess;
      }
      else
      {
        MessageBox.Show(op.ErrorString, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
    }
  }
}
