/*
 * Saves and loads a SelectionSetSettings list as an XML file through XmlSerializer. Both methods
 * check their path argument first. Any failure during serialization is wrapped in a plain
 * Exception whose message names the file and repeats the original message, so callers see one
 * exception type for any I/O or XML error.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace TELBEZO.RET.QuickSelect
{
    class SelectionSetSettingsDAL
    {
        public static void WriteToFile(SelectionSetSettings settings, string fileFullPath)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            if (String.IsNullOrWhiteSpace(fileFullPath))
            {
                throw new ArgumentNullException("fileFullPath");
            }

            try
            {
                var serializer = new XmlSerializer(typeof(SelectionSetSettings));
                // StreamWriter creates the file, or overwrites an existing one, at this path.
                System.IO.TextWriter textWriter = new System.IO.StreamWriter(fileFullPath);
                serializer.Serialize(textWriter, settings);
                textWriter.Close();
            }
            catch (Exception ex)
            {
                throw new Exception(
                    String.Format("Unable to write to the file {0}\n\n{1}",
                        fileFullPath
                        , ex.Message));
            }
        }

        public static SelectionSetSettings ReadFromFile(string fileFullPath)
        {
            if (String.IsNullOrWhiteSpace(fileFullPath))
            {
                throw new ArgumentNullException("fileFullPath");
            }

            // This check comes before the try, so a missing file surfaces as FileNotFoundException
            // rather than as the wrapped Exception below.
            if (!System.IO.File.Exists(fileFullPath))
            {
                throw new System.IO.FileNotFoundException(String.Format("The file {0} does not exist.", fileFullPath));
            }

            try
            {
                var serializer = new XmlSerializer(typeof(SelectionSetSettings));
                using (System.IO.TextReader textReader = new System.IO.StreamReader(fileFullPath))
                {
                    // A file whose root does not match SelectionSetSettings makes Deserialize
                    // throw, and that error becomes the wrapped Exception.
                    return (SelectionSetSettings)
                        serializer.Deserialize(textReader);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(
                    String.Format("Unable to read from the file {0}\n\n{1}",
                        fileFullPath
                        , ex.Message));
            }
        }
    }
}
