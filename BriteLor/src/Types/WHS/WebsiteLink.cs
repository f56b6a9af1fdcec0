/*
 * Holds one website link: its name, URL, icon path, absolute flag, location and a lazily loaded
 * icon. It maps these to and from the attributes of a WebSite XML element. Two flags track the
 * icon: Loaded means the image is in memory, and Dirty means it was assigned and must be saved.
 * SerializeOut saves a dirty icon into an icons folder beside the location's links file and
 * rewrites the image path before writing the attributes. Reading Image loads the icon once, from a
 * URL, a file or a built-in default. Location is never read from or written to the XML; it only
 * chooses files and folders.
 */
using System;
using System.Xml;
using System.Drawing;
using System.IO;

using BriteLor.Operations.Misc;

namespace BriteLor.Types.WHS
{
    public class WebsiteLink : ICloneable
    {
        /// <summary>
        /// Flags combine: the Image setter leaves Loaded | Dirty, which is 3.
        /// </summary>
        public enum ImageState
        {
            None = 0x00,
            Loaded = 0x01,
            Dirty = 0x02
        }

        string mName;
        string mUrl;
        string mImagePath;
        bool mAbsolute;

        LinkLocation mLocation;

        ImageState mImageState;
        Image mImage;

        public WebsiteLink()
        {
            // A new link is public and absolute, and has no icon path yet.
            mLocation = LinkLocation.Public;
            mImageState = ImageState.None;

            mAbsolute = true;
            mName = "New Link";
            mUrl = "http://";
            mImagePath = "";
        }

        public ImageState ImageStatus { get { return mImageState; } }
        public Image Image
        {
            get
            {
                // The first read loads the icon. Later reads return the cached image until
                // SerializeIn resets the state.
                LoadIcon();
                return mImage;
            }
            set
            {
                mImage = value;
                // Any assignment, even of the same image, is marked for saving on the next
                // SerializeOut.
                mImageState = ImageState.Loaded | ImageState.Dirty;
            }
        }

        public string Name { get { return mName; } set { mName = value; } }
        public string Url { get { return mUrl; } set { mUrl = value; } }
        public string ImagePath { get { return mImagePath; } }
        public bool Absolute { get { return mAbsolute; } set { mAbsolute = value; } }
        public LinkLocation Location { get { return mLocation; } set { mLocation = value; } }

        /// <summary>
        /// MemberwiseClone copies field references, so a clone shares the Image object with the
        /// original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public bool Equals(XmlNode node)
        {
            try
            {
                // A missing attribute throws and is caught, so the node simply doesn't match.
                // String compares are exact and case-sensitive, and Location is not compared.
                if (   mName == node.Attributes["name"].Value
                    && mUrl == node.Attributes["uri"].Value
                    && mImagePath == node.Attributes["imageUrl"].Value
                    && mAbsolute == Convert.ToBoolean(node.Attributes["absolute"].Value))
                {
                    return true;
                }
            }
            catch { }
            return false;
        }

        public bool SerializeIn(XmlNode node)
        {
            try
            {
                mName = node.Attributes["name"].Value;
                mUrl = node.Attributes["uri"].Value;
                mImagePath = node.Attributes["imageUrl"].Value;
                mAbsolute = Convert.ToBoolean(node.Attributes["absolute"].Value);

                // Resetting the state makes the next Image read load the icon from the new path.
                mImageState = ImageState.None;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false when writing fails, for example when an attribute is missing or the icon
        /// can't be saved.
        /// </summary>
        public bool SerializeOut(XmlNode node)
        {
            try
            {
                // The icon is saved first, so imageUrl receives the new path. If the save throws,
                // Dirty stays set and false is returned.
                if ((mImageState & ImageState.Dirty) != 0)
                {
                    SaveIcon();
                    mImageState = ImageState.Loaded;
                }

                node.Attributes["name"].Value = mName;
                node.Attributes["uri"].Value = mUrl;
                node.Attributes["imageUrl"].Value = mImagePath;
                // Written in lowercase, e.g. "true", which Convert.ToBoolean reads back.
                node.Attributes["absolute"].Value = Convert.ToString(mAbsolute).ToLower();
            }
            catch
            {
                return false;
            }
            return true;
        }

        protected bool SaveIcon()
        {
            string folder;
            string httpfolder;

            if (mLocation == LinkLocation.Public)
            {
                folder = Path.GetDirectoryName(Globals.PublicWebsiteFile);
                httpfolder = "home";
            }
            else
            {
                folder = Path.GetDirectoryName(Globals.PrivateWebsiteFile);
                httpfolder = "remote";
            }

            folder += "\\icons\\";

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            // The file is named after the link; a link named Mail in the public location is saved
            // as icons\Mail.ico beside the public links file.
            folder += Name + ".ico";

            // A clone of the image is saved and disposed straight away, leaving mImage itself
            // untouched.
            using (Image clone = (Image)mImage.Clone())
            {
                clone.Save(folder);
            }

            // Absolute links store a path relative to the links file folder. Others store a web
            // path under home or remote, e.g. /home/icons/Mail.ico.
            if (mAbsolute)
            {
                mImagePath = "icons\\" + Name + ".ico";
            }
            else
            {
                mImagePath = "/" + httpfolder + "/icons/" + Name + ".ico";
            }

            return true;
        }

        protected void LoadIcon()
        {
            // Returns at once once Loaded is set, so each load happens only once per state reset.
            if ((mImageState & ImageState.Loaded) != 0)
                return;

            mImage = null;

            if (mImagePath.StartsWith("http://"))
            {
                DownloadIcon op = new DownloadIcon(mImagePath);
                if (op.Execute() == Operations.Result.OK)
                {
                    mImage = op.Image;
                }
            }
            else
            {
                try
                {
                    string abs_path;

                    // Absolute links resolve their icon path against the folder of the links file
                    // for their location.
                    if (Absolute)
                    {
                        if (mLocation == LinkLocation.Public)
                        {
                            string folder = Path.GetDirectoryName(Globals.PublicWebsiteFile);
                            abs_path = folder + "\\" + mImagePath;
                        }
                        else
                        {
                            string folder = Path.GetDirectoryName(Globals.PrivateWebsiteFile);
                            abs_path = folder + "\\" + mImagePath;
                        }
                    }
                    else
                    {
                        // Non-absolute links join INetFolder and the web path by plain
                        // concatenation, with no separator added.
                        abs_path = Globals.INetFolder + mImagePath;
                    }

                    // warning: this Image.FromFile() will permanently lock the file until the GDI+ object is free'd.
                    // By copying the bits instead using a Bitmap(Image) constructor, we avoid locking the new file.
                    Image origImage = Image.FromFile(abs_path);
                    // The pixels are copied into a new Bitmap so the source can be disposed at
                    // once.
                    mImage = new Bitmap(origImage);
                    origImage.Dispose();
                }
                catch
                {

                }
            }

            // When nothing loaded, the built-in favicon is used, so Image never returns null from
            // here.
            if (mImage == null)
            {
                mImage = Properties.Resources.default_favicon.ToBitmap();
            }
            // Set even after a fallback, so a failed load isn't retried until SerializeIn resets
            // the state.
            mImageState = ImageState.Loaded;
        }
    }
}
