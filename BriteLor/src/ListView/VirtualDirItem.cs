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
			// Expects the subitems at indexes 1 to 3 to exist, which the constructor creates.
			set
			{
				mVirtualDir = value;
				Text = mVirtualDir.Alias;
			    SubItems[1].Text = Helpers.FormatVirtualDir( mVirtualDir.Path );
				SubItems[2].Text = Helpers.HomeServerURL + "/" + mVirtualDir.Alias;
				SubItems[3].Text = mVirtualDir.AnonAccess ? "Yes" : "No";
				ImageIndex = ( File.Exists( mVirtualDir.Path + "\\album.css" ) ? 2 : 0 ) + ( mVirtualDir.AnonAccess ? 0 : 1 );
			}
		}

		public VirtualDirItem( BriteLor.Types.IIs.VirtualDir vd ) : base ( vd.Alias )
		{
			mVirtualDir = vd;

			SubItems.Add( new ListViewSubItem( this, Helpers.FormatVirtualDir( vd.Path ) ) );
			string URL = Helpers.HomeServerURL + "/" + vd.Alias;
			SubItems.Add( new ListViewSubItem( this, URL ) );
            // The anonymous flag is read here and when a directory is set; the Yes/No text and icon
            // do not follow later changes to the same directory.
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
