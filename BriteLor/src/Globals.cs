using System;
using System.DirectoryServices;
using Microsoft.HomeServer.Extensibility;
using WHSUtils;

namespace BriteLor
{
	/// <summary>
	/// Contains singleton links, core messNager and other static global settings.
	/// </summary>
	public class Globals
	{
		/// <summary>
		/// Flags for the type of content to create when a website is created
		/// </summary>
		[Flags]
		public enum ContentFlags
		{
			/// <summary>
			/// None at all
			/// </summary>
			Nothing = 0x00,

			/// <summary>
			/// Creates the index.html and other placeholder content
			/// </summary>
			PlaceHolder = 0x01,

			/// <summary>
			/// Provides a default favicon to go with the site
			/// </summary>
			Favicon = 0x02,

			/// <summary>
			/// Provides a robots.txt file for web crawlers
			/// </summary>
			RobotsFile = 0x04,

			/// <summary>
			/// Implies a place holder and special photo content page
			/// </summary>
			PhotoAlbum = 0x08,

			/// <summary>
			/// Simplifies default setup
			/// </summary>
			DefaultOptions = PlaceHolder | Favicon
		}

		/// <summary>
		/// Global Console Services class to allow UI Item to open URLs
		/// inside the Console if they come from the Console and if not
		/// defaults to 'Process.Start'
		/// </summary>
		static private IConsoleServices mConsoleServices;

		/// <summary>
		/// Console Services interface is stored here to allow the URL's
		/// to be opened inside the console and to provide additional log
		/// messages if required.
		/// </summary>
		static public IConsoleServices ConsoleServices
		{
			get { return mConsoleServices; }
			set { mConsoleServices = value; }
		}

		/// <summary>
		/// Returns "c:\inetpub" always now.
		/// </summary>
		static public string INetFolder
		{
			get { return "c:\\inetpub"; }
		}

		/// <summary>
		/// Returns "c:\inetpub\home\websites.xml" for websites xml data.
		/// </summary>
		public static string PublicWebsiteFile
		{
			get { return "c:\\inetpub\\home\\websites.xml"; }
		}

		/// <summary>
		/// Returns "c:\inetpub\remote\websites.xml" for websites xml data.
		/// </summary>
		public static string PrivateWebsiteFile
		{
			get { return "c:\\inetpub\\remote\\websites.xml"; }
		}

		/// <summary>
		/// Placeholder text used to search/replace links.
		/// </summary>
		public static string LinkPlaceholder
		{
			get { return "[WHIISTLINK]"; }
		}

		/// <summary>
		/// Launch a URL using the ConsoleServices if this is a home server or otherwise
		/// use the default launch method which will presumably be a Desktop.
		/// </summary>
		/// <param name="url">The URL to launch / open</param>
		public static void LaunchWebsite(string url)
		{
			try
			{
				// On a home server the URL goes through ConsoleServices, which must be assigned
				// beforehand; any exception from either route is swallowed, so a failed launch
				// shows nothing.
				if (WHSUtils.Helpers.IsHomeServer())
					ConsoleServices.OpenUrl(url);
				else
					System.Diagnostics.Process.Start(url);
			}
			catch
			{
				// Nothing...
			} 
		}

		/// <summary>
		/// Launches the website using the WebsiteLink class provided.  This allows internal links
		/// to be launched differently to external websites.
		/// </summary>
		/// <param name="zLink">The WebsiteLink class instance you'd like to launch.</param>
		public static void LaunchWebsite(Types.WHS.WebsiteLink zLink)
		{
			// Launch External Sites directly
			if (zLink.Absolute)
			{
				// Absolute links open exactly as stored, with no computer name or folder added.
				LaunchWebsite(zLink.Url);
				return;
			}

			// Build website URl from link settings.
			// Http://computer/(link.location)/url
			string url = "http://" + WHSUtils.Helpers.COMPUTERNAME + "/";
			if (zLink.Location == Types.WHS.LinkLocation.Private)
			{
				url += "remote/" + zLink.Url;
			}
			else
			{
				// Assumes public at leaset.
				url += "home/" + zLink.Url;
			}

			url = "http://" + url.Substring(7).Replace("//", "/");

			// Launch it now we've done the hard work
			LaunchWebsite(url);
		}

		/// <summary>
		/// Launches the VirtualDir website in default browser application minus a localhost:80 address.
		/// </summary>
		/// <param name="zVD">Virtual Directory to Launch</param>
		public static void LaunchWebsite(Types.IIs.VirtualDir zVD)
		{
			string url = "http://" + WHSUtils.Helpers.COMPUTERNAME + "/" + zVD.Alias;
			LaunchWebsite(url);
		}

		/// <summary>
		/// Launch a folder using the console if this is a home server,
		/// otherwise using Process.Start.
		/// </summary>
		/// <param name="url"></param>
		public static void LaunchFolder(string url)
		{
			// Again build UNC path to path for launch
			if (!WHSUtils.Helpers.isPathUNC(url)) 
			{
				// Local paths are turned into a server share path first, so the console or shell
				// always receives a UNC path.
				url = WHSUtils.Helpers.LocalPathToServerShare(url);
			}
			
			try
			{
				if (WHSUtils.Helpers.IsHomeServer())
					ConsoleServices.OpenUrl(url);
				else
					System.Diagnostics.Process.Start(url);
			}
			catch
			{
				// Nothing...
			}
		}

		/// <summary>
		/// We essentially search the DefaultDoc for temp.html since this is one which
		/// we reference in all our default content creations.  This will be examined when
		/// removing websites to make sure we only remove websites we've created with Whiist
		/// otherwise we will break the internal dashboard if we chuck it away.
		/// </summary>
		/// <param name="de"></param>
		/// <returns>If we created this site</returns>
		public static bool WasEntryCreatedByWhiist(DirectoryEntry de)
		{
			try
			{
				// Only the first DefaultDoc value is read, and a match on "temp.html" in any
				// letter case counts as created here; an entry without DefaultDoc was not.
				string docs = (string)de.Properties["DefaultDoc"][0];
				if(docs.IndexOf("temp.html", StringComparison.OrdinalIgnoreCase) != -1) {
					return true;
				}
			}
			catch
			{
			}
			return false;
		}

		#region Website TypeEnum

		/// <summary>
		/// This enum is used to indicate the type of website we'll use
		/// for file generation and other initial settings storage. The
		/// type has Album for photo site options and links and is set
		/// to None by default so we can easily verify data has been set
		/// </summary>
		public enum WebsiteType
		{
			/// <summary>
			/// Default setting - specifies not information - used to check state is set and Website is done.
			/// </summary>
			None = -1,

			/// <summary>
			/// Generate HTML Website with global CSS etc
			/// </summary>
			Website,

			/// <summary>
			/// Generate Photo Album Website - with Slideshow javascripts and link to this directory
			/// </summary>
			Album,

			/// <summary>
			/// Generate Link to specify VD
			/// </summary>
			Link
		};
		#endregion
	}
}
