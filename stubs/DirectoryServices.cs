// Stand-in for System.DirectoryServices over the IIS metabase, which these machines lack.
// IIS://localhost/W3SVC is the folder localhost/W3SVC under the working directory: an entry's
// children are its subfolders, its Name is its folder's name, and each property is a file in
// its folder holding one value a line.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.DirectoryServices
{
    public class DirectoryEntry : IDisposable
    {
        private readonly string path;

        public DirectoryEntry(string path)
        {
            this.path = path.Replace("IIS://", "");
        }

        public string Name => Path.GetFileName(path);

        public IEnumerable<DirectoryEntry> Children =>
            Directory.GetDirectories(path).Select(d => new DirectoryEntry(d));

        public PropertyCollection Properties => new PropertyCollection(path);

        // The folder tree holds nothing open, so there is nothing to release.
        public void Dispose() { }
    }

    public class PropertyCollection
    {
        private readonly string path;

        internal PropertyCollection(string path)
        {
            this.path = path;
        }

        public PropertyValueCollection this[string name]
        {
            get
            {
                string file = Path.Combine(path, name);
                return new PropertyValueCollection(
                    File.Exists(file) ? File.ReadAllLines(file) : new string[0]);
            }
        }
    }

    public class PropertyValueCollection
    {
        private readonly string[] values;

        internal PropertyValueCollection(string[] values)
        {
            this.values = values;
        }

        public object this[int index] => values[index];

        public int Count => values.Length;

        public object Value =>
            values.Length == 0 ? null : values.Length == 1 ? values[0] : values;
    }
}
