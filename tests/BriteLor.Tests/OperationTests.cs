/*
 * Runs the site and link operations against the files TestFolder sets up: the directory store
 * named by DIRECTORY_STORE, and the websites.xml of each page. Site writes store entries, and Dir
 * and Link build the operations' inputs. List and Links run a read operation, assert it succeeded
 * and return what it read. Each check therefore sees the store as the operation before left it.
 */
using System;
using System.IO;
using System.Xml;
using BriteLor.Operations;
using BriteLor.Operations.IIs;
using BriteLor.Operations.WHS;
using BriteLor.Operations.Website;
using BriteLor.Types.IIs;
using BriteLor.Types.WHS;
using Xunit;

namespace BriteLor.Tests
{
    public class OperationTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a fresh instance per test, so every test gets its own empty store and link
        /// files, and Dispose removes them again.
        /// </summary>
        TestFolder mFolder = new TestFolder();

        public void Dispose()
        {
            mFolder.Dispose();
        }

        /// <summary>
        /// A virtual directory as IIS keeps it; the add-in's own have temp.html in DefaultDoc, and
        /// a null one leaves DefaultDoc out.
        /// </summary>
        internal static string Site(string zAlias, string zPath, string zDefaultDoc)
        {
            // AuthAnonymous is always written False, so a listed site reports AnonAccess only when
            // an operation has changed it.
            return "<Entry Path='IIS://localhost/W3svc/1/Root/" + zAlias + "' SchemaClassName='IIsWebVirtualDir'>"
                + "<Property Name='Path' Type='System.String'>" + zPath + "</Property>"
                + "<Property Name='AuthAnonymous' Type='System.Boolean'>False</Property>"
                + (zDefaultDoc == null ? "" : "<Property Name='DefaultDoc' Type='System.String'>" + zDefaultDoc + "</Property>")
                + "</Entry>";
        }

        static VirtualDir Dir(string zAlias, string zPath)
        {
            VirtualDir dir = new VirtualDir();
            dir.Alias = zAlias;
            dir.Path = zPath;
            return dir;
        }

        /// <summary>
        /// The OK assertion makes a failed read stop the test at once instead of showing up later
        /// as an empty list.
        /// </summary>
        static GetDirectoryList List()
        {
            GetDirectoryList list = new GetDirectoryList("localhost");
            Assert.Equal(Result.OK, list.Execute());
            return list;
        }

        [Fact]
        public void GetDirectoryListListsOnlyTheAddInsSites()
        {
            // Only blog carries temp.html in its DefaultDoc; Remote has a different page and
            // printers has none.
            mFolder.Store(Site("blog", "/srv/blog", "index.html, temp.html") + Site("Remote", "/srv/remote", "default.aspx")
                + Site("printers", "/srv/printers", null));
            GetDirectoryList list = List();

            VirtualDir blog = Assert.Single(list.VirtualDirs);
            Assert.Equal("blog", blog.Alias);
            Assert.False(blog.AnonAccess);
            // The alias check ignores case, so BLOG matches blog, while remote is in the store but
            // not among the add-in's sites.
            Assert.True(list.AliasInUse("BLOG"));
            Assert.False(list.AliasInUse("remote"));
            // Paths are likewise checked against the add-in's sites only, so /srv/remote counts as
            // free.
            Assert.True(list.PathInUse("/srv/blog"));
            Assert.False(list.PathInUse("/srv/remote"));
        }

        [Fact]
        public void CreateNewSiteMakesTheDirectoryAndTheContentAskedFor()
        {
            // FullName gives the absolute path, which is what the listed site's Path is compared
            // with.
            string path = Directory.CreateDirectory(Path.Combine(mFolder.Path, "site")).FullName;
            CreateNewSite.CreateInfo info = new CreateNewSite.CreateInfo();
            info.CreateFlags = CreateNewSite.CreateFlags.CreateVD | CreateNewSite.CreateFlags.CreateContent;
            info.VirtualDir = Dir("blog", path);
            info.ContentFlags = Globals.ContentFlags.PlaceHolder | Globals.ContentFlags.Favicon | Globals.ContentFlags.RobotsFile;

            Assert.Equal(Result.OK, new CreateNewSite(info).Execute());

            VirtualDir made = Assert.Single(List().VirtualDirs);
            Assert.Equal(path, made.Path);
            // The new site comes back with anonymous access on, unlike the entries Site writes.
            Assert.True(made.AnonAccess);
            string page = File.ReadAllText(path + "\\temp.html");
            // The placeholder page links to the server address plus the alias and shows the folder
            // in FormatVirtualDir form, with none of its [WEBSITE markers left.
            Assert.Contains("<a href=\"" + WHSUtils.Helpers.HomeServerURL + "/blog\">", page);
            Assert.Contains(WHSUtils.Helpers.FormatVirtualDir(path), page);
            Assert.DoesNotContain("[WEBSITE", page);
            // Image.Save takes the name literally on this host: the icon lands beside the folder.
            Assert.Single(Directory.GetFiles(mFolder.Path, "site*favicon.ico"));
            // Carriage returns are dropped so the check holds whatever line ending robots.txt is
            // written with.
            Assert.Equal("User-agent: *\nDisallow: /\n", File.ReadAllText(path + "\\robots.txt").Replace("\r", ""));
        }

