<%@ WebHandler Language="C#" Class="PhotoAlbum.AlbumHandler" %>
using System;
using System.IO;
using System.Text;
using System.Web;

namespace PhotoAlbum
{
  /// <summary>
  /// Lists the album's photos, in its folder and the folders under it: one address a line,
  /// relative to the album.
  /// </summary>
  public class AlbumHandler : IHttpHandler
  {
    private string mAlbumPath;

    public AlbumHandler()
    {
      mAlbumPath = AppDomain.CurrentDomain.BaseDirectory;
    }

    public void ProcessRequest(HttpContext context)
    {
      DirectoryInfo album = new DirectoryInfo(mAlbumPath);
      StringBuilder photos = new StringBuilder();
      foreach (FileInfo file in album.GetFiles("*", SearchOption.AllDirectories))
      {
        string type = file.Extension.ToLowerInvariant();
        if (type == ".jpg" || type == ".jpeg" || type == ".png" || type == ".gif")
        {
          photos.AppendLine(file.FullName.Substring(album.FullName.Length).TrimStart('\\', '/').Replace('\\', '/'));
        }
      }
      context.Response.ContentType = "text/plain";
      context.Response.Write(photos.ToString());
    }

    public bool IsReusable
    {
      get { return true; }
    }
  }
}
