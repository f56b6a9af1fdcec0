/*
 * Base classes for IIS operations. The first keeps the target server name. The second also opens
 * the root of web site 1 on that server as a DirectoryEntry, which subclasses read or change.
 */
using System.DirectoryServices;

namespace BriteLor.Operations.IIs
{
    public abstract class BaseOp : BriteLor.Operations.BaseOp
    {
        protected string mServerName;
        public string ServerName
        {
            get { return mServerName; }
        }

        public BaseOp(string zServerName)
        {
            mServerName = zServerName;
        }
    }

    public abstract class DirectoryOp : BaseOp
    {
        DirectoryEntry mDirectoryRoot;

        public DirectoryEntry DirectoryRoot
        {
            get { return mDirectoryRoot; }
        }

        public DirectoryOp(string zServer) : base(zServer)
        {
            mDirectoryRoot = new DirectoryEntry("IIS://" + ServerName + "/W3svc/1/Root");
        }
    }
}
