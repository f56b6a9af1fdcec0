// Stand-in for the members of System.DirectoryServices that BriteLor and WHSUtils call, for IIS's
// metabase ("IIS://server/W3svc/1/Root") and the Windows account directory ("WinNT://server"),
// which Mono's System.DirectoryServices can't reach. Entries are kept in one XML file, named by the
// environment variable DIRECTORY_STORE (default directory-store.xml in the working folder), and it
// is read afresh on each look-up, so what one process commits another reads:
//
//   <Directory>
//     <Entry Path="WinNT://localhost/alice" SchemaClassName="User" />
//     <Entry Path="IIS://localhost/W3svc/1/Root/photos" SchemaClassName="IIsWebVirtualDir">
//       <Property Name="Path" Type="System.String">c:\photos</Property>
//     </Entry>
//   </Directory>
//
// "localhost" and this machine's name are the same server.

using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace System.DirectoryServices
{
    /// <summary>
    /// One entry of the store, read when first asked about and written by CommitChanges. It holds
    /// no handle, so Dispose has nothing of its own to release.
    /// </summary>
    public class DirectoryEntry : ComponentModel.Component
    {
        private string mPath;
        private string mSchemaClassName;
        private PropertyCollection mProperties;

        public DirectoryEntry(string path)
        {
            mPath = path;
        }

        internal DirectoryEntry(string zPath, string zSchemaClassName)
        {
            mPath = zPath;
            mSchemaClassName = zSchemaClassName;
            mProperties = new PropertyCollection();
        }

        public string Path { get { return mPath; } }

        public string Name { get { return mPath.Substring(mPath.LastIndexOf('/') + 1); } }

        public string SchemaClassName
        {
            get { Load(); return mSchemaClassName; }
        }

        public PropertyCollection Properties
        {
            get { Load(); return mProperties; }
        }

        public DirectoryEntries Children
        {
            get { return new DirectoryEntries(this); }
        }

        /// <summary>
        /// AppCreate(bool inProcess) makes the entry an application (kept with its other changes);
        /// Delete(schemaClassName, name) removes a child and all under it at once.
        /// </summary>
        public object Invoke(string methodName, params object[] args)
        {
            if (methodName == "AppCreate")
            {
                Properties["AppRoot"][0] = mPath;
                Properties["AppInProcess"][0] = (bool)args[0];
            }
            else if (methodName == "Delete")
            {
                Store.Delete(mPath + "/" + (string)args[1], (string)args[0]);
            }
            else
            {
                throw new NotSupportedException(methodName);
            }
            return null;
        }

        /// <summary>
        /// Writes the entry and its values; an entry never read or changed is left as it is.
        /// </summary>
        public void CommitChanges()
        {
            if (mProperties != null)
            {
                Store.Write(mPath, mSchemaClassName, mProperties);
            }
        }

        private void Load()
        {
            if (mProperties == null)
            {
                mProperties = new PropertyCollection();
                XmlElement stored = Store.Find(Store.Load(), mPath);
                if (stored != null)
                {
                    mSchemaClassName = stored.GetAttribute("SchemaClassName");
                    Store.Read(stored, mProperties);
                }
            }
        }
    }

    /// <summary>
    /// The entries directly under one entry.
    /// </summary>
    public class DirectoryEntries : IEnumerable
    {
        private DirectoryEntry mParent;

        internal DirectoryEntries(DirectoryEntry zParent)
        {
            mParent = zParent;
        }

        /// <summary>
        /// The new entry is stored by its CommitChanges.
        /// </summary>
        public DirectoryEntry Add(string name, string schemaClassName)
        {
            return new DirectoryEntry(mParent.Path + "/" + name, schemaClassName);
        }

        public IEnumerator GetEnumerator()
        {
            List<DirectoryEntry> children = new List<DirectoryEntry>();
            string parent = Store.Key(mParent.Path);
            foreach (XmlElement stored in Store.Entries(Store.Load()))
            {
                string key = Store.Key(stored.GetAttribute("Path"));
                if (key.LastIndexOf('/') == parent.Length && key.StartsWith(parent + "/"))
                {
                    children.Add(new DirectoryEntry(stored.GetAttribute("Path")));
                }
            }
            return children.GetEnumerator();
        }
    }

    /// <summary>
    /// An entry's values by property name; a name not yet set gives an empty collection.
    /// </summary>
    public class PropertyCollection
    {
        private Dictionary<string, PropertyValueCollection> mValues =
            new Dictionary<string, PropertyValueCollection>(StringComparer.OrdinalIgnoreCase);

        public PropertyValueCollection this[string propertyName]
        {
            get
            {
                PropertyValueCollection values;
                if (!mValues.TryGetValue(propertyName, out values))
                {
                    values = new PropertyValueCollection(propertyName);
                    mValues[propertyName] = values;
                }
                return values;
            }
        }

        internal IEnumerable<PropertyValueCollection> All { get { return mValues.Values; } }
    }

    /// <summary>
    /// The values of one property. Setting the index just past the last adds a value.
    /// </summary>
    public class PropertyValueCollection
    {
        private List<object> mValues = new List<object>();

        internal PropertyValueCollection(string zName)
        {
            PropertyName = zName;
        }

        public string PropertyName { get; private set; }

        public object this[int index]
        {
            get { return mValues[index]; }
            set
            {
                if (index == mValues.Count)
                    mValues.Add(value);
                else
                    mValues[index] = value;
            }
        }

        internal List<object> Values { get { return mValues; } }
    }

    /// <summary>
    /// The XML file behind the entries.
    /// </summary>
    internal static class Store
    {
        static string FileName
        {
            get { return Environment.GetEnvironmentVariable("DIRECTORY_STORE") ?? "directory-store.xml"; }
        }

        /// <summary>
        /// The path as compared: localhost named as this machine, no slash at the end, in
        /// capitals.
        /// </summary>
        public static string Key(string zPath)
        {
            string key = Regex.Replace(zPath, "^([A-Za-z]+://)localhost(?=/|$)", "$1" + Environment.MachineName,
                RegexOptions.IgnoreCase);
            return key.TrimEnd('/').ToUpperInvariant();
        }

        public static XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(FileName))
                doc.Load(FileName);
            else
                doc.AppendChild(doc.CreateElement("Directory"));
            return doc;
        }

        public static XmlElement Find(XmlDocument zDoc, string zPath)
        {
            foreach (XmlElement stored in Entries(zDoc))
            {
                if (Key(stored.GetAttribute("Path")) == Key(zPath))
                    return stored;
            }
            return null;
        }

        public static void Read(XmlElement zStored, PropertyCollection zProperties)
        {
            foreach (XmlElement property in zStored.SelectNodes("Property"))
            {
                Type type = Type.GetType(property.GetAttribute("Type"));
                zProperties[property.GetAttribute("Name")].Values.Add(
                    Convert.ChangeType(property.InnerText, type, CultureInfo.InvariantCulture));
            }
        }

        public static void Write(string zPath, string zSchemaClassName, PropertyCollection zProperties)
        {
            XmlDocument doc = Load();
            XmlElement stored = Find(doc, zPath);
            if (stored == null)
            {
                stored = doc.CreateElement("Entry");
                doc.DocumentElement.AppendChild(stored);
            }
            stored.RemoveAll();
            stored.SetAttribute("Path", zPath);
            stored.SetAttribute("SchemaClassName", zSchemaClassName ?? "");
            foreach (PropertyValueCollection values in zProperties.All)
            {
                foreach (object value in values.Values)
                {
                    XmlElement property = doc.CreateElement("Property");
                    property.SetAttribute("Name", values.PropertyName);
                    property.SetAttribute("Type", value.GetType().FullName);
                    property.InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
                    stored.AppendChild(property);
                }
            }
            doc.Save(FileName);
        }

        /// <summary>
        /// Removes the entry of that class and every entry under it; there must be one.
        /// </summary>
        public static void Delete(string zPath, string zSchemaClassName)
        {
            XmlDocument doc = Load();
            XmlElement stored = Find(doc, zPath);
            if (stored == null || stored.GetAttribute("SchemaClassName") != zSchemaClassName)
                throw new InvalidOperationException("No " + zSchemaClassName + " at " + zPath);

            string key = Key(zPath);
            foreach (XmlElement entry in Entries(doc))
            {
                string entryKey = Key(entry.GetAttribute("Path"));
                if (entryKey == key || entryKey.StartsWith(key + "/"))
                    doc.DocumentElement.RemoveChild(entry);
            }
            doc.Save(FileName);
        }

        public static List<XmlElement> Entries(XmlDocument zDoc)
        {
            List<XmlElement> entries = new List<XmlElement>();
            foreach (XmlElement stored in zDoc.DocumentElement.SelectNodes("Entry"))
                entries.Add(stored);
            return entries;
        }
    }
}
