using System.Windows.Forms;
using BriteLor.Operations;
using BriteLor.Operations.WHS;
using BriteLor.Operations.Website;
using BriteLor.PrileniaTab.Shared.Site;

namespace BriteLor.PrileniaTab.Wizard.AddSite
{
  /// <summary>
  /// The add-website wizard. Its pages fill one WebsiteConfig; Finish creates the site from it,
  /// then, when asked for, its link.
  /// </summary>
  public class Dialog : Base.Dialog
  {
    WebsiteConfig mSiteConfig;
    SiteSecurity mSecurity;

    public Dialog()
    {
      Text = Strings.AddSiteWizard_Title;

      mSiteConfig = new WebsiteConfig();
      // The link points at the site on this server ("/alias"), not at an address of its own.
      mSiteConfig.WebsiteLink.Absolute = false;

      mSecurity = new SiteSecurity(mSiteConfig.VirtualDir);
      SiteOptions options = new SiteOptions();
      options.SiteConfig = mSiteConfig;

      AddPage(new WelcomePage(), PageType.EXTERNAL);
      AddPage(new LocationPage(mSiteConfig.VirtualDir, null), PageType.INNER);
      AddPage(mSecurity, PageType.INNER);
      AddPage(options, PageType.INNER);
      AddPage(new LinkOptions(mSiteConfig.WebsiteLink), PageType.INNER);
    }

    public WebsiteConfig SiteConfig { get {
      return mSiteConfig; } }

    /// <summary>
    /// Closed by Finish: the site is created, and its link added once the site is there.
    /// </summary>
    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      base.OnFormClosed(e);
      if (DialogResult != DialogResult.OK) return;

      mSiteConfig.VirtualDir.AnonAccess = mSecurity.AnonAccess;

      CreateNewSite.CreateInfo info = new CreateNewSite.CreateInfo();
      info.CreateFlags = CreateNewSite.CreateFlags.CreateAll;
      info.VirtualDir = mSiteConfig.VirtualDir;
      info.ContentFlags = mSiteConfig.ContentFlags;
      info.UserList = mSecurity.UserList;

      BaseOp op = new CreateNewSite(info);
      if (op.Execute() == Result.OK && mSiteConfig.AddLink)
      {
        op = new AddLink(mSiteConfig.WebsiteLink);
        op.Execute();
      }

      if (op.Result != Result.OK)
        MessageBox.Show(op.ErrorString, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
    }
  }
}