        [Fact]
        public void AFailedStageNamesItselfAndStopsTheStagesAfterIt()
        {
            // Pointing the store into a folder that does not exist makes the virtual directory
            // stage fail.
            Environment.SetEnvironmentVariable("DIRECTORY_STORE", Path.Combine(mFolder.Path, "missing", "store.xml"));
            string path = Directory.CreateDirectory(Path.Combine(mFolder.Path, "site")).FullName;
            CreateNewSite.CreateInfo info = new CreateNewSite.CreateInfo();
            info.CreateFlags = CreateNewSite.CreateFlags.CreateVD | CreateNewSite.CreateFlags.CreateContent;
            info.VirtualDir = Dir("blog", path);
            info.ContentFlags = Globals.ContentFlags.RobotsFile;
            CreateNewSite op = new CreateNewSite(info);

            Assert.Equal(Result.EXCEPTION, op.Execute());
            Assert.StartsWith("Failed to create virtual directory: ", op.ErrorString);
            // robots.txt belongs to the content stage, so its absence shows that stage never ran.
            Assert.False(File.Exists(path + "/robots.txt"));
        }

        [Fact]
        public void EditWebsiteRenamesAndRemoveWebsiteRemoves()
        {
            // Both sites use /srv/blog, which keeps the folder in use after one of them is
            // removed.
            mFolder.Store(Site("blog", "/srv/blog", "temp.html") + Site("journal", "/srv/blog", "temp.html"));
            VirtualDir old = List().VirtualDirs.Find(dir => dir.Alias == "blog");
            // Cloning leaves old untouched, so the edit still has the entry as it stands in the
            // store to find.
            VirtualDir renamed = (VirtualDir)old.Clone();
            renamed.Alias = "diary";

            EditWebsite.EditInfo edit = new EditWebsite.EditInfo();
            edit.OldVD = old;
            edit.NewVD = renamed;
            Assert.Equal(Result.OK, new EditWebsite(edit).Execute());
            // The renamed entry comes back after journal, not in blog's old place.
            Assert.Equal(new[] { "journal", "diary" }, List().VirtualDirs.ConvertAll(dir => dir.Alias));
            // The edit keeps the access setting the store had for blog.
            Assert.False(List().VirtualDirs[1].AnonAccess);

            // The folder stays in use by journal, so its access is left alone.
            Assert.Equal(Result.OK, new RemoveWebsite(renamed).Execute());
            Assert.Equal(new[] { "journal" }, List().VirtualDirs.ConvertAll(dir => dir.Alias));
        }

        static WebsiteLink Link(string zName, string zUrl, LinkLocation zLocation)
        {
            WebsiteLink link = new WebsiteLink();
            link.Name = zName;
            link.Url = zUrl;
            link.Location = zLocation;
            return link;
        }

        static string Links(GetWebsiteLinks zOp)
        {
            Assert.Equal(Result.OK, zOp.Execute());
            return string.Join(",", zOp.Links.ConvertAll(link => link.Name + "@" + link.Location + ":" + link.Url));
        }

        [Fact]
        public void LinkModifierKeepsEachLinkInTheFileOfItsLocation()
        {
            WebsiteLink news = Link("News", "http://news.example", LinkLocation.Public);
            WebsiteLink mail = Link("Mail", "http://mail.example", LinkLocation.Private);
            Assert.Equal(Result.OK, new AddLink(news).Execute());
            Assert.Equal(Result.OK, new AddLink(mail).Execute());
            Assert.Equal("News@Public:http://news.example,Mail@Private:http://mail.example", Links(new GetWebsiteLinks()));

            WebsiteLink edited = (WebsiteLink)news.Clone();
            edited.Url = "http://news2.example";
            // UpdateLink gets the link as it stands and the link as wanted; here only the address
            // changes.
            Assert.Equal(Result.OK, new UpdateLink(news, edited).Execute());
            Assert.Equal("News@Public:http://news2.example,Mail@Private:http://mail.example", Links(new GetWebsiteLinks()));

            WebsiteLink moved = (WebsiteLink)edited.Clone();
            moved.Location = LinkLocation.Private;
            Assert.Equal(Result.OK, new UpdateLink(edited, moved).Execute());
            // Changing the location moves News out of the public list and adds it after Mail in
            // the private one.
            Assert.Equal("Mail@Private:http://mail.example,News@Private:http://news2.example", Links(new GetWebsiteLinks()));

            Assert.Equal(Result.OK, new RemoveLink(mail).Execute());
            Assert.Equal("News@Private:http://news2.example", Links(new GetWebsiteLinks()));
            // The home page's file holds the public links, so News must be gone from it after the
            // move.
            Assert.DoesNotContain("News", mFolder.Read("c:/inetpub/home/websites.xml"));

            // A link whose icon can't be saved under its name fails and stays where it was.
            WebsiteLink sport = (WebsiteLink)moved.Clone();
            // A slash in the name cannot be part of the icon's file name.
            sport.Name = "Sport/News";
            sport.Location = LinkLocation.Public;
            UpdateLink failed = new UpdateLink(moved, sport);
            Assert.Equal(Result.EXCEPTION, failed.Execute());
            // The error names the link as asked for, not as it was stored.
            Assert.Equal("Failed to write link: Sport/News", failed.ErrorString);
            Assert.Equal("News@Private:http://news2.example", Links(new GetWebsiteLinks()));
        }
    }
}
