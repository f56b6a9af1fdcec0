namespace BriteLor.PrileniaTab.Shared.Base
{
  /// <summary>
  /// Base of BriteLor's wizard and property pages.
  /// </summary>
  public class WHSPageContent : WhizTab.Base.PageContent
  {
  }
}
