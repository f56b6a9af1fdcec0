using System;
using System.Drawing;
using BriteLor.Types.IIs;
using BriteLor.Types.WHS;


namespace BriteLor.PrileniaTab.Shared.Site
{
	/// <summary>
	/// This class instance provides the global data required for all dialogs
	/// to record the required details for the new website.  Since they all point
	/// at the same instance internally all changes are trickled back for processing 
	/// by each section/panel of the dialog.  It is meant to be a relatively simple
	/// construct.
	/// </summary>
	public class WebsiteConfig
    {
        // Public

        #region Type
        /// <summary>
        /// Type of website to create (part of creation data)
        /// </summary>
        public Globals.WebsiteType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// In depth VirtualDir details
        /// </summary>
        public VirtualDir VirtualDir
        {
            get
            {
                return virtualDir;
            }
        }

        /// <summary>
        /// In depth WebsiteLink details (for address book)
        /// </summary>
        public WebsiteLink WebsiteLink
        {
            get
            {
                return websiteLink;
            }
            set
            {
                websiteLink = value;
            }
        }

        /// <summary>
        /// Site Thumbnail image
        /// </summary>
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }

        /// <summary>
        /// Content Flags
        /// </summary>
        public Globals.ContentFlags ContentFlags
        {
            get
            {
                return contentFlags;
            }
            set
            {
                contentFlags = value;
            }
        }
        #endregion

        #region AddLink

        /// <summary>
        /// AddLink - when false the link checkbox is off if true it's on.
        /// </summary>
        public bool AddLink
        {
            get
            {
                return addLink;
            }
            set
            {
                addLink = value;
            }
        }

        #endregion
        
        /// <summary>
        /// Instantiates the default Objects which are referenced for all sections
        /// of the Website creator dialog.
        /// </summary>
        public WebsiteConfig()
        {
            // None marks the type as not yet chosen, so later sections can check whether it was
            // set.
            type = Globals.WebsiteType.None;
            // New sites start with the placeholder page and favicon selected.
            contentFlags = Globals.ContentFlags.DefaultOptions;

            // VirtualDir has no setter, so every dialog section edits this one shared object
            // rather than replacing it.
            virtualDir = new VirtualDir();
            websiteLink = new WebsiteLink();
            virtualDir.Alias = "newsite";
            // Only the alias gets a usable default; the path starts empty.
            virtualDir.Path = "";

            websiteLink.Name = "My New Site";
            websiteLink.Url = "www.sample-site.example";

            // The add-link option starts switched on.
            addLink = true;
        }
        
        // Private
        private Globals.WebsiteType type;
        private Globals.ContentFlags contentFlags;
        private VirtualDir virtualDir;
        private WebsiteLink websiteLink;
        private Image image;
        private bool addLink;
    }
}
