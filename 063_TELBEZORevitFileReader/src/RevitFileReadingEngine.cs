/*
 * Reads metadata from a Revit model, template or family file without Revit: it checks the
 * extension, opens the file as structured storage, extracts a preview image and one named stream,
 * and decodes the stream bytes as both little-endian and big-endian UTF-16 text. ReadRevitFile
 * drives the work. It works out a format version, then either passes colon-delimited records to
 * FilterRecordStringIntoRevitFileInformation or parses a set of labelled records inline. It then
 * derives the central-file flag, platform and product from the collected build text. Results go
 * into a new row of the caller's RevitFileDS, and family type names found in an embedded XML
 * fragment become FamlyType child rows. Most labels and markers are fetched by number from
 * StringLookup.StringTable, so all matching depends on those table entries.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
namespace TELBEZO.Revit.FileReader
{
    internal class RevitFileReadingEngine
    {
        /// <summary>
        /// Builds and returns one RevitFile row for the given file. The two catch flags set the
        /// failure behaviour. With catchWrongInputFileExtensionException true, a failure is written
        /// into FileReadingErrorInformation and the row is returned without being added to the
        /// table. With it false and catchBadFileNameException true, the file is retried from a
        /// temporary copy. With both false, the exception is rethrown, but the finally block still
        /// adds the row filled so far to ds.RevitFile.
        /// </summary>
        internal RevitFileDS.RevitFileRow ReadRevitFile(string revitFileName, RevitFileDS ds, bool clearBeforeRead, bool catchWrongInputFileExtensionException, bool catchBadFileNameException)
        {
            // The second test rejects names made only of whitespace, because Trim leaves them
            // empty.
            if (string.IsNullOrEmpty(revitFileName) || string.IsNullOrEmpty(revitFileName.Trim()))
            {
                throw new ArgumentNullException("Input Revit model file name is null or empty.");
            }

            if(ds == null)
            {
                throw new ArgumentNullException("RevitFileDS is null.");
            }

            RevitFileDS.RevitFileRow revitFileRow = null;

            try
            {
                // Create a new row for the RevitFileDS DataSet
                revitFileRow = ds.RevitFile.NewRevitFileRow();

                // Store the full file name of the Revit File used to create this row
                revitFileRow.ID = System.Guid.NewGuid().ToString();
                // Every field gets a default before any reading starts, so a row that hits an
                // exception part-way still has a value in each column when it is added or
                // returned.
                revitFileRow.FullFileName = revitFileName;
                revitFileRow.DocumentTypeEnum = DocumentType.Unknown;
                revitFileRow.DocumentTypeName = revitFileRow.DocumentTypeEnum.ToString();
                revitFileRow.WorkSharingModeEnum = WorkSharingMode.Unknown;
                revitFileRow.WorkSharingModeName = revitFileRow.WorkSharingModeEnum.ToString();
                revitFileRow.IsCentralFile = false;
                revitFileRow.RevitProductEnum = RevitProductType.Unknown;
                revitFileRow.RevitProductName = revitFileRow.RevitProductEnum.ToString();
                // Set the basic Revit file information to initial dummy values
                revitFileRow.RevitBuild = "NA";
                revitFileRow.RevitVersion = "NA";
                revitFileRow.OperatingSystemPlatformEnum = OperatingSystemPlatform.Unknown;
                revitFileRow.OperatingSystemPlatformName = revitFileRow.OperatingSystemPlatformEnum.ToString();
                revitFileRow.BuildTimeStamp = DateTime.MinValue;
                revitFileRow.LastSavedPath = "NA";
                revitFileRow.OpenWorksetDefault = 3;
                revitFileRow.IsRevitLTFile = false;
                // The error column starts null, so a non-null value later means the catch block
                // recorded a failure for this file.
                revitFileRow.SetFileReadingErrorInformationNull();

                string fileExtension = Path.GetExtension(revitFileName);
                DocumentType docType = DocumentType.Unknown;

                // Matching on the upper-cased extension makes it case-insensitive; for example,
                // "model.Rvt" maps to Project. Any other extension throws InvalidDataException,
                // which the catch block below handles like every other failure.
                switch (fileExtension.ToUpperInvariant())
                {
                    case ".RVT":
                        docType = DocumentType.Project;
                        break;

                    case ".RFA":
                        docType = DocumentType.Family;
                        break;

                    case ".RTE":
                        docType = DocumentType.ProjectTemplate;
                        break;

                    case ".RFT":
                        docType = DocumentType.FamilyTemplate;
                        break;

                    default:
                        throw new InvalidDataException(string.Format("The Revit document: {0} is not a Revit Model or Family. The file extension must be of one of following : RVT, RFA, RTE or RFA.", revitFileName));
                }

                // Ensure that the Revit file currently exists
                if (!File.Exists(revitFileName))
                {
                    throw new FileNotFoundException(string.Format("The Revit document: {0} does not exist.", revitFileName));
                }

                // Ensure that the Revit file is a structured storage file
                if (!StructuredStorageUtils.IsStorageFile(revitFileName))
                {
                    throw new NotSupportedException("The file specified is not structured storage file");
                }

                // See if need to remove all pre-existing rows in the output DataSet
                if (clearBeforeRead)
                {
                    // The dataset is cleared only after all validation has passed, so a rejected
                    // file leaves earlier rows intact. AcceptChanges commits the clear so no
                    // deleted rows stay pending. The new row was created detached and is not
                    // affected.
                    ds.Clear();
                    ds.AcceptChanges();
                }

                Image previewImage = null;
                byte[] binaryPreviewImage = null;
                bool isPreWorksharingFile = false;

                // Update the DocumentType field in the revitFileRow
                revitFileRow.DocumentTypeEnum = docType;
                revitFileRow.DocumentTypeName = revitFileRow.DocumentTypeEnum.ToString();

                // Load the file information stream and read out the metadata using raw byte[] data
                byte[] basicFileStreamData = null;
                basicFileStreamData = ReadFileInfoStream(revitFileName, out previewImage, out binaryPreviewImage);

                // Decode the binary data from the file information stream.
                // Neither encoding is entirely correct, so both encodings are checked for Revit keywords.
                string byteString = Encoding.Unicode.GetString(basicFileStreamData);

               string bString = Encoding.BigEndianUnicode.GetString(basicFileStreamData);


                // The flag chooses the inline record parser in the else branch instead of
                // FilterRecordStringIntoRevitFileInformation.
                if (byteString.Contains("Workshared:"))
                {
                    isPreWorksharingFile = true;
                }
                
                // When no version text parses, int.TryParse leaves formatVersion at 0. In that
                // case RevitVersion stays "NA", the LT flag stays false, and RevitProductName
                // becomes "RevitBuildingAndMEP" further down.
                int formatVersion = GetFormatVersionFromString(byteString, bString);
                if (formatVersion > 2000)
                {
                    revitFileRow.RevitVersion = formatVersion.ToString();
                }

                if (formatVersion <= 2012)
                {
                    revitFileRow.IsRevitLTFile = false; // Revit LT files were not available prior to Revit 2013.
                }

                // The preview bytes come from the out parameter of ReadFileInfoStream, and the
                // column is only set when an image was found.
                if (binaryPreviewImage != null)
                {
                    revitFileRow.PreviewImage = binaryPreviewImage;
                }

                if (!isPreWorksharingFile)
                {
                    // Search for text string patterns in the file information stream.
                    // For these format versions the big endian view of the data stream is used.
                    if (formatVersion >= 2019 || formatVersion == 2014 || formatVersion == 2013)
                    {
                        byteString = bString;
                    }

                    // Separate record fields are delimited with chr(0) or chr(10)
                    foreach (string record in byteString.Split(new string[] { "\0", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (record.Contains(":"))
                        {
                            try
                            {
                                FilterRecordStringIntoRevitFileInformation(record, revitFileRow);
                            }
                            catch
                            {
                                // Suppress these exceptions in favor of filling in the revitFileRow for the file being read.
                                // These are only failures to parse a given record and do not constitute a failure of the file read.
                            }
                        }
                    }

                }
                else
                {
                    // Sets to Unknown unless a worksharing mode can be determined below
                    revitFileRow.WorkSharingModeEnum = WorkSharingMode.Unknown;  

                    // The records are split the same way as in the branch above, but always from
                    // the little-endian text.
                    string[] records = byteString.Split(new string[] { "\0", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    // 
                    // These files save the information in additional records of the file information stream.
                    // A record signals the work sharing mode with the descriptor "Workshared:", and the path
                    // to the central file is held in the record "CentralPath:".
                    // If the central model path is empty then the CentralPath record will NOT exist.

                    foreach (string record in records)
                    {
                        string readVal = null;

                        // An empty or blank value leaves CentralModelPath null, which later makes
                        // CheckForCentralFile return false.
                        if (record.StartsWith("CentralPath:"))
                        {
                            readVal = record.Substring("CentralPath:".Length);

                            if (!string.IsNullOrWhiteSpace(readVal))
                            {
                                revitFileRow.CentralModelPath = readVal;
                            }

                        }

                        // This handles one record that carries two values. Example: with
                        // "OriginalBuild:" at index 10 and " Main:" at index 30, the original
                        // build is the 6 characters starting at index 24 (10 + 14), ending just
                        // before " Main:". Without " Main:", everything after the label is taken.
                        if (record.StartsWith("Build:"))
                        {
                            // For backwards compatibility - yield the original build of the file

                            int rb = record.IndexOf("OriginalBuild:");
                            int rm = record.IndexOf(" Main:");
                            if (rb > 0)
                            {
                                if (rm > 0)
                                {
                                    readVal = record.Substring(rb + "OriginalBuild:".Length, rm - rb - "OriginalBuild:".Length);  // read the original build date
                                }
                                else
                                {
                                    readVal = record.Substring(rb + "OriginalBuild:".Length);  // read the original build date
                                }
                            }

                            if (!string.IsNullOrWhiteSpace(readVal))
                            {
                                revitFileRow.RevitBuild = readVal;
                                // FGDatabaseEntryBldDateFromSaveBldPath_2014 uses ParseExact, so
                                // build text in an unexpected form throws here. That exception is
                                // not caught per record, so it reaches the outer catch.
                                revitFileRow.BuildTimeStamp = FGDatabaseEntryBldDateFromSaveBldPath_2014(revitFileRow.RevitBuild);
                            }

                            readVal = null;
                            // The text after " Main:" becomes LastSavedPath. readVal is reset
                            // first so the build value cannot leak into this field.
                            if (rm > 0)   // Main: sub-string found
                            {
                                readVal = record.Substring(rm + " Main:".Length);
                            }

                            if (!string.IsNullOrWhiteSpace(readVal))
                            {
                                revitFileRow.LastSavedPath = readVal;
                            }

                        }

                        if (record.StartsWith("Workshared:"))
                        {
                            // All spaces are removed before a case-insensitive Enum.TryParse, so "
                            // Not Enabled" becomes "NotEnabled" and parses. A value that fails to
                            // parse keeps the Unknown set before the loop, and the name column is
                            // refreshed either way.
                            readVal = record.Substring("Workshared:".Length).Replace(" ", string.Empty).Trim();
                            WorkSharingMode parsedMode;
                            if (!string.IsNullOrWhiteSpace(readVal) && Enum.TryParse(readVal, true, out parsedMode))
                            {
                                revitFileRow.WorkSharingModeEnum = parsedMode;
                            }
                            revitFileRow.WorkSharingModeName = revitFileRow.WorkSharingModeEnum.ToString();
                        }

                        if (record.StartsWith("OpenWorksetDefault:"))
                        {
                            readVal = null;
                            readVal = record.Substring("OpenWorksetDefault:".Length);
                            int numVal;

                            // A non-numeric value leaves the default that was set at the start.
                            if (!string.IsNullOrWhiteSpace(readVal) && (int.TryParse(readVal, out numVal) == true))
                            {
                                revitFileRow.OpenWorksetDefault = numVal;
                            }
                        }

                        if (record.StartsWith("IsLT")) 
                        {
                            // This is a case-sensitive search anywhere in the record, so any IsLT
                            // record without a lower-case "true" sets the flag to false.
                            if (record.Contains("true"))
                            {
                                revitFileRow.IsRevitLTFile = true;
                            }
                            else
                            {
                                revitFileRow.IsRevitLTFile = false;  // set to false if any other value is read so that readings are NOT deemed to be LT Revit readings
                            }
                        }

                        if (record.StartsWith("LocaleWhenSaved:"))
                        {
                            readVal = null;
                            readVal = record.Substring("LocaleWhenSaved:".Length);
                            if (!string.IsNullOrWhiteSpace(readVal))
                            {
                                revitFileRow.LocaleWhenSaved = readVal;
                            }
                        }

                        if (record.StartsWith("CentralModelIdentity:"))
                        {
                            readVal = null;
                            readVal = record.Substring("CentralModelIdentity:".Length);
                            if (!string.IsNullOrWhiteSpace(readVal))
                            {
                                revitFileRow.CentralModelIdentity = readVal;
                            }
                        }

                        if (record.StartsWith("Username:"))
                        {
                            readVal = null;
                            readVal = record.Substring("Username:".Length);
                            if (!string.IsNullOrWhiteSpace(readVal))
                            {
                                revitFileRow.Author = readVal;
                            }
                        }
                    }
                }

                // Central model path used to check if the Revit file being examined is a central file
                string centralModelPath = null;
                // Reading a null column through a typed row property throws, so the null test
                // comes first and a null path is passed on instead.
                if (!revitFileRow.IsCentralModelPathNull())
                {
                    centralModelPath = revitFileRow.CentralModelPath;
                }

                // The check uses the mode and central path collected by whichever parser ran. A
                // file is central only when its own name matches the central path's file name.
                revitFileRow.IsCentralFile = CheckForCentralFile(revitFileRow.WorkSharingModeEnum, revitFileName, centralModelPath);

                // Set the OperatingSystemPlatformEnum
                revitFileRow.OperatingSystemPlatformEnum = CheckFileOperatingSystemPlatform(revitFileRow.RevitBuild);
                // The names are fixed display strings rather than the enum names, so the Unknown
                // platform is shown as "NA".
                switch (revitFileRow.OperatingSystemPlatformEnum)
                {
                    case OperatingSystemPlatform.Unknown:
                        revitFileRow.OperatingSystemPlatformName = "NA";
                        break;

                    case OperatingSystemPlatform.x64:
                        revitFileRow.OperatingSystemPlatformName = "64Bit";
                        break;

                    case OperatingSystemPlatform.x86:
                        revitFileRow.OperatingSystemPlatformName = "32Bit";
                        break;
                }

                // Determine if 'Architecture', 'Structure' or 'MEP'
                revitFileRow.RevitProductEnum = CheckFileRevitProductType(revitFileRow.RevitBuild);

                // Versions 2010 to 2018 take the name of the product found in the build text, and
                // versions below 2010 (including an unparsed 0) get a fixed name. From 2019 the
                // name keeps whatever a record set or the initial "Unknown".
                if (formatVersion >= 2010 && formatVersion < 2019)
                {
                    revitFileRow.RevitProductName = revitFileRow.RevitProductEnum.ToString();
                }
                else if (formatVersion < 2010)
                {
                    revitFileRow.RevitProductName = "RevitBuildingAndMEP";
                }
            }

            catch (Exception ex)
            {
                // The retry branch is only reachable when errors are not being recorded in the
                // row. The recursive call passes true and false, so it records its own errors
                // instead of retrying again.
                if (catchWrongInputFileExtensionException == false)
                {
                    // Files can be copied to a temporary location and renamed to allow bad
                    // extensions or names like '01 - MODEL. rvt'
                    if (catchBadFileNameException == true)
                    {
                        string tempPath = string.Empty;
                        string tempBaseName = string.Empty;
                        try
                        {
                            // GetTempFileName creates an empty file, and the copy is written to
                            // that name plus the original extension. Both files are deleted in the
                            // finally block.
                            tempBaseName = Path.GetTempFileName();
                            tempPath = tempBaseName + Path.GetExtension(revitFileName);
                            File.Copy(revitFileName, tempPath, true);
                            // The recursive call reads the copy, and its finally block does not
                            // add the row. The row is added by this call's finally block instead,
                            // after the fields below are corrected.
                            revitFileRow = ReadRevitFile(tempPath, ds, clearBeforeRead, true, false);
                            revitFileRow.FullFileName = revitFileName;
                            // The central-file test is repeated with the real name, because the
                            // temporary name never matches the central path's file name.
                            revitFileRow.IsCentralFile = CheckForCentralFile(revitFileRow.WorkSharingModeEnum, revitFileName, revitFileRow.IsCentralModelPathNull() ? null : revitFileRow.CentralModelPath);
                            // Family types are read from the copy here. ReadFamilyTypes returns
                            // early unless the name ends with one of its two looked-up extensions.
                            ReadFamilyTypes(tempPath, revitFileRow);
                            File.Delete(tempPath);
                        }
                        catch
                        {
                            throw;
                        }
                        finally
                        {
                            // Cleanup failures are swallowed so that they cannot replace the
                            // exception or result of the retry.
                            try
                            {
                                if (!string.IsNullOrEmpty(tempPath) && File.Exists(tempPath))
                                {
                                    File.Delete(tempPath);
                                }
                                if (!string.IsNullOrEmpty(tempBaseName) && File.Exists(tempBaseName))
                                {
                                    File.Delete(tempBaseName);
                                }
                            }
                            catch
                            {

                            }
                        }
                        return revitFileRow;
                    }
                    else
                    {
                        throw;
                    }
                }
                else
                {
                    if (revitFileRow != null)
                    {
                        // Only the message is kept, and the partly filled row is returned to the
                        // caller.
                        revitFileRow.FileReadingErrorInformation = ex.Message;
                    }
                    else
                    {
                        throw;          //  rethrow if the revitFileRow = null
                    }
                }
            }

            finally
            {
                if (catchWrongInputFileExtensionException == false)
                {
                    if (revitFileRow != null)
                    {
                        // The row can already be in the table when ReadFamilyTypes added it before
                        // inserting its type rows, so adding it again is avoided.
                        if (!(ds.RevitFile.Contains(revitFileRow)))   // The revitFileRow sometimes is already in the data set
                        {
                            ds.RevitFile.AddRevitFileRow(revitFileRow);
                        }
                    }
                }
            }
            return revitFileRow;
        } // end of ReadRevitFile

        /// <summary>
        /// Parses an XML fragment embedded in a family file's raw text and writes the last update
        /// time, the category and one FamlyType row per type name. Every failure ends silently with
        /// whatever has been written so far. On return, revitFileRow may have been added to its
        /// table as a side effect.
        /// </summary>
        internal void ReadFamilyTypes(string familyFileName, RevitFileDS.RevitFileRow revitFileRow)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(familyFileName))
                {
                    return;
                }

                // Only names ending with either of two looked-up suffixes are examined; any other
                // file returns without changes.
                if (!familyFileName.EndsWith(StringLookup.StringTable.Get(1162), StringComparison.InvariantCultureIgnoreCase) && !familyFileName.EndsWith(StringLookup.StringTable.Get(1174), StringComparison.InvariantCultureIgnoreCase))
                {
                    return;
                }

                if (revitFileRow == null)
                {
                    return;
                }

                RevitFileDS ds = (RevitFileDS)revitFileRow.Table.DataSet;
                string fileText = string.Empty;
                try
                {
                    fileText = File.ReadAllText(familyFileName);
                }
                catch
                {
                    return;
                }

                if (!string.IsNullOrWhiteSpace(fileText))
                {
                    string xmlText = string.Empty;
                    // The fragment runs from the first start marker to the end of the last end
                    // marker. A start marker at index 0 or a missing end marker leaves xmlText
                    // empty, and the method returns.
                    int startIndex = fileText.IndexOf(StringLookup.StringTable.Get(1186));
                    int endIndex = -1;
                    if (startIndex > 0)
                    {
                        endIndex = fileText.LastIndexOf(StringLookup.StringTable.Get(1218));
                    }

                    if (endIndex > 0)
                    {
                        xmlText = fileText.Substring(startIndex, endIndex - startIndex + StringLookup.StringTable.Get(1218).Length);
                    }

                    if (string.IsNullOrWhiteSpace(xmlText))
                    {
                        return;
                    }

                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, external resources referenced by the fragment are not
                    // fetched while loading.
                    xmlDoc.XmlResolver = null;
                    XmlNodeList nodes = null;
                    try
                    {
                        xmlDoc.LoadXml(xmlText);
                    }
                    catch
                    {
                        // A fragment that does not parse still leaves a trace: a single type row
                        // holding a looked-up text.
                        ds.FamlyType.AddFamlyTypeRow(revitFileRow, StringLookup.StringTable.Get(1238));
                        return;
                    }

                    // Date and time of the last family update
                    try
                    {
                        nodes = xmlDoc.GetElementsByTagName(StringLookup.StringTable.Get(1320));
                        if (nodes.Count > 0)
                        {
                            // DateTime.Parse uses the current culture, and a value it cannot read
                            // is skipped by the empty catch.
                            DateTime lastUpdate = DateTime.Parse(nodes[0].InnerText);
                            revitFileRow.FamilyLastUpdateDateAndTime = lastUpdate;
                        }
                    }
                    catch
                    {
                    }

                    // Family category
                    try
                    {
                        nodes = xmlDoc.GetElementsByTagName(StringLookup.StringTable.Get(1338));
                        foreach (XmlNode categoryNode in nodes)
                        {
                            // A category node counts only when its second child's text equals a
                            // looked-up value, and then its first child's text is taken. If
                            // several nodes match, the last one wins.
                            if (categoryNode.ChildNodes.Count > 1 && categoryNode.ChildNodes[1].InnerText == StringLookup.StringTable.Get(1358))
                            {
                                revitFileRow.FamilyCategory = categoryNode.ChildNodes[0].InnerText;
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Family types
                    try
                    {
                        nodes = xmlDoc.GetElementsByTagName(StringLookup.StringTable.Get(1400));
                        if (nodes.Count > 0)
                        {
                            // Only the first matching container element is searched, two levels
                            // down, for type elements. Each type's name is the value of its first
                            // child node.
                            foreach (XmlNode partNode in nodes[0].ChildNodes)
                            {
                                if (partNode.Name == StringLookup.StringTable.Get(1420))
                                {
                                    foreach (XmlNode typeNode in partNode.ChildNodes)
                                    {
                                        if (typeNode.Name == StringLookup.StringTable.Get(1436))
                                        {
                                            string typeName = typeNode.FirstChild.Value;
                                            // The parent row is put into the table before its
                                            // child row is added, so every type row refers to a
                                            // file row that is already in RevitFile.
                                            if (!ds.RevitFile.Contains(revitFileRow))
                                            {
                                                ds.RevitFile.AddRevitFileRow(revitFileRow);
                                            }
                                            ds.FamlyType.AddFamlyTypeRow(revitFileRow, typeName);
                                            revitFileRow.FamilyTypeCount++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    // A single type named like the family itself is not a real family type
                    if (revitFileRow.FamilyTypeCount == 1)
                    {
                        string familyName = Path.GetFileNameWithoutExtension(familyFileName);
                        RevitFileDS.FamlyTypeRow typeRow = revitFileRow.GetFamlyTypeRows()[0];
                        if (typeRow.TypeName == familyName || typeRow.TypeName == Path.GetFileNameWithoutExtension(revitFileRow.LastSavedPath))
                        {
                            typeRow.Delete();
                            revitFileRow.FamilyTypeCount = 0;
                        }
                        // AcceptChanges removes the deleted row from the table for good, instead
                        // of leaving it in the Deleted state.
                        ds.FamlyType.AcceptChanges();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the file as structured storage and returns the whole content of one named stream
        /// as bytes. The preview image, when present, is returned through the out parameters. The
        /// checks repeat those in ReadRevitFile because this static method can be called on its
        /// own.
        /// </summary>
        internal static byte[] ReadFileInfoStream(string revitFileName, out Image previewImage, out byte[] binaryPreviewImage)
        {
            previewImage = null;
            binaryPreviewImage = null;

            if (string.IsNullOrEmpty(revitFileName) || string.IsNullOrEmpty(revitFileName.Trim()))
            {
                throw new ArgumentNullException(StringLookup.StringTable.Get(1450));
            }

            if (!File.Exists(revitFileName))
            {
                throw new FileNotFoundException(string.Format(StringLookup.StringTable.Get(1480), revitFileName));
            }

            if (!StructuredStorageUtils.IsStorageFile(revitFileName))
            {
                throw new NotSupportedException("The file specified is not structured storage file");
            }

            using (StructuredStorageRoot storageRoot = new StructuredStorageRoot(revitFileName))
            {
                previewImage = PreviewImageFunctions.ExtractPreviewImage(storageRoot.Storage, out binaryPreviewImage);

                string streamName = StringLookup.StringTable.Get(1552);
                // A storage file without the named stream is rejected, so other structured storage
                // files fail here rather than later during parsing.
                if (!storageRoot.Storage.StreamExists(streamName))
                {
                    throw new NotSupportedException(string.Format(StringLookup.StringTable.Get(1582), streamName));
                }

                using (Stream stream = storageRoot.Storage.GetStreamInfo(streamName).GetStream(FileMode.Open, FileAccess.Read))
                {
                    // The buffer is sized to the stream length and filled with a single Read call.
                    byte[] streamData = new byte[stream.Length];
                    stream.Read(streamData, 0, streamData.Length);
                    return streamData;
                }
            }
        }

        /// <summary>
        /// Returns the format version as an integer, or 0 when no text parses. The big-endian text
        /// is tried first: the text between "Build:" and a looked-up terminator. When that is
        /// empty, it falls back to ReadFormatVersion if the little-endian text contains
        /// "Workshared:", and otherwise to GetRevitVersionFromBuild run over the whole
        /// little-endian text.
        /// </summary>
        private int GetFormatVersionFromString(string unicodeString, string bigEndianString)
        {
            int formatVersion = -1;
            string versionText = string.Empty;
            string buildLabel = "Build:";

            int labelIndex = bigEndianString.IndexOf(buildLabel);
            if (labelIndex > 0)
            {
                bigEndianString = bigEndianString.Substring(labelIndex + buildLabel.Length);
                int endIndex = bigEndianString.IndexOf(StringLookup.StringTable.Get(1656));
                if (endIndex > 0)
                {
                    versionText = bigEndianString.Substring(0, endIndex);
                }
            }

            if (string.IsNullOrWhiteSpace(versionText))
            {
                if (unicodeString.Contains("Workshared:"))
                {
                    versionText = ReadFormatVersion(unicodeString);
                }
                else
                {
                    versionText = GetRevitVersionFromBuild(unicodeString);
                }
            }

            int.TryParse(versionText, out formatVersion);
            return formatVersion;
        }

        /// <summary>
        /// Returns the four characters right after a looked-up label when they form an integer, and
        /// otherwise "NA", which the caller then parses as 0.
        /// </summary>
        private string ReadFormatVersion(string streamText)
        {
            string formatVersion = "NA";
            string formatLabel = StringLookup.StringTable.Get(1662);

            int labelIndex = streamText.IndexOf(formatLabel);
            if (labelIndex > 0)
            {
                streamText = streamText.Substring(labelIndex + formatLabel.Length);
                string versionText = streamText.Substring(0, 4);
                int versionNumber;
                if (int.TryParse(versionText, out versionNumber))
                {
                    formatVersion = versionText;
                }
            }

            return formatVersion;
        }

        /// <summary>
        /// Applies one "name:value" record to the row. Exceptions thrown here (blank input, a bad
        /// number or a bad build date) are caught per record by ReadRevitFile, so they only stop
        /// the rest of this record. Some branches read fields set by earlier records, so record
        /// order in the stream can change the result.
        /// </summary>
        private void FilterRecordStringIntoRevitFileInformation(string record, RevitFileDS.RevitFileRow revitFileRow)
        {
            if (string.IsNullOrEmpty(record) || string.IsNullOrEmpty(record.Trim()))
            {
                throw new ArgumentNullException(StringLookup.StringTable.Get(1686));
            }

            if (revitFileRow == null)
            {
                throw new ArgumentNullException(StringLookup.StringTable.Get(1710));
            }

            record = record.Trim();

            string buildRecord = string.Empty;
            // The complete record is kept aside so that the build-related steps at the end can
            // store it whole.
            if (record.Contains(StringLookup.StringTable.Get(1758)) || record.StartsWith(StringLookup.StringTable.Get(1776)))
            {
                buildRecord = record;
            }

            // Only the first colon splits the record, so "Key:a:b" gives the name "KEY" and the
            // value "a:b". Values such as paths that contain colons stay intact.
            string fieldValue = record.Substring(record.IndexOf(":") + 1);
            string fieldName = record.Substring(0, record.IndexOf(":"));
            fieldName = fieldName.Trim().ToUpperInvariant().Replace(StringLookup.StringTable.Get(1792), string.Empty);
            fieldName = StringFunctions.RemoveNonPrintableChars(fieldName);
            fieldValue = StringFunctions.RemoveNonPrintableChars(fieldValue);

            // Names that end with a looked-up suffix are folded into one canonical name, so those
            // variants take the same branch below.
            if (fieldName.EndsWith(StringLookup.StringTable.Get(1798)))
            {
                fieldName = StringLookup.StringTable.Get(1822);
            }

            if (fieldName == StringLookup.StringTable.Get(1848))
            {
                if (string.IsNullOrEmpty(fieldValue))
                {
                    revitFileRow.WorkSharingModeEnum = WorkSharingMode.Unknown;
                    revitFileRow.WorkSharingModeName = revitFileRow.WorkSharingModeEnum.ToString();
                    return;
                }

                revitFileRow.WorkSharingModeEnum = WorkSharingMode.Local;
                // This branch also stores the value as the central path. Its display name is the
                // enum name plus a looked-up suffix, unlike the other branches, which use the enum
                // name alone.
                revitFileRow.WorkSharingModeName = revitFileRow.WorkSharingModeEnum.ToString() + StringLookup.StringTable.Get(2152);
                revitFileRow.CentralModelPath = fieldValue;
            }
            else if (fieldName == StringLookup.StringTable.Get(1822))
            {
                if (string.IsNullOrEmpty(fieldValue))
                {
                    revitFileRow.WorkSharingModeEnum = WorkSharingMode.Unknown;
                    revitFileRow.WorkSharingModeName = revitFileRow.WorkSharingModeEnum.ToString();
                    return;
                }

                // The value is normalised the same way as names, and upper-cased before it is
                // compared with three looked-up mode texts. Anything else becomes Unknown.
                string modeText = fieldValue.Replace(StringLookup.StringTable.Get(1792), string.Empty).Trim().ToUpper();
                if (modeText == StringLookup.StringTable.Get(2196))
                {
                    revitFileRow.WorkSharingModeEnum = WorkSharingMode.NotEnabled;
                }
                else if (modeText == StringLookup.StringTable.Get(2220))
                {
                    revitFileRow.WorkSharingModeEnum = WorkSharingMode.Local;
                }
                else if (modeText == StringLookup.StringTable.Get(2234))
                {
                    revitFileRow.WorkSharingModeEnum = WorkSharingMode.Central;
                }
                else
                {
                    revitFileRow.WorkSharingModeEnum = WorkSharingMode.Unknown;
                }

                revitFileRow.WorkSharingModeName = revitFileRow.WorkSharingModeEnum.ToString();
            }
            else if (fieldName == StringLookup.StringTable.Get(1858))
            {
                revitFileRow.UserName = fieldValue.Trim();
            }
            else if (fieldName == StringLookup.StringTable.Get(1878) || fieldName == StringLookup.StringTable.Get(1912))
            {
                revitFileRow.CentralModelPath = fieldValue.Trim();
            }
            else if (fieldName == StringLookup.StringTable.Get(1948))
            {
                revitFileRow.RevitBuild = fieldValue.Trim();
                revitFileRow.RevitVersion = GetRevitVersionFromBuild(revitFileRow.RevitBuild);
                revitFileRow.BuildTimeStamp = FGDatabaseEntryBldDateFromSaveBldPath_2014(revitFileRow.RevitBuild);
            }
            else if (fieldName == StringLookup.StringTable.Get(1972))
            {
                revitFileRow.LastSavedPath = fieldValue.Trim();
            }
            else if (fieldName == StringLookup.StringTable.Get(2000))
            {
                // Convert.ToInt32 throws on non-numeric text. The caller's per-record catch then
                // leaves the previous value in place.
                revitFileRow.OpenWorksetDefault = Convert.ToInt32(fieldValue.Trim());
            }
            else if (fieldName == StringLookup.StringTable.Get(2040) || fieldName == StringLookup.StringTable.Get(2066))
            {
                // Any value other than one looked-up text marks the file as LT.
                if (fieldValue.Trim() != StringLookup.StringTable.Get(2252))
                {
                    revitFileRow.IsRevitLTFile = true;
                }
                else
                {
                    revitFileRow.IsRevitLTFile = false;
                }
            }
            else if (fieldName == StringLookup.StringTable.Get(2102))
            {
                revitFileRow.LocaleWhenSaved = fieldValue.Trim();
            }
            else if (fieldName == StringLookup.StringTable.Get(2136))
            {
                revitFileRow.RevitProductName = StringLookup.StringTable.Get(2258);
                revitFileRow.RevitProductEnum = RevitProductType.Revit;
                // The build text is rebuilt from the RevitVersion and RevitBuild present at this
                // point, so it reflects only the version and build records processed before this
                // one.
                revitFileRow.RevitBuild = StringLookup.StringTable.Get(2272) + revitFileRow.RevitVersion + StringLookup.StringTable.Get(2306) + revitFileRow.RevitBuild + StringLookup.StringTable.Get(2314);
                revitFileRow.Author = fieldValue.Trim();
            }

            // Newer files hold the full build information in the build record
            if (!string.IsNullOrWhiteSpace(revitFileRow.RevitVersion) && !string.IsNullOrWhiteSpace(buildRecord))
            {
                try
                {
                    // The whole build record replaces the build only when the row's decimal
                    // version reads 2019 or more. Any failure reading that property is ignored.
                    if (revitFileRow.RevitVersionAsDecimal >= 2019m)
                    {
                        revitFileRow.RevitBuild = buildRecord;
                        revitFileRow.BuildTimeStamp = FGDatabaseEntryBldDateFromSaveBldPath_2014(revitFileRow.RevitBuild);
                        revitFileRow.RevitProductEnum = RevitProductType.Revit;
                    }
                }
                catch
                {
                }
            }

            // "NA" is the placeholder set by ReadRevitFile, so this fallback runs only until the
            // first build record fills the field. The three TrimEnd calls run in order: "a)"
            // becomes "a", but "a)O" only loses its final 'O'.
            if (revitFileRow.RevitBuild == "NA" && !string.IsNullOrEmpty(buildRecord))
            {
                revitFileRow.RevitBuild = buildRecord.Trim().TrimEnd(')').TrimEnd('\u001A').TrimEnd('O');
                revitFileRow.RevitVersion = GetRevitVersionFromBuild(revitFileRow.RevitBuild);
                revitFileRow.BuildTimeStamp = FGDatabaseEntryBldDateFromSaveBldPath_2014(revitFileRow.RevitBuild);
            }
        }

        /// <summary>
        /// Returns true only when the mode is Central and the file name matches the central path's
        /// file name, ignoring case. For example, "Model.rvt" matches a central path ending in
        /// "MODEL.RVT". An unknown or default mode, or an empty central path, gives false.
        /// </summary>
        private bool CheckForCentralFile(WorkSharingMode workSharingMode, string revitFileName, string centralModelPath)
        {
            if (workSharingMode == default(WorkSharingMode) || workSharingMode == WorkSharingMode.Unknown)
            {
                return false;
            }

            bool isSameFile = false;
            bool isCentralMode = workSharingMode == WorkSharingMode.Central;
            string fileName = Path.GetFileName(revitFileName).ToUpper();
            string centralFileName = string.Empty;

            if (!string.IsNullOrEmpty(centralModelPath))
            {
                centralFileName = Path.GetFileName(centralModelPath).ToUpper();
            }

            if (centralFileName.Length > 0)
            {
                isSameFile = centralFileName.Equals(fileName);
            }

            return isCentralMode & isSameFile;
        }

        /// <summary>
        /// Tokens are tried in a fixed order on the upper-cased build text. When the text contains
        /// more than one, the first in that order decides the product.
        /// </summary>
        private RevitProductType CheckFileRevitProductType(string revitBuild)
        {
            if (string.IsNullOrEmpty(revitBuild))
            {
                return RevitProductType.Unknown;
            }

            revitBuild = revitBuild.ToUpperInvariant();

            if (revitBuild.IndexOf(StringLookup.StringTable.Get(2320)) >= 0)
            {
                return RevitProductType.MEP;
            }

            if (revitBuild.IndexOf(StringLookup.StringTable.Get(2330)) >= 0)
            {
                return RevitProductType.Architecture;
            }

            if (revitBuild.IndexOf(StringLookup.StringTable.Get(2358)) >= 0)
            {
                return RevitProductType.Structure;
            }

            if (revitBuild.IndexOf(StringLookup.StringTable.Get(2380)) >= 0)
            {
                return RevitProductType.Revit;
            }

            return RevitProductType.Unknown;
        }

        /// <summary>
        /// Returns a version string taken from build text, or an empty string. It first looks for
        /// an integer token before a looked-up label. Failing that, it looks for a build date, from
        /// the token after a second label or from a token with a separator or prefix. A parsed date
        /// is then mapped to a looked-up version through fixed ranges.
        /// </summary>
        private string GetRevitVersionFromBuild(string revitBuild)
        {
            if (string.IsNullOrEmpty(revitBuild))
            {
                return string.Empty;
            }

            string[] buildParts = revitBuild.Split(' ');
            int versionNumber = -1;
            string buildDate = null;

            for (int i = 0; i < buildParts.Length; i++)
            {
                if (buildParts[i].ToUpperInvariant().StartsWith(StringLookup.StringTable.Get(2416)))
                {
                    // The version number precedes the build label
                    for (int j = i - 1; j > 0; j--)
                    {
                        if (int.TryParse(buildParts[j], out versionNumber))
                        {
                            return buildParts[j];
                        }
                    }
                }
                else if (buildParts[i].ToUpperInvariant().StartsWith(StringLookup.StringTable.Get(2432)))
                {
                    try
                    {
                        // The date is the first 13 characters of the next token. A missing or
                        // shorter next token throws, and the scan simply moves on.
                        buildDate = buildParts[i + 1].Substring(0, 13);
                    }
                    catch
                    {
                        continue;
                    }
                    break;
                }
            }

            if (string.IsNullOrEmpty(buildDate))
            {
                for (int i = 0; i < buildParts.Length; i++)
                {
                    try
                    {
                        int separatorIndex = buildParts[i].IndexOf(StringLookup.StringTable.Get(2448));
                        if (separatorIndex > 0 || buildParts[i].StartsWith(StringLookup.StringTable.Get(2458)))
                        {
                            // When only the prefix matched, separatorIndex is -1 and the 13
                            // characters are taken from the start of the token. Tokens that are
                            // too short are skipped by the catch.
                            buildDate = buildParts[i].Substring(separatorIndex + 1, 13);
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // Older files only hold a build date - map it to the release it belongs to
            if (!string.IsNullOrEmpty(buildDate))
            {
                try
                {
                    DateTime buildDateTime = DateTime.ParseExact(buildDate, StringLookup.StringTable.Get(2466), CultureInfo.InvariantCulture);

                    // The five ranges are contiguous and do not overlap. A date before the first
                    // or after the last, or one that does not match the exact format, falls
                    // through to an empty result.
                    if (buildDateTime >= new DateTime(2005, 12, 5) && buildDateTime <= new DateTime(2006, 9, 20))
                    {
                        return StringLookup.StringTable.Get(2496);
                    }

                    if (buildDateTime >= new DateTime(2006, 9, 21) && buildDateTime <= new DateTime(2007, 2, 28))
                    {
                        return StringLookup.StringTable.Get(2502);
                    }

                    if (buildDateTime >= new DateTime(2007, 3, 1) && buildDateTime <= new DateTime(2008, 2, 29))
                    {
                        return StringLookup.StringTable.Get(2508);
                    }

                    if (buildDateTime >= new DateTime(2008, 3, 1) && buildDateTime <= new DateTime(2009, 3, 16))
                    {
                        return StringLookup.StringTable.Get(2520);
                    }

                    if (buildDateTime >= new DateTime(2009, 3, 17) && buildDateTime <= new DateTime(2010, 3, 1))
                    {
                        return StringLookup.StringTable.Get(2532);
                    }
                }
                catch
                {
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the build date found in the build text, or DateTime.MinValue when the text is
        /// empty or no candidate token exists. The token after a looked-up label is preferred, then
        /// a token with a looked-up prefix. ParseExact throws when the cleaned text does not match
        /// the looked-up format, so callers see an exception instead of MinValue.
        /// </summary>
        private DateTime FGDatabaseEntryBldDateFromSaveBldPath_2014(string revitBuild)
        {
            if (string.IsNullOrEmpty(revitBuild))
            {
                return DateTime.MinValue;
            }

            string[] buildParts = revitBuild.Split(' ');
            string buildDate = string.Empty;

            for (int i = 0; i < buildParts.Length; i++)
            {
                if (buildParts[i].ToUpperInvariant().StartsWith(StringLookup.StringTable.Get(2416)))
                {
                    buildDate = buildParts[i + 1];
                    break;
                }
            }

            if (string.IsNullOrEmpty(buildDate))
            {
                for (int i = 0; i < buildParts.Length; i++)
                {
                    if (buildParts[i].ToUpperInvariant().StartsWith(StringLookup.StringTable.Get(2458)))
                    {
                        buildDate = buildParts[i];
                        break;
                    }
                }

                if (string.IsNullOrEmpty(buildDate))
                {
                    return DateTime.MinValue;
                }
            }

            buildDate = buildDate.Trim();
            // The cleanup removes a looked-up fragment and any trailing ')' before parsing,
            // because the token can carry that fragment and a closing parenthesis.
            buildDate = buildDate.Replace(StringLookup.StringTable.Get(2544), "");
            buildDate = buildDate.TrimEnd(')');

            return DateTime.ParseExact(buildDate, StringLookup.StringTable.Get(2466), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Blank build text, or text containing one looked-up token, gives Unknown. Text containing
        /// a second token gives x64, and any other non-blank text falls back to x86.
        /// </summary>
        private OperatingSystemPlatform CheckFileOperatingSystemPlatform(string revitBuild)
        {
            if (string.IsNullOrEmpty(revitBuild) || string.IsNullOrEmpty(revitBuild.Trim()) || revitBuild.ToUpperInvariant().Trim().Contains(StringLookup.StringTable.Get(2558)))
            {
                return OperatingSystemPlatform.Unknown;
            }

            if (revitBuild.Trim().ToUpperInvariant().Contains(StringLookup.StringTable.Get(2576)))
            {
                return OperatingSystemPlatform.x64;
            }

            return OperatingSystemPlatform.x86;
        }
    }   // class
}   // namespace
