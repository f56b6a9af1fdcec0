using System.Collections.Generic;
using System.DirectoryServices;

namespace WHSUtils
{
    /// <summary>
    /// A user account of this machine.
    /// </summary>
    public class User
    {
        private string mLogOnName;

        public User(string zLogOnName)
        {
            mLogOnName = zLogOnName;
        }

        public string LogOnName
        {
            get { return mLogOnName; }
        }
    }

    /// <summary>
    /// A list of user accounts.
    /// </summary>
    public class UserList : List<User>
    {
        /// <summary>
        /// Every user account of this machine, from its account directory.
        /// </summary>
        public static UserList ReadLocalUsers()
        {
            UserList users = new UserList();
            DirectoryEntry machine = new DirectoryEntry("WinNT://" + Helpers.COMPUTERNAME);
            foreach (DirectoryEntry child in machine.Children)
            {
                if (child.SchemaClassName == "User")
                {
                    users.Add(new User(child.Name));
                }
            }
            return users;
        }
    }
}
