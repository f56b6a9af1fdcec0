using System;
using System.DirectoryServices;

namespace BriteLor.Operations.Website
{
    /// <summary>
    /// Combines all the configuration settings required to create a new website
    /// into one place. The website will have a filesystem server location, a
    /// virtual directory and core website administration functions are 'Logged'
    /// for failure etc.
    /// </summary>
    public class CreateNewSite : SiteOperation
    {
        /// <summary>
        /// Create information is stored in CreateInfo structure
        /// which is passed to what ever constructor is desired,
        /// </summary>
        public class CreateInfo
        {
            /// <summary>
            /// Flags identifying things that need creating
            /// </summary>
            public CreateFlags CreateFlags;

			/// <summary>
			/// Virtual Directory to give new site
			/// </summary>
			public Types.IIs.VirtualDir VirtualDir;

			/// <summary>
			/// Content Flags to decide what to duplicate in new website folder
			/// </summary>
			public Globals.ContentFlags ContentFlags;

			/// <summary>
			/// User list to set permissions on new virtual directory
			/// </summary>
			public WHSUtils.UserList UserList;

			/// <summary>
			/// Constructor defaults CreateFlags to nothing to be explicit.
			/// </summary>
			public CreateInfo()
			{
				// Every flag starts off, so a caller must set CreateFlags or Init adds no
				// operations at all.
				CreateFlags = CreateNewSite.CreateFlags.Nothing;
				ContentFlags = Globals.ContentFlags.Nothing;
				UserList = null;
			}
		}

		#region Required Flags Enum
		/// <summary>
		/// Options of what to create
		/// </summary>
		public enum CreateFlags
        {
            /// <summary>
            /// Nothing to create - shouldn't be much use really
            /// </summary>
            Nothing = 0,

            /// <summary>
            /// Set Permissions
            /// </summary>
            SetPermissions = 1,

            /// <summary>
            /// Create VirtualDirectory
            /// </summary>
            CreateVD = 2,

            /// <summary>
            /// Create the required files also
            /// </summary>
            CreateContent = 4,

            /// <summary>
            /// Create everything
            /// </summary>
            CreateAll = SetPermissions | CreateVD | CreateContent
        }
		#endregion

		#region StageEnum
		/// <summary>
		/// Stage values double as the operation IDs given to AddOperation, and ErrorString casts
		/// CurrentID back to Stage, so renumbering changes both the run keys and which failure
		/// prefix is shown.
		/// </summary>
		private enum Stage
        {
            Init = 0,
            Permissions = 1,
            CreateVD = 2,
            CreateContent = 3,
            Complete = 4
        }
        #endregion

        /// <summary>
        /// Returns ErrorString appended with message about where it failed.
        /// </summary>
        public override string ErrorString
        {
            get
            {
                string prefix = "";
                // Init and Complete have no case, so they return the base message with an empty
                // prefix.
                switch ((Stage)CurrentID)
                {
                    case Stage.Permissions:
                        prefix = "Failed to set required permissions: ";
                        break;

                    case Stage.CreateVD:
                        prefix = "Failed to create virtual directory: ";
                        break;

                    case Stage.CreateContent:
                        prefix = "Failed to create default content: ";
                        break;
                }

                // Example: a failure in the virtual directory stage gives "Failed to create
                // virtual directory: " followed by the base text.
                return prefix + base.ErrorString;
            }
        }

		/// <summary>
		/// Minimal constructor which only allows vd creation
		/// </summary>
		/// <param name="vd"></param>
        public CreateNewSite(Types.IIs.VirtualDir vd) : base(vd)
        {
			// This path always asks for all three stages, with no content flags and no user list.
			CreateInfo info = new CreateInfo();
			info.VirtualDir = vd;
			info.CreateFlags = CreateFlags.CreateAll;
			info.ContentFlags = Globals.ContentFlags.Nothing;
			Init(info);
        }

        /// <summary>
        /// Constructor sets up internal for later
        /// </summary>
        /// <param name="zInfo"></param>
		public CreateNewSite(CreateInfo zInfo)
			: base(zInfo.VirtualDir)
		{
			Init(zInfo);
		}

		/// <summary>
		/// Inits the internal structure of all the different stages which are required
		/// to build a new web ready directory.
		/// </summary>
		/// <param name="zInfo"></param>
		protected void Init(CreateInfo zInfo)
		{
			//---- Permissions ----//
			if ((zInfo.CreateFlags & CreateFlags.SetPermissions) != 0)
			{
				//---- If anonymous access then set anonymous permissions, otherwise per user ----//
				if (VirtualDir.AnonAccess)
				{
					// Anonymous sites get a single anonymous access rule and UserList is not used;
					// otherwise UserList is passed as given, which is null if the CreateInfo
					// default was kept.
					AddOperation((int)Stage.Permissions, new SetPermissions(VirtualDir, SetPermissions.Access.AccessAnon));
				}
				else
				{
					AddOperation((int)Stage.Permissions, new SetPermissions(VirtualDir, zInfo.UserList));
				}
			}

			//---- Create Directory ----//
			if ((zInfo.CreateFlags & CreateFlags.CreateVD) != 0)
			{
				// Stages are added in permissions, directory, content order, and the virtual
				// directory is always created on "localhost".
				AddOperation((int)Stage.CreateVD, new Operations.IIs.CreateVirtualDirectory("localhost", VirtualDir));
			}

			//---- Create Default Content ----//
			if ((zInfo.CreateFlags & CreateFlags.CreateContent) != 0)
			{
				// This operation is added whenever CreateContent is set, even if ContentFlags is
				// Nothing.
				AddOperation((int)Stage.CreateContent, new CreateDefaultContent(VirtualDir, zInfo.ContentFlags));
			}
		}
    }
}
