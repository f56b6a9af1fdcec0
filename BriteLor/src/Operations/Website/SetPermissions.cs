/*
 * Changes the Windows access rules on a virtual directory's folder to match one access mode.
 * DoWork reads the folder's current rules, adds or removes the anonymous and ASP rules, and for
 * user access rebuilds each user's grant. It then writes the whole set back at the end.
 */
using System.IO;
using System.Security.AccessControl;
using WHSUtils;
using BriteLor.Types.IIs;
using BriteLor.Operations.IIs;

namespace BriteLor.Operations.Website
{
	internal class SetPermissions : BaseOp
	{
		public enum Access
		{
			AccessInvalid = 0,
			AccessNone,
			AccessAnon,
			AccessUsers
		}

		VirtualDir mVirtualDir = null;
		UserList mUserList = null;
		/// <summary>
		/// The user-list constructor keeps this default, so its list is always used.
		/// </summary>
		Access mAccess = Access.AccessUsers;

		public SetPermissions( VirtualDir vd, UserList userList ) : base()
		{
			mVirtualDir = vd;
			mUserList = userList;
		}

		public SetPermissions( VirtualDir vd, Access accessType ) : base()
		{
			mVirtualDir = vd;
			mAccess = accessType;
		}

		protected override Result DoWork()
		{
			DirectoryInfo di = new DirectoryInfo( mVirtualDir.Path );
			DirectorySecurity dirSecurity = di.GetAccessControl();

			// AccessInvalid matches no branch, so the rules are written back unchanged.
			if( mAccess == Access.AccessAnon )
			{
				dirSecurity.AddAccessRule( Settings.AnonAccessRule );
				dirSecurity.AddAccessRule( Settings.AspAccessRule );
			}
			else if( mAccess == Access.AccessUsers || mAccess == Access.AccessNone )
			{
				dirSecurity.RemoveAccessRule( Settings.AnonAccessRule );
				dirSecurity.RemoveAccessRule( Settings.AspAccessRule );

				if( mAccess == Access.AccessUsers )
				{
					// Every local user's grant is taken away first, so a user left off the list
					// loses the access an earlier call gave.
					foreach( User user in UserList.ReadLocalUsers() )
					{
						dirSecurity.RemoveAccessRule( Settings.GetAccessRuleForUser( user.LogOnName ) );
					}

					foreach( User user in mUserList )
					{
						dirSecurity.AddAccessRule( Settings.GetAccessRuleForUser( user.LogOnName ) );
					}

					// The ASP rule removed above is added back, so user-only folders keep it
					// without the anonymous rule.
					dirSecurity.AddAccessRule( Settings.AspAccessRule );
				}
			}

			// Until this call, every change only edits the in-memory copy.
			di.SetAccessControl( dirSecurity );
			
			return Operations.Result.OK;
		}
	}
}
