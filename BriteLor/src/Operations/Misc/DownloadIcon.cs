using System.Net;
using System.Drawing;

namespace BriteLor.Operations.Misc
{
    internal class DownloadIcon : BaseOp
    {
        protected string mIconPath;

		private Image mImage = null;

		public Image Image { get { return mImage; } }

        public DownloadIcon( string zIconPath ) : base()
        {
            mIconPath = zIconPath;
        }

        protected override Result DoWork()
        {
			WebRequest request = WebRequest.Create( mIconPath );
			// Timeout is in milliseconds: 15000 is 15 seconds.
			request.Timeout = 15000; // If fav.icon doesn't exist, fail after 15 seconds, and not longer (default is 100s)

			using( WebResponse r = request.GetResponse() )
			{
				using( System.IO.Stream s = r.GetResponseStream() )
				{
					// Copy image, dispose original
					using( Image img = Image.FromStream( s ) )
					{
						mImage = (Image)img.Clone();
					}
				}
			}

			return Result.OK;
        }
    }
}
