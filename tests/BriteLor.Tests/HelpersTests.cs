/*
 * Checks the path and address helpers against the local machine name, then toggles the home-server
 * registry key to watch IsHomeServer follow it, and reads user accounts from a store written
 * through TestFolder.
 */
using System;
using Microsoft.Win32;
using WHSUtils;
using Xunit;

namespace BriteLor.Tests
{
    public class HelpersTests
    {
        /// <summary>
        /// Two backslashes before the machine name give the UNC prefix that the expected share
        /// paths are built on.
        /// </summary>
        static readonly string Server = "\\\\" + Environment.MachineName;

        [Fact]
        public void PathsAndAddressesTakeTheServersForm()
        {
            Assert.True(Helpers.isPathUNC("\\\\other\\photos"));
            Assert.False(Helpers.isPathUNC("c:\\photos"));
            // A path under d:\shares maps to a share named by its next folder, so
            // d:\shares\Photos\2009 becomes \\MACHINE\Photos\2009.
            Assert.Equal(Server + "\\Photos\\2009", Helpers.LocalPathToServerShare("d:\\shares\\Photos\\2009"));
            // Outside that folder the drive's administrative share is used, so c:\inetpub\site
            // becomes \\MACHINE\c$\inetpub\site.
            Assert.Equal(Server + "\\c$\\inetpub\\site", Helpers.LocalPathToServerShare("c:\\inetpub\\site"));
            Assert.Equal("\\\\other\\photos", Helpers.FormatVirtualDir("\\\\other\\photos"));
            Assert.Equal("http://" + Environment.MachineName, Helpers.HomeServerURL);
        }

        [Fact]
        public void IsHomeServerFollowsTheSetupKey()
        {
            // Remembered so the finally block puts the key back only when it was there before the
            // test.
            bool had = Helpers.IsHomeServer();
            try
            {
                Registry.LocalMachine.CreateSubKey(Helpers.HomeServerKey).Close();
                Assert.True(Helpers.IsHomeServer());
                Registry.LocalMachine.DeleteSubKeyTree(Helpers.HomeServerKey);
                Assert.False(Helpers.IsHomeServer());
            }
            finally
            {
                if (had)
                    Registry.LocalMachine.CreateSubKey(Helpers.HomeServerKey).Close();
            }
        }

        [Fact]
        public void UserListReadsTheMachinesUserAccounts()
        {
            using (TestFolder folder = new TestFolder())
            {
                // Only the two User entries should come out, and the Group entry is skipped; both
                // localhost and the machine's own name are accepted as host.
                folder.Store("<Entry Path='WinNT://localhost/alice' SchemaClassName='User' />"
                    + "<Entry Path='WinNT://localhost/Users' SchemaClassName='Group' />"
                    + "<Entry Path='WinNT://" + Environment.MachineName + "/bob' SchemaClassName='User' />");

                Assert.Equal(new[] { "alice", "bob" }, UserList.ReadLocalUsers().ConvertAll(user => user.LogOnName));
            }
        }
    }
}
