using System;

using BriteLor.Types.IIs;
using BriteLor.Operations.IIs;

using WHSUtils;

namespace BriteLor.Operations.Website
{
    /// <summary>
    /// Turns an edit into queued steps, running only those the changes require.
    /// </summary>
    class EditWebsite : SiteOperation
    {
        public class EditInfo
        {
            public VirtualDir OldVD;
            public VirtualDir NewVD;
            public bool SecurityChange;
            public UserList UserList;
        }

        EditInfo mEditInfo;

        public EditWebsite(EditInfo editInfo) : base(editInfo.NewVD)
        {
            mEditInfo = editInfo;
        }

        protected override Result DoWork()
        {
            // first, check some things
            CreateNewSite.CreateFlags flags = CreateNewSite.CreateFlags.Nothing;

            // Alias and path compare ignoring case, so a case-only rename recreates nothing.
            bool aliasChanged = string.Compare(mEditInfo.OldVD.Alias, VirtualDir.Alias, StringComparison.OrdinalIgnoreCase) != 0;
            bool pathChanged = string.Compare(mEditInfo.OldVD.Path, VirtualDir.Path, StringComparison.OrdinalIgnoreCase) != 0;
            bool anonChanged = VirtualDir.AnonAccess != mEditInfo.OldVD.AnonAccess;

            // recreating the virtual dir loses all the properties (including the logging ones, apparently!)
            if (aliasChanged || pathChanged || anonChanged)
            {
                // IIS settings cannot be changed in place here, so the directory is removed and
                // recreated; this loses any other properties it had.
                AddOperation(0, new RemoveVirtualDirectory("localhost", mEditInfo.OldVD));
                flags |= CreateNewSite.CreateFlags.CreateVD;
            }            
                
            // revoke permissions from old folder if changing references.
            if (pathChanged)
            {
                // Access is taken away from the old folder before the new one is set up.
                AddOperation(0, new SetPermissions(mEditInfo.OldVD, SetPermissions.Access.AccessNone));
                
                // the path has changed, so the new folder must be given its access.
                flags |= CreateNewSite.CreateFlags.SetPermissions;
            }

            // Write the user list
            if (mEditInfo.SecurityChange)
            {
                flags |= CreateNewSite.CreateFlags.SetPermissions;
            }
            // finally, add the final task that actually does the creating and adding to config.
            if (flags != CreateNewSite.CreateFlags.Nothing)
            {
                CreateNewSite.CreateInfo info = new CreateNewSite.CreateInfo();
                info.CreateFlags = flags;
                info.ContentFlags = Globals.ContentFlags.Nothing;
                info.VirtualDir = VirtualDir;
                info.UserList = mEditInfo.UserList;
                AddOperation(0, new CreateNewSite(info));
            }

            return base.DoWork();
        }
    }
}
