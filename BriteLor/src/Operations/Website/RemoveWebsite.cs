/* vim: set noexpandtab tabstop=2 shiftwidth=2 autoindent smartindent: */

using BriteLor.Types.IIs;
using BriteLor.Operations;
using BriteLor.Operations.IIs;
using BriteLor.Operations.WHS;
using System.DirectoryServices;

namespace BriteLor.Operations.Website
{
  class RemoveWebsite : SiteOperation
  {
    /// <summary>
    /// Stage values are also the IDs of the queued sub-operations, so CurrentID maps back to a
    /// stage.
    /// </summary>
    enum Stage
    {
      RemoveVD,
      CheckDirectory,
      RemovePermissions
    }

    /// <summary>
    /// Queues removal of the virtual directory, then a listing of the IIS directories on localhost;
    /// the permission stage is added later only when needed.
    /// </summary>
    public RemoveWebsite(VirtualDir vd) : base(vd)
    {
      AddOperation((int)Stage.RemoveVD, new RemoveVirtualDirectory("localhost", VirtualDir));
      AddOperation((int)Stage.CheckDirectory, new GetDirectoryList("localhost"));
    }

    /// <summary>
    /// Prefixes the base error text with the stage that was running, e.g. "Failed to remove virtual
    /// directory: " followed by the base message.
    /// </summary>
    public override string ErrorString
    {
      get
      {
        string errString = "";
        switch ((Stage)CurrentID)
        {
          case Stage.CheckDirectory:
            errString = "Failed to check IIS directories: ";
            break;
          case Stage.RemoveVD:
            errString = "Failed to remove virtual directory: ";
            break;
          case Stage.RemovePermissions:
            errString = "Failed to remove permissions: ";
            break;
          default: break;
        }
        return errString + base.ErrorString;
      }
    }


    /// <summary>
    /// After a successful directory listing, folder permissions are cleared only if no remaining
    /// virtual directory still uses the same path, so a shared folder keeps its access. The stage
    /// is queued before the base call handles the result.
    /// </summary>
    protected override bool Continue(Result zResult)
    {
      if (CurrentID == (int)Stage.CheckDirectory && zResult == Result.OK)
      {
        GetDirectoryList op = CurrentOp as GetDirectoryList;

        if (!op.PathInUse(VirtualDir.Path))
        {
          AddOperation((int)Stage.RemovePermissions,
            new SetPermissions(VirtualDir,
            SetPermissions.Access.AccessNone));
        }
      }

      return base.Continue(zResult);
    }



  }
}
