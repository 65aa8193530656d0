// Stand-in for Revit's Autodesk.Revit.DB.KeynoteTable: the keynote file a document uses (its path kept in the document
// file as "KeynoteFilePath") and its entries, one per line "key<TAB>text[<TAB>parent key]".
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class KeynoteTable
    {
        private readonly Document document;

        private KeynoteTable(Document document) { this.document = document; }

        public static KeynoteTable GetKeynoteTable(Document document) =>
            new KeynoteTable(document ?? throw new System.ArgumentNullException(nameof(document)));

        public KeyBasedTreeEntries GetKeyBasedTreeEntries()
        {
            KeyBasedTreeEntries entries = new KeyBasedTreeEntries();
            if (!string.IsNullOrEmpty(document.KeynoteFilePath) && File.Exists(document.KeynoteFilePath))
            {
                foreach (string line in File.ReadAllLines(document.KeynoteFilePath).Where(l => l.Trim().Length > 0))
                {
                    string[] parts = line.Split('\t');
                    entries.Add(new KeyBasedTreeEntry(parts[0], parts.Length > 1 ? parts[1] : string.Empty, parts.Length > 2 ? parts[2] : string.Empty));
                }
            }
            return entries;
        }

        /// <summary>Makes the referenced file the document's keynote file; the file must exist.</summary>
        public bool LoadFrom(ExternalResourceReference resourceReference, KeyBasedTreeEntriesLoadResults loadResults)
        {
            if (resourceReference == null) throw new System.ArgumentNullException(nameof(resourceReference));
            if (!File.Exists(resourceReference.InSessionPath)) throw new Exceptions.ArgumentException("The keynote file " + resourceReference.InSessionPath + " does not exist.");
            document.CheckModifiable();
            document.KeynoteFilePath = resourceReference.InSessionPath;
            return true;
        }
    }

    public class KeyBasedTreeEntry
    {
        internal KeyBasedTreeEntry(string key, string text, string parentKey) { Key = key; KeynoteText = text; ParentKey = parentKey; }

        public string Key { get; }

        public string KeynoteText { get; }

        public string ParentKey { get; }
    }

    public class KeyBasedTreeEntries : List<KeyBasedTreeEntry>
    {
    }

    public class KeyBasedTreeEntriesLoadResults
    {
    }
}
