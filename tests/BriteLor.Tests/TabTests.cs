/*
 * Drives the console tab inside a shown form. The test class itself is passed as the console
 * services, so each URL the tab opens is logged in mOpened. The constructor seeds the store with
 * one site and each page's websites.xml with one link before the tab is built, so the tab's lists
 * have data when it loads. ClickOnFirst focuses the first list row and makes sure the home-server
 * key exists while the click runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BriteLor.PrileniaTab;
using Microsoft.HomeServer.Extensibility;
using Microsoft.Win32;
using WHSUtils;
using Xunit;

namespace BriteLor.Tests
{
    public class TabTests : IDisposable, IConsoleServices
    {
        TestFolder mFolder = new TestFolder();
        List<string> mOpened = new List<string>();
        ConsoleTab mTab;
        /// <summary>
        /// Showing the form creates the tab's controls so buttons can be clicked and lists read.
        /// </summary>
        Form mConsole = new Form();

        public TabTests()
        {
            mFolder.Store(OperationTests.Site("blog", "/srv/blog", "temp.html"));
            // The home page holds News with an absolute address, the remote page Mail with a
            // relative one.
            mFolder.Write("c:/inetpub/home/websites.xml", "<WebSites><WebSite name='News' uri='http://news.example' imageUrl='' absolute='true' /></WebSites>");
            mFolder.Write("c:/inetpub/remote/websites.xml", "<WebSites><WebSite name='Mail' uri='/mail' imageUrl='' absolute='false' /></WebSites>");
            mTab = new ConsoleTab(this);
            mConsole.Controls.Add(mTab);
            mConsole.Show();
        }

        public void Dispose()
        {
            mConsole.Close();
            mFolder.Dispose();
        }

        void IConsoleServices.OpenUrl(string url)
        {
            mOpened.Add(url);
        }

        System.Windows.Forms.ListView List()
        {
            // Searches all nested controls and takes the first match named websiteList.
            return (System.Windows.Forms.ListView)mTab.Controls.Find("websiteList", true)[0];
        }

        /// <summary>
        /// Clicks the button with the list's first item focused, on a home server, where the
        /// console opens what the tab asks for.
        /// </summary>
        void ClickOnFirst(string zButton)
        {
            List().Items[0].Focused = true;
            bool had = Helpers.IsHomeServer();
            Registry.LocalMachine.CreateSubKey(Helpers.HomeServerKey).Close();
            try
            {
                WizardTests.Click(mTab, zButton);
            }
            finally
            {
                // The key is removed only if this method created it, leaving a key that was
                // already there in place.
                if (!had)
                    Registry.LocalMachine.DeleteSubKeyTree(Helpers.HomeServerKey);
            }
        }

        [Fact]
        public void TheWebsitesViewListsTheSitesInTheStore()
        {
            ListViewItem site = Assert.Single(List().Items.Cast<ListViewItem>());
            Assert.Equal("blog", site.Text);
            // The third column holds the site's address, the server URL followed by the alias.
            Assert.Equal(Helpers.HomeServerURL + "/blog", site.SubItems[2].Text);
        }

        [Fact]
        public void TheLinksViewListsTheLinksOfBothPages()
        {
            WizardTests.Click(mTab, "buttonView");

            Assert.Equal(new[] { "Mail", "News" }, List().Items.Cast<ListViewItem>().Select(item => item.Text));
            // After switching, the button offers the way back to the websites view.
            Assert.Equal(Strings.Panel_Button_ViewWebsites, mTab.Controls.Find("buttonView", true)[0].Text);
        }

        [Fact]
        public void WebsiteRootOpensTheSitesAddressInTheConsole()
        {
            ClickOnFirst("buttonOpenWebsite");

            Assert.Equal(new[] { Helpers.HomeServerURL + "/blog" }, mOpened);
        }

        [Fact]
        public void ShareRootOpensTheFoldersSharePathInTheConsole()
        {
            ClickOnFirst("buttonOpenShare");

            Assert.Equal(new[] { Helpers.LocalPathToServerShare("/srv/blog") }, mOpened);
        }
    }
}
