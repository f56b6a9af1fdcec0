using System;
using Microsoft.Win32;

namespace WHSUtils
{
    /// <summary>
    /// Facts about this server, and the forms its folders and addresses are shown in.
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// The key under HKEY_LOCAL_MACHINE that a home server's setup writes.
        /// </summary>
        public const string HomeServerKey = "SOFTWARE\\Microsoft\\Windows Home Server";

        public static string COMPUTERNAME
        {
            get { return Environment.MachineName; }
        }

        /// <summary>
        /// "http://" and this machine's name, with no slash at the end.
        /// </summary>
        public static string HomeServerURL
        {
            get { return "http://" + COMPUTERNAME; }
        }

        public static bool IsHomeServer()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(HomeServerKey))
            {
                return key != null;
            }
        }

        public static bool isPathUNC(string path)
        {
            return path.StartsWith("\\\\");
        }

        /// <summary>
        /// A folder in a drive's shares folder is on the share of that name
        /// (d:\shares\Photos\2009 is \\SERVER\Photos\2009); any other local folder is on its
        /// drive's administrative share (c:\inetpub\site is \\SERVER\c$\inetpub\site).
        /// </summary>
        public static string LocalPathToServerShare(string path)
        {
            string share = path.Replace('/', '\\');
            int shares = share.IndexOf("\\shares\\", StringComparison.OrdinalIgnoreCase);
            if (shares != -1)
            {
                share = share.Substring(shares + "\\shares\\".Length);
            }
            else if (share.Length > 1 && share[1] == ':')
            {
                share = share.Substring(0, 1) + "$" + share.Substring(2);
            }
            return "\\\\" + COMPUTERNAME + "\\" + share.TrimStart('\\');
        }

        /// <summary>
        /// A site's folder is shown as the path it is reached by from the network.
        /// </summary>
        public static string FormatVirtualDir(string path)
        {
            return isPathUNC(path) ? path : LocalPathToServerShare(path);
        }
    }
}
