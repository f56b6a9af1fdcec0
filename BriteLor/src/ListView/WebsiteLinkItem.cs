/*
 * Turns one WebsiteLink into a list row. The link's name is the main text, followed by two
 * sub-items: the full address and a location label. Public and private links also get an image
 * index.
 */
using System.Windows.Forms;

using BriteLor.Types.WHS;

namespace BriteLor.ListView
{
    class WebsiteLinkItem : ListViewItem
    {
        WebsiteLink mWebsiteLink;

        public WebsiteLink WebsiteLink
        {
            get { return mWebsiteLink; }
        }

        public WebsiteLinkItem(WebsiteLink zLink)
            : base(zLink.Name)
        {
            mWebsiteLink = zLink;

            string uri = mWebsiteLink.Url;
            string locationStr;

            // A relative Url has the home server address put in front, so the column always shows
            // a full address.
            if (!WebsiteLink.Absolute)
            {
                uri = WHSUtils.Helpers.HomeServerURL + uri;
            }

            SubItems.Add(new ListViewSubItem(this, uri));

            // Links for both locations keep the default image index. For every row,
            // WebsiteList.FillLinkList then sets ImageIndex to that link's own icon.
            if (mWebsiteLink.Location == LinkLocation.Both)
            {
                locationStr = Strings.LinkTypeBoth;
            }
            else if (mWebsiteLink.Location == LinkLocation.Public)
            {
                ImageIndex = 0;
                locationStr = Strings.LinkTypePublic;
            }
            else
            {
                ImageIndex = 1;
                locationStr = Strings.LinkTypePrivate;
            }

            SubItems.Add(new ListViewSubItem(this, locationStr));
        }
    }
}
