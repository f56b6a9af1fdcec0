/*
 * Static helpers for web folder permissions. They build allow rules for ReadAndExecute that
 * folders and the files below them inherit. They pick the web user and groups by IIS version, and
 * they test whether a folder's ACL already grants that access. The IIS version is judged from the
 * OS major version alone. On IIS 6, the anonymous user name is read from the metabase root of the
 * default site.
 */
using System;

using System.Security.AccessControl;
using System.Security.Principal;
using System.DirectoryServices;

using WHSUtils;

namespace BriteLor.Operations.IIs
{
    public class Settings // static class :P
    {
        public static FileSystemAccessRule GetAccessRuleForUser(string user)
        {
            // The account name is qualified with the local computer name, so it resolves as a
            // local account.
            NTAccount iisGroup = new NTAccount(Helpers.COMPUTERNAME, user);
            // Container and object inheritance with no propagation flags, so subfolders and files
            // below the folder receive the right as well.
            FileSystemAccessRule rule = new FileSystemAccessRule(iisGroup,
                FileSystemRights.ReadAndExecute,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None,
                AccessControlType.Allow
            );
            return rule;
        }

        /// <summary>
        /// True where the web server is IIS 6, which is on any OS with a major version of 5 or
        /// lower; later versions have IIS 7 or later.
        /// </summary>
        public static bool IsIIS6
        {
            get { return Environment.OSVersion.Version.Major <= 5; }
        }

        public static string IIS_USER
        {
            get
            {
                if (IsIIS6)
                {
                    // The entry is disposed once the first value of AnonymousUserName has been
                    // read.
                    using (DirectoryEntry entry = IIsDirectory)
                    {
                        PropertyValueCollection propVal = entry.Properties["AnonymousUserName"];
                        return (string) propVal[0];
                    }
                }
                else
                {
                    // From IIS 7 on, a fixed group name is used instead of a metabase value.
                    return "IIS_IUSRS";
                }
            }
        }

        public static DirectoryEntry IIsDirectory
        {
            get
            {
                // Each read creates a new DirectoryEntry; the caller owns it and must dispose it.
                return new DirectoryEntry("IIS://" + Helpers.COMPUTERNAME + "/W3svc/1/Root");
            }
        }

        public static FileSystemAccessRule AnonAccessRule
        {
            get
            {
                if (IsIIS6)
                {
                    return GetAccessRuleForUser(IIS_USER);
                }
                else
                {
                    // model after above for IIS 7
                    NTAccount iisGroup = new NTAccount("BUILTIN", IIS_USER);
                    
                    // On IIS 7 and later the group is qualified with BUILTIN instead of the
                    // computer name.
                    FileSystemAccessRule rule = new FileSystemAccessRule(iisGroup,
                        FileSystemRights.ReadAndExecute,
                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                        PropagationFlags.None,
                        AccessControlType.Allow
                    );
                    return rule;
                }
            }
        }

        public static FileSystemAccessRule AspAccessRule
        {
            get
            {
                if (IsIIS6)
                {
                    // On IIS 6 the worker process group gets the rule, qualified with the computer
                    // name.
                    return GetAccessRuleForUser("IIS_WPG");
                }
                else
                {
                    // model after above for IIS 7
                    NTAccount iisGroup = new NTAccount("BUILTIN", "Users");

                    FileSystemAccessRule rule = new FileSystemAccessRule(iisGroup,
                        FileSystemRights.ReadAndExecute,
                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                        PropagationFlags.None,
                        AccessControlType.Allow
                    );
                    return rule;
                }
            }
        }

        public static bool CheckReadAccess(string userName, DirectorySecurity sec, bool inherited)
        {
            FileSystemAccessRule inRule = GetAccessRuleForUser(userName);
            // Explicit rules are always included; inherited rules only when asked for. Identities
            // come back as NTAccount, so they compare with the rule built above.
            AuthorizationRuleCollection acls = sec.GetAccessRules(true, inherited, typeof(NTAccount));

            // A rule matches when the identity and the allow type are the same and it carries
            // every ReadAndExecute bit. Extra rights pass too; FullControl matches because its
            // bits contain ReadAndExecute.
            foreach (FileSystemAccessRule rule in acls)
                if (rule.IdentityReference == inRule.IdentityReference &&
                    rule.AccessControlType == inRule.AccessControlType &&
                    (rule.FileSystemRights & inRule.FileSystemRights) == inRule.FileSystemRights)
                {
                    return true;
                }

            return false;
        }
    }
}
