using System.Collections.Generic;

using System.Xml;
using BriteLor.Types.WHS;

namespace BriteLor.Operations.WHS
{
    /// <summary>
    /// Reads the links of the home page (public) and of the remote page (private).
    /// </summary>
    public class GetWebsiteLinks : BaseOp
    {
        List<WebsiteLink> mLinks = new List<WebsiteLink>();

        public List<WebsiteLink> Links
        {
            get { return mLinks; }
        }

        /// <summary>
        /// An entry that lacks one of the link's attributes is passed over.
        /// </summary>
        void ReadLinks(string zConfigFile, LinkLocation zLocation)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(zConfigFile);

            foreach (XmlNode site in doc.SelectNodes("/WebSites/WebSite"))
            {
                WebsiteLink link = new WebsiteLink();
                link.Location = zLocation;
                if (link.SerializeIn(site))
                {
                    mLinks.Add(link);
                }
            }
        }

        protected override Result DoWork()
        {
            mLinks.Clear();
            ReadLinks(Globals.PublicWebsiteFile, LinkLocation.Public);
            ReadLinks(Globals.PrivateWebsiteFile, LinkLocation.Private);
            return Result.OK;
        }
    }
}
