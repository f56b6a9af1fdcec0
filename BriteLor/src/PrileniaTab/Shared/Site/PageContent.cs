namespace BriteLor.PrileniaTab.Shared.Site
{
  /// <summary>
  /// Base of the add-website wizard's pages that edit the new site's settings.
  /// </summary>
  public class PageContent : Base.WHSPageContent
  {
    WebsiteConfig mSiteConfig;

    /// <summary>
    /// The WebsiteConfig of the wizard the page is on, which the wizard sets.
    /// </summary>
    public WebsiteConfig SiteConfig { get {
      return mSiteConfig; } set {
      mSiteConfig = value; } }
  }
}
