/*
 * Trims a site address to scheme and host, then downloads favicon.ico from that root and keeps it
 * as Image on success.
 */
using System;
using System.Drawing;

namespace BriteLor.Operations.Misc
{
	internal class DownloadFavIcon : BaseOp
	{
		private string mURL;

		private Image mImage = null;

		public Image Image { get { return mImage; } }

		public DownloadFavIcon( string zURL ) : base()
		{
			mURL = zURL;

			if( !mURL.StartsWith( "http://", StringComparison.OrdinalIgnoreCase )
				&& !mURL.StartsWith( "https://", StringComparison.OrdinalIgnoreCase ) )
			{
				mURL = "http://" + mURL;
			}

			int hostEnd = mURL.IndexOf( "/", mURL.IndexOf( "//" ) + 2 );
			if (hostEnd != -1)
			{
				mURL = mURL.Substring( 0, hostEnd );
			}
		}

		protected override Result DoWork()
		{
			DownloadIcon op = new DownloadIcon( mURL + "/favicon.ico" );
			if( op.Execute() == Operations.Result.OK )
			{
				mImage = op.Image;
				return Result.OK;
			}

			return Result.FAILED;
		}
	}
}
