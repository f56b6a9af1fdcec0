// Stand-in for the Windows Home Server console, which loads BriteLor's tab. It does the console's
// part and no more: it marks this machine as a home server, as a home server's setup does, makes
// the home and remote pages' websites.xml when they are missing, and shows the tab in a window,
// handing it console services that print each address they are asked to open.

using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.HomeServer.Extensibility;
using Microsoft.Win32;

namespace HomeServerConsole
{
    class Program : IConsoleServices
    {
        public void OpenUrl(string url)
        {
            Console.WriteLine(url);
        }

        [STAThread]
        static void Main()
        {
            Registry.LocalMachine.CreateSubKey(WHSUtils.Helpers.HomeServerKey).Close();

            foreach (string file in new[] { BriteLor.Globals.PublicWebsiteFile, BriteLor.Globals.PrivateWebsiteFile })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                try
                {
                    using (StreamWriter writer = new StreamWriter(new FileStream(file, FileMode.CreateNew)))
                    {
                        writer.Write("<WebSites />");
                    }
                }
                catch (IOException)
                {
                    // There already.
                }
            }

            Application.EnableVisualStyles();
            Form console = new Form();
            console.Text = "Windows Home Server Console";
            console.ClientSize = new System.Drawing.Size(860, 520);
            BriteLor.PrileniaTab.ConsoleTab tab = new BriteLor.PrileniaTab.ConsoleTab(new Program());
            tab.Dock = DockStyle.Fill;
            console.Controls.Add(tab);
            Application.Run(console);
        }
    }
}
