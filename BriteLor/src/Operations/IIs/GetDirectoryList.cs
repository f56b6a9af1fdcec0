/*
 * Reads the virtual directories under the default site root into a list, keeping only the entries
 * Globals reports as created by this program. It then answers whether a path or alias is already
 * taken. Execute must run first; before it the list is empty, so both checks return false. DoWork
 * clears the list at its start, so running it again replaces the earlier results.
 */
using System;
using System.Collections.Generic;

using System.DirectoryServices;
using BriteLor.Types.IIs;

namespace BriteLor.Operations.IIs
{
    public class GetDirectoryList : DirectoryOp
    {
        List<VirtualDir> mVirtualDirs;

        public List<VirtualDir> VirtualDirs
        {
            get { return mVirtualDirs; }
        }

        public GetDirectoryList(string zServer) : base(zServer)
        {
            mVirtualDirs = new List<VirtualDir>();
        }

        public bool PathInUse(string zPath)
        {
            foreach (VirtualDir dir in mVirtualDirs)
            {
                // Compared ordinally and ignoring case, so "C:\Web" and "c:\web" count as the same
                // path.
                if (0 == string.Compare(zPath, dir.Path, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        public bool AliasInUse(string zAlias)
        {
            foreach (VirtualDir dir in mVirtualDirs)
            {
                if (0 == string.Compare(zAlias, dir.Alias, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        protected override Result DoWork()
        {
            mVirtualDirs.Clear();

            DirectoryEntries entries = DirectoryRoot.Children;

            foreach (DirectoryEntry entry in entries)
            {
                // This overload of string.Compare is case-sensitive. Children of any other schema
                // class are skipped.
                if (0 == string.Compare(entry.SchemaClassName, "IIsWebVirtualDir"))
                {
                    VirtualDir dir = new VirtualDir();
                    dir.Alias = entry.Name;
                    dir.Path = (string)entry.Properties["Path"][0];
                    dir.AnonAccess = (bool)entry.Properties["AuthAnonymous"][0];
                    
                    if (Globals.WasEntryCreatedByWhiist(entry))
                    {
                        mVirtualDirs.Add(dir);
                    }
                }
                // Each child is disposed whether or not it was kept; the VirtualDir holds only
                // plain values copied out of it.
                entry.Dispose();
            }

            return Result.OK;
        }
    }
}
