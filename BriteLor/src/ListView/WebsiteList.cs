/*
 * A list view that shows either the IIS virtual directories of the local default site or the Home
 * Server website links. Assigning Type runs SetupForType, which rebuilds the columns and default
 * images and then calls RefreshList. RefreshList clears the rows and refills them by running a
 * GetDirectoryList or GetWebsiteLinks operation. One image list is shared by both modes. The
 * default images come first, and each link fill appends one icon per link after them. The
 * focused-item accessors cast rows back to their data, so each returns null unless the list is in
 * its matching mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BriteLor.Types.IIs;
using BriteLor.Types.WHS;
using System.Drawing;

namespace BriteLor.ListView
{
    class WebsiteList : WHSUtils.Controls.FancyListView
    {
        /// <summary>
        /// Used as SmallImageList. In link mode, indices 0 and 1 are the default link images and
        /// each later index belongs to exactly one link row.
        /// </summary>
        ImageList mListViewImages;

        ColumnHeader mColumn1;
        ColumnHeader mColumn2;
        ColumnHeader mColumn3;
        ColumnHeader mColumn4;

        /// <summary>
        /// Starts as None, so the first assignment of Websites or Links differs from it and
        /// triggers a full setup.
        /// </summary>
        DisplayType mListType;

        public WebsiteList()
        {
            mListViewImages = new ImageList();
            mListViewImages.ImageSize = new Size(32, 32);
            mListViewImages.ColorDepth = ColorDepth.Depth32Bit;
            SmallImageList = mListViewImages;

            mColumn1 = new ColumnHeader();
            mColumn2 = new ColumnHeader();
            mColumn3 = new ColumnHeader();
            mColumn4 = new ColumnHeader();

            mListType = DisplayType.None;
        }

        public DisplayType Type
        {
            get { return mListType; }
            // Assigning the current type again does nothing. A different type rebuilds the columns
            // and reloads the rows from the server.
            set { SetupForType(value); }
        }

        public WebsiteLink FocusedItemAsWebsiteLink
        {
            get
            {
                // The mode check guards the cast below, since rows are WebsiteLinkItem objects
                // only in link mode.
                if (mListType != DisplayType.Links)
                    return null;
                if (FocusedItem == null)
                    return null;
                return ((WebsiteLinkItem)FocusedItem).WebsiteLink;
            }
        }

        public VirtualDir FocusedItemAsVirtualDir
        {
            get
            {
                if (mListType != DisplayType.Websites)
                    return null;
                if (FocusedItem == null)
                    return null;
                return ((VirtualDirItem)FocusedItem).VirtualDir;
            }
        }

        void FillWebsiteList()
        {
            // Reads the virtual directories of the local machine. On failure the list stays empty
            // and the error is shown in a message box.
            Operations.IIs.GetDirectoryList op = new Operations.IIs.GetDirectoryList("localhost");

            if (op.Execute() == Operations.Result.OK)
            {
                foreach (VirtualDir dir in op.VirtualDirs)
                {
                    ListViewItem item = new VirtualDirItem(dir);
                    Items.Add(item);
                }
            }
            else
            {
                MessageBox.Show("IIS Failure: " + op.ErrorString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        void FillLinkList()
        {
            Operations.WHS.GetWebsiteLinks op = new Operations.WHS.GetWebsiteLinks();

            if (op.Execute() == Operations.Result.OK)
            {
                // The icons of the last fill go, the two default images stay.
                while (mListViewImages.Images.Count > 2)
                    mListViewImages.Images.RemoveAt(2);

                foreach (WebsiteLink link in op.Links)
                {
                    WebsiteLinkItem item = new WebsiteLinkItem(link);
                    // The index is taken before the add, so it equals the slot the icon lands in.
                    // With the two defaults present, the first link gets 2 and the next gets 3.
                    item.ImageIndex = mListViewImages.Images.Count;
                    mListViewImages.Images.Add(link.Image);

                    Items.Add(item);
                }
            }
            else
            {
                MessageBox.Show("Failed to retrieve WHS website list: " + op.ErrorString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        protected void SetupForType(DisplayType zType)
        {
            if (zType == mListType)
                return;

            mListType = zType;

            // The same four header objects are reused in both modes; only their text and widths
            // change.
            Columns.Clear();
            // All images are dropped here, so the defaults added below always start at index 0.
            mListViewImages.Images.Clear();

            if (mListType == DisplayType.Websites)
            {
                mColumn1.Text = "Name";
                mColumn1.Width = 180;

                mColumn2.Text = "Source Folder";
                mColumn2.Width = 280;

                mColumn3.Text = "Webpage Address";
                mColumn3.Width = 280;

                mColumn4.Text = "Public";
                mColumn4.Width = 100;

                mListViewImages.Images.Add(BriteLor.Properties.Resources.shared_folder_32);
                mListViewImages.Images.Add(BriteLor.Properties.Resources.shared_folder_32_b);
                mListViewImages.Images.Add(BriteLor.Properties.Resources.shared_album_32);
                mListViewImages.Images.Add(BriteLor.Properties.Resources.shared_album_32_b);

                Columns.AddRange(new ColumnHeader[] { mColumn1, mColumn2, mColumn3, mColumn4 });
            }
            else
            {
                mColumn1.Text = "Name";
                mColumn1.Width = 180;

                mColumn2.Text = "Link";
                mColumn2.Width = 300;

                mColumn3.Text = "Location";
                mColumn3.Width = 300;

                mListViewImages.Images.Add(BriteLor.Properties.Resources.default_link);
                mListViewImages.Images.Add(BriteLor.Properties.Resources.default_link_b);

                // Link mode shows three columns; the fourth header stays out of the list.
                Columns.AddRange(new ColumnHeader[] { mColumn1, mColumn2, mColumn3 });
            }
            RefreshList();
        }

        public void RefreshList()
        {
            Items.Clear();

            if (mListType == DisplayType.Websites)
            {
                FillWebsiteList();
            }
            else
            {
                FillLinkList();
            }

            // Rows are sorted ascending after every fill, so the shown order does not follow the
            // server's order.
            Sorting = SortOrder.Ascending;
            Sort();
        }

    }
}
