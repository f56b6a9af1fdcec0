/*
 * Drives the link dialog, the add-website wizard and the site dialog as a user would: it shows
 * each form, sets controls found by name and clicks buttons through WizardTests.Click. It then
 * checks what the dialogs wrote, through the websites.xml files or a fresh directory listing.
 * xUnit runs each test on a new instance and disposes it afterwards, so each test gets its own
 * TestFolder.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using BriteLor.Operations;
using BriteLor.Operations.WHS;
using BriteLor.Types.WHS;
using Xunit;

namespace BriteLor.Tests
{
    public class DialogTests : IDisposable
    {
        TestFolder mFolder = new TestFolder();

        public void Dispose()
        {
            mFolder.Dispose();
        }

        [Fact]
        public void TheLinkDialogAppliesAnEditToTheFile()
        {
            WebsiteLink link = new WebsiteLink();
            link.Name = "News";
            link.Url = "http://news.example";
            link.Location = LinkLocation.Public;
            // Stored in the public list first, so the later check that "News" is gone from
            // home/websites.xml shows the old entry was removed, not just never written.
            Assert.Equal(Result.OK, new AddLink(link).Execute());

            PrileniaTab.Properties.Link.Dialog dialog = new PrileniaTab.Properties.Link.Dialog();
            dialog.Link = link;
            dialog.Show();
            dialog.Controls.Find("textName", true)[0].Text = "Headlines";
            ((RadioButton)dialog.Controls.Find("radioPrivate", true)[0]).Checked = true;
            WizardTests.Click(dialog, "buttonApply");
            dialog.Close();

            // One Apply both renames and moves the link: the public list (home) loses the old name
            // and the private list (remote) gains the new one.
            Assert.DoesNotContain("News", mFolder.Read("c:/inetpub/home/websites.xml"));
            Assert.Contains("Headlines", mFolder.Read("c:/inetpub/remote/websites.xml"));
        }

        [Fact]
        public void TheLinkDialogKeepsAFetchedIconWhenItMovesTheLink()
        {
            // A port that nothing listens on yet, so the first icon fetch has to fail.
            int port = FreePort();
            WebsiteLink link = new WebsiteLink();
            link.Name = "Blog";
            link.Url = "http://127.0.0.1:" + port + "/blog";
            link.Absolute = true;
            link.Location = LinkLocation.Private;
            Assert.Equal(Result.OK, new AddLink(link).Execute());

            PrileniaTab.Properties.Link.Dialog dialog = new PrileniaTab.Properties.Link.Dialog();
            dialog.Link = link;
            dialog.Show();
            Control status = dialog.Controls.Find("labelIconStatus", true)[0];
            WizardTests.Click(dialog, "buttonGetIcon");
            Assert.Equal(Strings.IconSelector_DownloadFailed, status.Text);

            // The listener answers a single request: /favicon.ico gets the default icon's bytes,
            // and any other path gets a 404.
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            try
            {
                listener.BeginGetContext(result =>
                {
                    HttpListenerContext context = listener.EndGetContext(result);
                    if (context.Request.Url.AbsolutePath == "/favicon.ico")
                    {
                        System.IO.MemoryStream icon = new System.IO.MemoryStream();
                        Properties.Resources.default_favicon.Save(icon);
                        context.Response.OutputStream.Write(icon.ToArray(), 0, (int)icon.Length);
                    }
                    else
                        context.Response.StatusCode = 404;
                    context.Response.Close();
                }, null);
                // The empty status checked after finally shows that this second fetch succeeded
                // before the listener was stopped.
                WizardTests.Click(dialog, "buttonGetIcon");
            }
            finally
            {
                listener.Stop();
            }
            Assert.Equal("", status.Text);
            Type(dialog, "textName", "Diary");
            ((RadioButton)dialog.Controls.Find("radioPublic", true)[0]).Checked = true;
            WizardTests.Click(dialog, "buttonApply");
            dialog.Close();

            Assert.DoesNotContain("Blog", mFolder.Read("c:/inetpub/remote/websites.xml"));
            XmlDocument home = new XmlDocument();
            home.LoadXml(mFolder.Read("c:/inetpub/home/websites.xml"));
            XmlElement saved = (XmlElement)home.DocumentElement.FirstChild;
            Assert.Equal("Diary", saved.GetAttribute("name"));
            // The saved entry keeps the original Url and names its icon after the new name, which
            // shows the fetched icon went along with the rename and the move.
            Assert.Equal(link.Url, saved.GetAttribute("uri"));
            Assert.Equal("icons\\Diary.ico", saved.GetAttribute("imageUrl"));
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free port; the probe reads it and stops, leaving the
            // port unbound for the test.
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        static void Type(Control zForm, string zBox, string zText)
        {
            // Sets Text on the first control of that name anywhere under the form; if there is
            // none, indexing the empty array throws IndexOutOfRangeException.
            zForm.Controls.Find(zBox, true)[0].Text = zText;
        }

        [Fact]
        public void TheWizardsPagesFillItsWebsiteConfig()
        {
            PrileniaTab.Wizard.AddSite.Dialog wizard = new PrileniaTab.Wizard.AddSite.Dialog();
            wizard.Show();
            // From the welcome page to the location page, where the alias and folder are typed.
            WizardTests.Click(wizard, "buttonNext");
            Type(wizard, "textAlias", "blog");
            Type(wizard, "textFolder", mFolder.Path);
            WizardTests.Click(wizard, "buttonNext");
            // Two more Nexts follow the wizard's page order: location to security, then security
            // to options.
            WizardTests.Click(wizard, "buttonNext");
            ((System.Windows.Forms.ListView)wizard.Controls.Find("listView", true)[0]).Items[3].Checked = true;
            WizardTests.Click(wizard, "buttonNext");
            // The Url "/blog" asserted below is not typed here; it comes from the alias, and it is
            // relative because the wizard sets Absolute to false.
            Type(wizard, "textName", "Blog");

            PrileniaTab.Shared.Site.WebsiteConfig config = wizard.SiteConfig;
            Assert.Equal("blog", config.VirtualDir.Alias);
            Assert.Equal(mFolder.Path, config.VirtualDir.Path);
            Assert.Equal(Globals.ContentFlags.DefaultOptions | Globals.ContentFlags.RobotsFile, config.ContentFlags);
            Assert.True(config.AddLink);
            Assert.Equal("Blog", config.WebsiteLink.Name);
            Assert.Equal("/blog", config.WebsiteLink.Url);
            Assert.False(config.WebsiteLink.Absolute);
            wizard.Close();
        }

        [Fact]
        public void TheLocationPageRefusesAnEmptyAliasAndOneInUse()
        {
            // A site aliased "blog" already exists, so the location page has an alias in use to
            // refuse.
            mFolder.Store(OperationTests.Site("blog", "/srv/blog", "temp.html"));
            PrileniaTab.Wizard.AddSite.Dialog wizard = new PrileniaTab.Wizard.AddSite.Dialog();
            wizard.Show();
            WizardTests.Click(wizard, "buttonNext");
            Control error = wizard.Controls.Find("labelError", true)[0];
            Type(wizard, "textFolder", mFolder.Path);

            Type(wizard, "textAlias", "");
            WizardTests.Click(wizard, "buttonNext");
            Assert.Equal(Strings.AddSiteWizard_Alias_Is, error.Text);

            // "Blog" differs from the stored "blog" only in case and is still refused, so the
            // check ignores case.
            Type(wizard, "textAlias", "Blog");
            WizardTests.Click(wizard, "buttonNext");
            Assert.Equal(string.Format(Strings.AddSiteWizard_Alias_Error, "Blog"), error.Text);
            Assert.True(error.Visible);
            wizard.Close();
        }

        [Fact]
        public void TheSiteDialogAppliesARename()
        {
            mFolder.Store(OperationTests.Site("blog", "/srv/blog", "temp.html"));
            Operations.IIs.GetDirectoryList list = new Operations.IIs.GetDirectoryList("localhost");
            list.Execute();

            // Edits the first directory the listing returned, which here is the only one.
            PrileniaTab.Properties.Site.Dialog dialog = new PrileniaTab.Properties.Site.Dialog(list.VirtualDirs[0]);
            dialog.Show();
            Type(dialog, "textAlias", "diary");
            WizardTests.Click(dialog, "buttonApply");
            dialog.Close();

            list = new Operations.IIs.GetDirectoryList("localhost");
            list.Execute();
            // A fresh listing finds a single site, renamed and with its folder kept, so the rename
            // replaced the entry rather than adding a second one.
            Assert.Equal("diary", Assert.Single(list.VirtualDirs).Alias);
            Assert.Equal("/srv/blog", list.VirtualDirs[0].Path);
        }
    }
}
