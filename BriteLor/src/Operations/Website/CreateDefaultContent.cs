/* vim: set noexpandtab tabstop=2 shiftwidth=2 autoindent smartindent: */

using System;
using BriteLor.PrileniaTab.Shared.Site;
using BriteLor.Types.IIs;
using System.IO;
using WHSUtils;
using System.Drawing;

namespace BriteLor.Operations.Website
{
  /// <summary>
  /// Writes starter files into the virtual directory's physical path, choosing which groups to
  /// write from the content flags given at construction.
  /// </summary>
  public class CreateDefaultContent : SiteOperation
  {
    /// <summary>
    /// Bitmask of Globals.ContentFlags; each set bit selects one creator method in DoWork.
    /// </summary>
    Globals.ContentFlags mContentFlags;

    public CreateDefaultContent(VirtualDir vd, Globals.ContentFlags zContent)
      : base(vd)
    {
      mContentFlags = zContent;
    }

    /// <summary>
    /// Because append is false, any existing file at destPath is replaced by the whole string.
    /// </summary>
    private void WriteStringFile(string destPath, string src)
    {
      StreamWriter sw = new StreamWriter(destPath, false);
      sw.Write(src);
      sw.Close();
    }

    /// <summary>
    /// FileMode.Create truncates an existing file, so the written bytes replace its earlier
    /// content.
    /// </summary>
    private void WriteBinaryFile(string destPath, byte[] src)
    {
      FileStream fs = new FileStream(destPath, FileMode.Create);
      fs.Write(src, 0, src.Length);
      fs.Close();
    }

    /// <summary>
    /// Unlike the placeholder and icon, these files are written without checking for existing
    /// copies, so running again replaces them.
    /// </summary>
    private void CreateAlbum()
    {
      string srcPath = VirtualDir.Path;

      WriteStringFile(srcPath + "\\Drop Photos In Here.txt", Properties.Resources.Drop_Photos_In_Here);
      WriteStringFile(srcPath + "\\album.css", Properties.Resources.AlbumStyle);
      WriteStringFile(srcPath + "\\album.ashx", Properties.Resources.AlbumHandler);
      WriteStringFile(srcPath + "\\default.aspx", Properties.Resources.DefaultAlbum);
      WriteBinaryFile(srcPath + "\\templated.aspx", Properties.Resources.Templated);

      // The bin folder has to exist before the DLL is written into it, or that write would fail.
      if(!Directory.Exists(srcPath + "\\bin"))
      {
        Directory.CreateDirectory(srcPath + "\\bin");
      }

      WriteBinaryFile(srcPath + "\\bin\\MetaDataExtractor.dll", Properties.Resources.MetaDataExtractor);

      if (!Directory.Exists(srcPath + "\\Sample Photos"))
      {
        Directory.CreateDirectory(srcPath + "\\Sample Photos");
      }
      
      // The three sample images go into the Sample Photos folder made just above.
      Properties.Resources.fentedex1.Save(srcPath + "\\Sample Photos\\fentedex1.jpg");
      Properties.Resources.fentedex2.Save(srcPath + "\\Sample Photos\\fentedex2.jpg");
      Properties.Resources.fentedex3.Save(srcPath + "\\Sample Photos\\fentedex3.jpg");
    }

    private void CreatePlaceholder()
    {
      string filePath = VirtualDir.Path + "\\temp.html";
      // Skipped when temp.html already exists, so edits a user made to it are kept.
      if(!File.Exists(filePath))
      {
        string tempfile = Properties.Resources.DefaultSite;

        // For example, alias "photos" gives a link whose href and text are the home server URL
        // followed by "/photos".
        string VDurl = WHSUtils.Helpers.HomeServerURL + "/" + VirtualDir.Alias;
        string VDlink = "<a href=\"" + VDurl + "\">" + VDurl + "</a>";
        string VDpath = WHSUtils.Helpers.FormatVirtualDir(VirtualDir.Path);

        // The template's tokens are swapped for the clickable link and the formatted folder path
        // before the file is written.
        tempfile = tempfile.Replace("[WEBSITEURL]", VDlink);
        tempfile = tempfile.Replace("[WEBSITEPATH]", VDpath);

        WriteStringFile(filePath, tempfile);
      }
    }

    private void CreateIcon()
    {
      string filePath = VirtualDir.Path + "\\favicon.ico";
      if(!File.Exists(filePath))
      {
        Image img = Properties.Resources.default_favicon.ToBitmap();
        img.Save(filePath);
      }
    }

    /// <summary>
    /// Always overwrites robots.txt; the two lines ask every crawler to skip the whole site.
    /// </summary>
    private void CreateRobotsFile()
    {
      string filePath = VirtualDir.Path + "\\robots.txt";
      using (StreamWriter sw = new StreamWriter(filePath, false))
      {
        sw.WriteLine("User-agent: *");
        sw.WriteLine("Disallow: /");
      }
    }

    /// <summary>
    /// Flags are tested one by one in a fixed order; with no bits set nothing is written and OK is
    /// still returned. File errors are not caught here.
    /// </summary>
    protected override Result DoWork()
    {
      if ((mContentFlags & Globals.ContentFlags.PlaceHolder) != 0)
        CreatePlaceholder();

      if ((mContentFlags & Globals.ContentFlags.PhotoAlbum) != 0)
      {
        CreateAlbum();
      }

      if ((mContentFlags & Globals.ContentFlags.Favicon) != 0)
      {
        CreateIcon();
      }

      if ((mContentFlags & Globals.ContentFlags.RobotsFile) != 0)
      {
        CreateRobotsFile();
      }

      return Result.OK;
    }
  }
}
