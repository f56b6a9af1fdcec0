using System.Windows.Forms;
using System.IO;
using WHSUtils;

namespace BriteLor.ListView
{
	internal class VirtualDirItem : ListViewItem
	{
		private BriteLor.Types.IIs.VirtualDir mVirtualDir = null;

		public BriteLor.Types.IIs.VirtualDir VirtualDir
		{
			get { return mVirtualDir; }
			// Expects the path subitem at index 1 to exist, which the constructor creates.
			set
			{
				mVirtualDir = value;
				Text = mVirtualDir.Alias;
			    SubItems[1].Text = Helpers.FormatVirtualDir( mVirtualDir.Path );
			}
		}

		public VirtualDirItem( BriteLor.Types.IIs.VirtualDir vd ) : base ( vd.Alias )
		{
			mVirtualDir = vd;

			SubItems.Add( new ListViewSubItem( this, Helpers.FormatVirtualDir( vd.Path ) ) );
			string URL = Helpers.HomeServerURL + "/" + vd.Alias;
			SubItems.Add( new ListViewSubItem( this, URL ) );
            // The anonymous flag is read once here; the Yes/No text and icon do not follow later
            // changes.
            string anonAccess = vd.AnonAccess ? "Yes" : "No";
			SubItems.Add( new ListViewSubItem( this, anonAccess ) );

            // With album.css in the folder the icon shifts from 0/1 to 2/3; the anonymous flag
            // picks within each pair.
            if( !File.Exists( vd.Path + "\\album.css" ) )
            {
                ImageIndex = vd.AnonAccess ? 0 : 1;
            }
            else
            {
                ImageIndex = vd.AnonAccess ? 2 : 3;
            }
        }
	}
}
