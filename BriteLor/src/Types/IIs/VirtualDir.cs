using System;

namespace BriteLor.Types.IIs
{
    /// <summary>
    /// An IIS virtual directory: the alias it is reached by, the folder it serves, whether anyone
    /// may see it and whether it runs applications.
    /// </summary>
    public class VirtualDir : ICloneable
    {
        string mAlias;
        string mPath;
        bool mAnonAccess;
        bool mAllowApplications;

        /// <summary>
        /// A new directory is open to everyone until users are chosen for it.
        /// </summary>
        public VirtualDir()
        {
            mAlias = "";
            mPath = "";
            mAnonAccess = true;
            mAllowApplications = false;
        }

        public string Alias { get { return mAlias; } set { mAlias = value; } }
        public string Path { get { return mPath; } set { mPath = value; } }
        public bool AnonAccess { get { return mAnonAccess; } set { mAnonAccess = value; } }
        public bool AllowApplications { get { return mAllowApplications; } set { mAllowApplications = value; } }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
