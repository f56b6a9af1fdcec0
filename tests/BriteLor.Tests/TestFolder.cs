using System;
using System.IO;

namespace BriteLor.Tests
{
    /// <summary>
    /// A folder of the test's own, made the working folder, with its own directory store and
    /// empty websites.xml files (c:\inetpub\... lands under the working folder on this host).
    /// </summary>
    class TestFolder : IDisposable
    {
        string mOldFolder = Environment.CurrentDirectory;
        public string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public TestFolder()
        {
            foreach (string page in new[] { "home", "remote" })
            {
                Directory.CreateDirectory(System.IO.Path.Combine(Path, "c:/inetpub", page));
                File.WriteAllText(System.IO.Path.Combine(Path, "c:/inetpub", page, "websites.xml"), "<WebSites />");
            }
            Environment.CurrentDirectory = Path;
            Environment.SetEnvironmentVariable("DIRECTORY_STORE", System.IO.Path.Combine(Path, "store.xml"));
        }

        public void Store(string zEntries)
        {
            File.WriteAllText(System.IO.Path.Combine(Path, "store.xml"), "<Directory>" + zEntries + "</Directory>");
        }

        public void Write(string zFile, string zText)
        {
            File.WriteAllText(System.IO.Path.Combine(Path, zFile), zText);
        }

        public string Read(string zFile)
        {
            return File.ReadAllText(System.IO.Path.Combine(Path, zFile));
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = mOldFolder;
            Environment.SetEnvironmentVariable("DIRECTORY_STORE", null);
            // Image.Save takes a name with '\' literally here, which Directory.Delete can't remove.
            System.Diagnostics.Process.Start("rm", "-rf " + Path).WaitForExit();
        }
    }
}
