/*
 * Two IIS operations that add or delete one virtual directory under the default site root. Each
 * does its work in DoWork of the shared operation base. Creating sets the physical path, creates
 * the application, and sets the friendly name, default documents and authentication. It then
 * commits the new child and the root.
 */
using BriteLor.Types.IIs;

using System.DirectoryServices;

using WHSUtils;

namespace BriteLor.Operations.IIs
{
    public class CreateVirtualDirectory : DirectoryOp
    {
        VirtualDir mDir;

        public CreateVirtualDirectory(string zServer, VirtualDir zDir) : base(zServer)
        {
            mDir = zDir;
        }

        protected override Result DoWork()
        {
            using (DirectoryEntry newVD = DirectoryRoot.Children.Add(mDir.Alias, "IIsWebVirtualDir"))
            {
                newVD.Properties["Path"][0]= mDir.Path;
                newVD.Invoke("AppCreate", new object[] { mDir.AllowApplications });
                newVD.Properties["AppFriendlyName"][0] = mDir.Alias;

                string defaultDocs = "default.htm,default.html,default.asp,index.htm,index.html, default.aspx, temp.html";
                newVD.Properties["DefaultDoc"][0] = defaultDocs;

                newVD.Properties["AuthAnonymous"][0] = mDir.AnonAccess;

                // Turning anonymous access off switches on NTLM on a home server and basic
                // authentication elsewhere; the other scheme is not touched.
                if (Helpers.IsHomeServer())
                {
                    newVD.Properties["AuthNTLM"][0] = !mDir.AnonAccess;
                }
                else
                {
                    newVD.Properties["AuthBasic"][0] = !mDir.AnonAccess;
                }

                newVD.CommitChanges();
            }

            // The root is committed as well, after the child has been written and released.
            DirectoryRoot.CommitChanges();

            return Result.OK;
        }
    }

    public class RemoveVirtualDirectory : DirectoryOp
    {
        VirtualDir mDir;

        public RemoveVirtualDirectory(string zServer, VirtualDir zDir)
            : base(zServer)
        {
            mDir = zDir;
        }

        protected override Result DoWork()
        {
            // Deletes by class name and alias through the root's Delete method; only the Alias of
            // the VirtualDir is used.
            object[] args = { "IIsWebVirtualDir", mDir.Alias };
            DirectoryRoot.Invoke("Delete", args);
            return Result.OK;
        }
    }
}
