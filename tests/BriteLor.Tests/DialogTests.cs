using System;
using System.Windows.Forms;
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
            Assert.Equal(Result.OK, new AddLink(link).Execute());

            PrileniaTab.Properties.Link.Dialog dialog = new PrileniaTab.Properties.Link.Dialog();
            dialog.Link = link;
            dialog.Show();
            dialog.Controls.Find("textName", true)[0].Text = "Headlines";
            ((RadioButton)dialog.Controls.Find("radioPrivate", true)[0]).Checked = true;
            WizardTests.Click(dialog, "buttonApply");
            dialog.Close();

            Assert.DoesNotContain("News", mFolder.Read("c:/inetpub/home/websites.xml"));
            Assert.Contains("Headlines", mFolder.Read("c:/inetpub/remote/websites.xml"));
        }
    }
}
