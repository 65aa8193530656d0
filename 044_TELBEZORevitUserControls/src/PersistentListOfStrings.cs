using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TELBEZO.Revit.UserControls
{
    /// <summary>
    /// This is just a persistent list of strings that can be serialized to/from disk for user configuration stuff.
    /// [Purpose Description] This Non-Static Class is used to load and save a List of Strings from and to a text file.
    /// [Purpose Parameters] No Parameters found.
    /// </summary>

    public class PersistentListOfStrings
    {
        /// <summary>
        /// [Purpose Description] This variable is used to store the list of strings.
        /// </summary>
        private List<string> _listOfStrings;

        /// <summary>
        /// [Purpose Description] This Constructor is Used to Create Instance for the Class PersistentListOfStrings.
        /// </summary>
        public PersistentListOfStrings()
        {
            _listOfStrings = new List<string>();            
        }

        /// <summary>
        /// [Purpose Description] This ListOfStrings Variable is used for Getting/Setting the list of strings.
        /// </summary>
        public List<string> ListOfStrings 
        {
            get
            {
                return _listOfStrings;
            }
            
            set
            {
                // A non-null list is stored by reference, so later changes by the caller show up
                // here.
                if (value != null)
                {
                    _listOfStrings = value;
                }
                else
                {
                    // Null empties the current list instead of storing null, so the getter never
                    // returns null.
                    _listOfStrings.Clear();
                }
            }
        }

        /// <summary>
        /// [Purpose Description] This load function is used to load the List of Strings.
        /// [Purpose Parameters] Filename strings, OverRide exisitng Item is Boolean, Skip while empty is Boolean.
        /// </summary>

        public void Load(string fileName, bool clearExistingItemsFirst, bool ignoreWhitespaceLines)
        {
            string[] linesFromFile;

            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new System.ArgumentNullException("fileName");
            }
            else if (!File.Exists(fileName))
            {
                throw new System.IO.FileNotFoundException(string.Format("The specified load file '{0}' cannot be found on disk.", fileName), fileName);
            }
            else
            {
                // The whole file is read before any clearing, so a read failure leaves the
                // existing items untouched.
                linesFromFile = System.IO.File.ReadAllLines(fileName);

                if (clearExistingItemsFirst == true)
                {
                    _listOfStrings.Clear();
                }

                foreach (var singleLine in linesFromFile)
                {
                    // Whitespace-only lines are kept unless ignoreWhitespaceLines is true.
                    if (!ignoreWhitespaceLines || !string.IsNullOrWhiteSpace(singleLine))
                    {
                        // Lines starting with "#" are comments and are never loaded, so the header
                        // written by Save is skipped on reload.
                        if (singleLine != null && !singleLine.StartsWith("#"))
                        {
                            _listOfStrings.Add(singleLine);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// [Purpose Description] This Save function is used to Write the Text as a File.
        /// [Purpose Parameters] Set Values for Name List of Strings, fileName, skip when empty string are Boolean.
        /// </summary>

        public void Save(List<string> instructions, string fileName, bool skipWhitespaceLines)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new System.ArgumentNullException("fileName");
            }            

            var sb = new StringBuilder();

            if (instructions != null && instructions.Count > 0)
            {
                foreach (var text in instructions)
                {
                    // Every instruction is written as a comment line so Load will skip it; text
                    // that already starts with "#" is written unchanged.
                    if (!text.StartsWith("#"))
                    {
                        sb.AppendLine("#" + text);
                    }
                    else
                    {
                        sb.AppendLine(text);
                    }
                }
            }


            // Stored items that start with "#" are written unchanged, so they are dropped on the
            // next Load.
            foreach (var stringItem in _listOfStrings)
            {
                if (!skipWhitespaceLines || !string.IsNullOrWhiteSpace(stringItem))
                {
                    if (stringItem != null)
                    {
                        sb.AppendLine(stringItem);
                    }
                }
            }

            // The file is overwritten completely; with no instructions and no items, an empty file
            // is written.
            System.IO.File.WriteAllText(fileName, sb.ToString());
        }
    }
}
