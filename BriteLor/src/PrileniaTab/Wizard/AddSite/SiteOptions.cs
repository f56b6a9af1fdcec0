/*
 * A wizard page that shows site creation choices as a checkbox list and copies them to and from
 * the shared WebsiteConfig. OnSetActive ticks the items from the config's AddLink,
 * AllowApplications and content flags, and OnSetInactive reads the ticks back, rebuilding
 * ContentFlags and setting the link URL from the alias. Each item is reached by using its
 * CreateOptions value as a list index, so SetupListView must create one item per value in enum
 * order. Any tick change switches the wizard buttons between Next and Finish, depending on the
 * AddLink item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BriteLor.PrileniaTab.Shared.Site;
using WhizTab.Wizard.Base;
using Globals = BriteLor.Globals;

namespace BriteLor.PrileniaTab.Wizard.AddSite
{
    public class SiteOptions : Shared.Site.PageContent
    {
        /// <summary>
        /// Each value is also the position of its item in the list view, so the values must stay
        /// contiguous from 0.
        /// </summary>
        enum CreateOptions 
        {
            DefaultContent = 0,
            FavIcon = 1,
            AddLink = 2,
            Robots = 3,
            Asp = 4,
        }
        struct ListOption
        {
            public string Text;
            public string ToolTip;
            public CreateOptions Option;

            public ListOption(CreateOptions zOption, string zText, string zTip)
            {
                ToolTip = zTip;
                Text = zText;
                Option = zOption;
            }
        };

        private Label label1;
        private WHSUtils.Controls.SimpleListView listView;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.listView = new WHSUtils.Controls.SimpleListView();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(442, 23);
            this.label1.TabIndex = 20;
            this.label1.Text = "label1";
            // 
            // listView
            // 
            this.listView.BorderStyle = BorderStyle.None;
            this.listView.CheckBoxes = true;
            this.listView.FullRowSelect = true;
            this.listView.Location = new Point(15, 45);
            this.listView.Name = "listView";
            this.listView.Size = new Size(439, 152);
            this.listView.TabIndex = 19;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.List;
            this.listView.ItemChecked += new ItemCheckedEventHandler(this.OnItemCheck);
            this.listView.MouseMove += new MouseEventHandler(this.OnMouseMove);
            // 
            // SiteOptions
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listView);
            this.Name = "SiteOptions";
            this.Size = new Size(460, 233);
            this.ResumeLayout(false);
        }

        public SiteOptions()
        {
            InitializeComponent();
            label1.Text = Strings.AddSiteWizard_Access_L1;
            SetupListView();
        }

        public override string LongTitle
        {
            get { return Strings.AddSiteWizard_Access_Title; } 
        }

        /// <summary>
        /// Inserting at the enum's index puts each item at that position; this works because the
        /// array is in ascending order, so each index equals the current item count.
        /// </summary>
        protected void SetupListView()
        {
            ListOption[] opts = {
              new ListOption(CreateOptions.DefaultContent, Strings.AddSiteWizard_Access_DefaultContent, Strings.AddSiteWizard_Access_TT_DefaultContent)
            , new ListOption(CreateOptions.FavIcon, Strings.AddSiteWizard_Access_FavIcon, Strings.AddSiteWizard_Access_TT_FavIcon)
            , new ListOption(CreateOptions.AddLink, Strings.AddSiteWizard_Access_AddLink, Strings.AddSiteWizard_Access_TT_AddLink)
            , new ListOption(CreateOptions.Robots, Strings.AddSiteWizard_Access_Robots, Strings.AddSiteWizard_Access_TT_Robots)
            , new ListOption(CreateOptions.Asp, Strings.AddSiteWizard_Access_Asp, Strings.AddSiteWizard_Access_TT_Asp)};

            foreach(ListOption option in opts)
            {
                ListViewItem item = new ListViewItem();
                item.Text = option.Text;
                item.ToolTipText = option.ToolTip;

                listView.Items.Insert((int)option.Option, item);
            }

            // hack the list to remove horizontal scroll bar
            ImageList il = new ImageList();
            // A 1-pixel-wide image list sets the row height to 16 while taking almost no
            // horizontal room.
            il.ImageSize = new Size(1, 16);
            listView.ShowItemToolTips = true;
            listView.View = View.Details;
            listView.HeaderStyle = ColumnHeaderStyle.None;
            listView.SmallImageList = il;
            ColumnHeader colHeader = new ColumnHeader();
            // The single header-less column is as wide as the client area minus a vertical scroll
            // bar, so rows fit without a horizontal scroll bar.
            colHeader.Width = listView.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            listView.Columns.Add(colHeader);

        }

        public override void OnSetActive()
        {
            WebsiteConfig site = SiteConfig;

            CheckOption(CreateOptions.AddLink, site.AddLink);
            CheckOption(CreateOptions.Asp, site.VirtualDir.AllowApplications);
            CheckOption(CreateOptions.DefaultContent, (site.ContentFlags & Globals.ContentFlags.PlaceHolder) != 0);
            CheckOption(CreateOptions.FavIcon, (site.ContentFlags & Globals.ContentFlags.Favicon) != 0);
            CheckOption(CreateOptions.Robots, (site.ContentFlags & Globals.ContentFlags.RobotsFile) != 0);

        }

        /// <summary>
        /// Runs when the page is left, writing the ticks back into the shared config that
        /// OnSetActive read from.
        /// </summary>
        public override void OnSetInactive() 
        {
            WebsiteConfig site = SiteConfig;
            site.AddLink = IsOptionChecked(CreateOptions.AddLink);
            site.VirtualDir.AllowApplications = IsOptionChecked(CreateOptions.Asp);


            // Starting from Nothing means only the three ticked content bits are kept, and any
            // other bits the config held before are cleared.
            Globals.ContentFlags content = Globals.ContentFlags.Nothing;

            if(IsOptionChecked(CreateOptions.DefaultContent))
                content |= Globals.ContentFlags.PlaceHolder;

            if(IsOptionChecked(CreateOptions.FavIcon))
                content |= Globals.ContentFlags.Favicon;

            if(IsOptionChecked(CreateOptions.Robots))
                content |= Globals.ContentFlags.RobotsFile;

            site.ContentFlags = content;

            // For example, alias "blog" gives the link URL "/blog"; when AddLink is off the URL is
            // left as it was.
            if (site.AddLink) site.WebsiteLink.Url = "/" + site.VirtualDir.Alias;
        }


        /// <summary>
        /// The enum value serves directly as the list index, matching the order built in
        /// SetupListView.
        /// </summary>
        private void CheckOption(CreateOptions zOpt, bool zCheck)
        {
            listView.Items[(int)zOpt].Checked = zCheck;
        }

        private bool IsOptionChecked(CreateOptions zOpt)
        {
            return listView.Items[(int)zOpt].Checked;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every tick change rechecks the AddLink item: when it is ticked the page offers Next so
        /// the wizard can go on, otherwise it offers Finish.
        /// </summary>
        private void OnItemCheck(object sender, ItemCheckedEventArgs e)
        {
            if (IsOptionChecked(CreateOptions.AddLink))
                SetWizardButtons(WizardButtons.Next | WizardButtons.Back);
            else
                SetWizardButtons(WizardButtons.Back | WizardButtons.Finish);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
        }
    }
}
