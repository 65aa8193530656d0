/*
 * Reads and writes Revit shared parameters files by mapping them to and from a
 * SharedParametersFileDS. These are tab-separated text files made of section headers starting with
 * "*" followed by META, GROUP and PARAM data rows. The Load overloads create an empty dataset and
 * hand it to the Fill overloads. The four-argument Fill does all the parsing and records problems
 * with single parameters in an EventLoggingDS instead of throwing, while the three-argument Fill
 * turns that log into one text message. Save runs the reverse path: it rejects duplicate GUIDs,
 * and duplicate names unless allowed, then rebuilds the text section by section and overwrites the
 * target file.
 */
namespace TELBEZO.Revit.SharedParametersFileTools
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using TELBEZO.Revit.DashboardDataFactory;
    using TELBEZO.Util.LoggingTools;

    /// <summary>
    /// This class contains shared parameter file handling functions.
    /// </summary>
    public class SharedParametersFileFunctions
   {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharedParametersFileFunctions(string authorizationKey)
        {
            // The key is checked once here and nothing else in the class reads it afterward, so
            // every load, fill and save call runs on an instance that has already passed this
            // check.
            Common.ValidateAuthorizationKey(authorizationKey);
        }

        /// <summary>
        /// Load a shared parameters file into a SharedParameterFile dataset.
        /// It does not sort the parameters.
        /// </summary>
        /// <param name="sharedParametersFullFileName">The filename to load.</param>
        /// <param name="dataErrorsFound">A string showing any errors found.</param>
        /// <returns>Returns a SharedParameterFile dataset.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharedParametersFileDS Load(string sharedParametersFullFileName, ref string dataErrorsFound)
        {
            // A new dataset is filled each time, so the result never mixes rows from an earlier
            // load; Fill also clears it before parsing.
            SharedParametersFileDS dataSetToFill = new SharedParametersFileDS();

            // Errors for single parameters come back as one message in dataErrorsFound, which is
            // left as passed in when nothing was logged; an empty file name or a missing file
            // still throws.
            this.Fill(

                sharedParametersFullFileName,

                dataSetToFill,

                ref dataErrorsFound);

            return dataSetToFill;
        }
        
        /// <summary>
        /// Load a shared parameters file into a SharedParameterFile dataset.
        /// </summary>
        /// <param name="sharedParametersFullFileName">The filename to load.</param>
        /// <param name="skipParametersWithDuplicateGuid">Skip parameters whose GUID is already loaded.</param>
        /// <param name="log">The events logged while loading.</param>
        /// <returns>Returns a SharedParameterFile dataset.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharedParametersFileDS Load(
            string sharedParametersFullFileName,
            bool skipParametersWithDuplicateGuid,
            out EventLoggingDS log)
        {
            SharedParametersFileDS dataSetToFill
              = new SharedParametersFileDS();

            // This overload passes the duplicate-GUID choice through and hands back the raw event
            // log instead of a joined message.
            this.Fill(

                sharedParametersFullFileName, 

                dataSetToFill,

                skipParametersWithDuplicateGuid,
                out log );

            return dataSetToFill;
        }

        /// <summary>
        /// Creates a new instance of a populated SharedParametersFileDS. If you plan
        /// to use the data, then it is required to pull the Meta, Group, and others.
        /// </summary>
        /// <returns>
        /// Returns a SharedParametersFileDS with all tables prepopulated.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharedParametersFileDS CreateAndPrePopulateSharedParametersFileDS()
        {
            SharedParametersFileDS currentSharedParametersFileDS
              = null;

            // GetTempFileName creates an empty file with a unique name, which the embedded sample
            // is then written into so the regular file parser can read it.
            var newFileName = Path.GetTempFileName ();
            var dataErrorsFound = string.Empty;
            EmbeddedResourceTools.ExtractEmbeddedResource(
              Resources._2013_10_24SampleSharedParametersFile,
              newFileName);
            // Any parsing messages from the sample are gathered in dataErrorsFound but not
            // returned, so the caller only receives the filled dataset.
            currentSharedParametersFileDS = this.Load(newFileName, ref dataErrorsFound);

            // The temporary copy is needed only while loading; a failed delete is ignored so a
            // locked or already removed file does not stop the dataset from being returned.
            try
            {
                File.Delete(newFileName);
            }
            catch
            {
            }

            return currentSharedParametersFileDS;
        }

        /// <summary>
        /// Fills a data set with the shared parameters 
        /// from a file.
        /// </summary>
        /// <param name="sharedParametersFullFileName">The file to load.</param>
        /// <param name="dataSetToFill">Dataset to fill with load data.</param>
        /// <param name="dataErrorsFound">Any errors that were not thrown.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Fill(
            string sharedParametersFullFileName,
            SharedParametersFileDS dataSetToFill,
            ref string dataErrorsFound)
        {
            EventLoggingDS log;

            // The flag is fixed to false here, so parameters that reuse a GUID under another name
            // are reported as errors rather than skipped.
            this.Fill(
                sharedParametersFullFileName,
                dataSetToFill,
                false,
                out log );

            // Each logged event becomes one line of text; for example one duplicate GUID error and
            // one duplicate name warning give an Errors section of two lines after the file name.
            if (
                log != null
                && log.Event.Any ()
                )
            {
                var sb = new System.Text.StringBuilder();

                foreach (EventLoggingDS.EventRow dr in log.Event)
                {
                    sb.AppendLine(dr.Message);
                }

                if (sb.Length > 0)
                {
                  // dataErrorsFound is replaced, not appended to, so any text the caller passed in
                  // is lost whenever events exist.
                  dataErrorsFound
                    = string.Format(
                      "In shared params generation, Not All Params were processed.{0}File: {1}{0}Errors: {2}",
                      System.Environment.NewLine,
                      sharedParametersFullFileName,
                      sb);
                }
            }
        }

        /// <summary>
        /// Fills a shared parameter dataset with values from a
        /// shared parameter file.
        /// </summary>
        /// <param name="sharedParametersFullFileName">The shared params file to load.</param>
        /// <param name="dataSetToFill">The blank dataset to fill.</param>
        /// <param name="skipParametersWithDuplicateGuid">Skip parameters whose GUID is already loaded.</param>
        /// <param name="log">The events logged while loading.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Fill(
            string sharedParametersFullFileName,
            SharedParametersFileDS dataSetToFill,
            bool skipParametersWithDuplicateGuid,
            out EventLoggingDS log
        )
        {
            // These checks run before log is assigned, so an exception here leaves the caller
            // without a log.
            if (string.IsNullOrEmpty(sharedParametersFullFileName))
            {
                throw new ArgumentNullException(
                  "sharedParametersFullFileName");
            }

            if (dataSetToFill == null)
            {
                throw new ArgumentNullException(
                  "dataSetToFill");
            }

            var currentMsg = string.Empty;

            if (!File.Exists(sharedParametersFullFileName))
            {
                currentMsg = string.Format(
                  "Shared parameter file: {0} not found.",
                  sharedParametersFullFileName);

                throw new FileNotFoundException(
                  currentMsg,
                  sharedParametersFullFileName);
            }

            // Every event from this load goes into a single logger, whose dataset is handed out as
            // log only after parsing completes.
            log = null;
            var eventLoggingDSFunctions
              = new EventLoggingDSFunctions(
                Common.GetDataFileLabel(),
                true,
                true,
                true);

            // Clearing removes the rows of every table in the dataset, so filling a dataset that
            // was used before starts from empty.
            dataSetToFill.Clear();

            // The whole file is read up front; a pre-pass copies it line by line into csvLines so
            // a missing parameter header can be inserted before the main parse.
            var textLines = File.ReadAllLines(sharedParametersFullFileName);
            var csvLines = new List<string>();

            for (var ctr = 0; ctr < textLines.Length; ctr++)
            {
                csvLines.Add(textLines[ctr]);

                //Add the Params header if people have manually tampered with the file.
                if (textLines[ctr].ToUpperInvariant().StartsWith("*META"))
                {
                    // The header is inserted only when the *META line is directly followed by a
                    // *GROUP line, that is when no META data row sits between them, and it is
                    // placed right after the *META line. This gives later PARAM lines a
                    // ParamHeader row whose column flags they can update.
                    if (textLines.Length > (ctr + 1)
                          && textLines[ctr + 1].ToUpperInvariant().StartsWith("*GROUP"))
                    {
                        csvLines.Add("*PARAM	GUID	NAME	DATATYPE	DATACATEGORY	GROUP	VISIBLE	DESCRIPTION	USERMODIFIABLE	FROMDATABASE	ISTYPEPARAMETER");
                    }
                }
            }

            // paramHeaderRow tracks the most recent *PARAM header so each parameter row can clear
            // that header's optional column flags.
            SharedParametersFileDS.ParamHeaderRow paramHeaderRow = null;
            var includesTooltipText = false;
            var includesUserModifiable = false;
            var getParamHeaderRow = false;
            var strParamName = (string)null;

            // Parsing has two states: until the first line starting with "*", every line, blank
            // ones included, is kept verbatim as a file header row; after that, starred lines are
            // section headers and the others are data rows picked by their leading word.
            foreach (var csvLine in csvLines)
            {
                if (!getParamHeaderRow)
                {
                    if (csvLine.StartsWith("*"))
                    {
                        getParamHeaderRow = true;
                    }
                    else
                    {
                        var fileHeaderRow
                          = dataSetToFill.FileHeader.NewFileHeaderRow();
                        fileHeaderRow.OrigTextRow = csvLine;
                        dataSetToFill.FileHeader.AddFileHeaderRow(fileHeaderRow);
                        continue;
                    }
                }

                // Section header lines are stored as their original text and written back by Save
                // unchanged, apart from column names it may append to a *PARAM line.
                if (csvLine.StartsWith("*"))
                {
                    if (csvLine.StartsWith("*META"))
                    {
                        var metaHeaderRow
                          = dataSetToFill.MetaHeader.NewMetaHeaderRow();
                        metaHeaderRow.OrigTextRow = csvLine;
                        dataSetToFill.MetaHeader.AddMetaHeaderRow(metaHeaderRow);
                    }
                    else
                    {
                        if (csvLine.StartsWith("*GROUP"))
                        {
                            var groupHeaderRow
                              = dataSetToFill.GroupHeader.NewGroupHeaderRow();
                            groupHeaderRow.OrigTextRow = csvLine;
                            dataSetToFill.GroupHeader.AddGroupHeaderRow(
                              groupHeaderRow);
                        }
                        else
                        {
                            if (csvLine.StartsWith("*PARAM"))
                            {
                                paramHeaderRow
                                  = dataSetToFill.ParamHeader.NewParamHeaderRow();
                                paramHeaderRow.OrigTextRow = csvLine;
                                // Both flags start true for each header. Any later parameter row
                                // that lacks the column clears the flag. Save adds an unnamed column
                                // only when every row has it, and writes a named one for every row.
                                paramHeaderRow.IncludesTooltipTextColumn = true;
                                paramHeaderRow.IncludesUserModifiableColumn = true;
                                dataSetToFill.ParamHeader.AddParamHeaderRow(paramHeaderRow);
                            }
                        }
                    }
                }
                else
                {
                    // Fields are split on tabs. Body lines that start with none of PARAM, GROUP or
                    // META, such as blank or comment lines, are dropped here and are not written
                    // back by Save.
                    var fields = csvLine.Split('\t');

                    if (csvLine.StartsWith("PARAM"))
                    {
                        try
                        {
                            // strParamName is reset first so the outer catch can name the
                            // parameter when reading fails after the name field, and logs an empty
                            // name when it fails earlier.
                            strParamName = string.Empty;
                            var row = dataSetToFill.Parameter.NewParameterRow();
                            // Fields 0 to 6 are required; a short line throws an index error and a
                            // non-numeric group or visible value throws a format error, both
                            // logged by the outer catch with the parameter left out.
                            row.Prefix = fields[0];
                            row.GUID = fields[1];
                            row.Name = fields[2];
                            strParamName = fields[2];
                            row.DataType = fields[3];
                            row.DataCategory = fields[4];
                            row.GroupID = int.Parse(fields[5]);
                            row.Visible = int.Parse(fields[6]);

                            // The description is the eighth field. A row without it gets an empty
                            // tooltip and marks the current header as lacking the column, so Save
                            // then writes the column only if the header text already names it.
                            if (fields.Length > 7)
                            {
                                row.TooltipText = fields[7];
                            }
                            else
                            {
                                paramHeaderRow.IncludesTooltipTextColumn = false;
                                row.TooltipText = string.Empty;
                            }

                            // A missing or blank ninth field sets UserModifiable to 1 and clears
                            // the header flag the same way; for example a line of exactly eight
                            // fields keeps its description but gets UserModifiable 1 and clears
                            // only the user-modifiable flag.
                            if (
                                fields.Length > 8
                                && !string.IsNullOrWhiteSpace(fields[8])
                                )
                            {
                                row.UserModifiable = int.Parse(fields[8]);
                            }
                            else
                            {
                                paramHeaderRow.IncludesUserModifiableColumn = false;
                                row.UserModifiable = 1;
                            }

                            // Groups are looked up among rows already loaded, so a GROUP line has
                            // to appear earlier in the file than any parameter that refers to it;
                            // otherwise the parameter is logged as an error and not added.
                            var myGroupRow = dataSetToFill.Group.FindByID(row.GroupID);

                            if (myGroupRow == null)
                            {
                                currentMsg = string.Format(
                                  "{0} Group ID not found in shared params file {1}. Skipping parameter load",
                                  row.Name,
                                  row.GroupID);

                                eventLoggingDSFunctions
                                  .AddEventForCurrentUserAndComputer(
                                    SeverityLevel.Error,
                                    currentMsg,
                                    row.Name);
                            }
                            else
                            {
                                var isDuplicate = false;

                                // Each new row is compared with every parameter already added.
                                // Trimming applies only to the stored values, so the new GUID and
                                // name are compared as read from the file, ignoring case.
                                foreach (SharedParametersFileDS.ParameterRow dr
                                  in dataSetToFill.Parameter)
                                {
                                    // The same GUID with the same name is treated as a repeated
                                    // entry and dropped without any log message.
                                    if (dr.GUID.Trim().Equals(
                                      row.GUID,
                                      StringComparison.InvariantCultureIgnoreCase)
                                      && dr.Name.Trim().Equals(
                                      row.Name,
                                      StringComparison.InvariantCultureIgnoreCase)
                                      )
                                    {
                                        isDuplicate = true;
                                        break;
                                    }

                                    // The same GUID with a different name is logged as an error
                                    // when skipping is off, and the row is still offered to the
                                    // table; when skipping is on it is dropped silently. For
                                    // example stored abc with Width and a new ABC with Door Width
                                    // match on GUID under this comparison.
                                    if (dr.GUID.Trim().Equals(
                                      row.GUID,
                                      StringComparison.InvariantCultureIgnoreCase)
                                      )
                                    {
                                        if (!skipParametersWithDuplicateGuid)
                                        {
                                            currentMsg = string.Format(
                                              "Duplicate GUID: {0}",
                                              row.GUID);

                                            eventLoggingDSFunctions
                                              .AddEventForCurrentUserAndComputer(
                                                SeverityLevel.Error,
                                                currentMsg,
                                                row.Name);
                                    }
                                        else
                                        {
                                            isDuplicate = true;
                                            break;
                                        }
                                    }

                                    // A shared name with a different GUID is only a warning; the
                                    // scan continues and the row is still added, so one warning is
                                    // logged for each earlier row carrying that name.
                                    if (dr.Name.Trim().Equals(
                                      row.Name,
                                      StringComparison.InvariantCultureIgnoreCase)
                                      )
                                    {
                                        currentMsg = string.Format(
                                          "Warning: Duplicate Name: {0}",
                                          row.Name);

                                        eventLoggingDSFunctions
                                          .AddEventForCurrentUserAndComputer(
                                            SeverityLevel.Warning,
                                            currentMsg,
                                            row.Name);
                                    }
                                }

                                if (isDuplicate)
                                {
                                    continue;
                                }
                                else
                                {
                                    try
                                    {
                                        // A ConstraintException raised by the dataset drops the
                                        // row without a log entry, while any other error is logged
                                        // against the parameter name.
                                        dataSetToFill.Parameter.AddParameterRow(row);
                                    }
                                    catch (ConstraintException)
                                    {
                                        continue;
                                    }
                                    catch (Exception ex)
                                    {
                                        eventLoggingDSFunctions
                                          .AddEventForCurrentUserAndComputer(
                                            SeverityLevel.Error,
                                            ex.Message,
                                            row.Name);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            eventLoggingDSFunctions.AddEventForCurrentUserAndComputer(
                              SeverityLevel.Error,
                              ex.Message,
                              strParamName);
                        }
                    }
                    else
                    {
                        // GROUP and META lines are parsed outside any try block, so a short line
                        // or a non-numeric group ID here ends the whole load with an exception.
                        if (csvLine.StartsWith("GROUP"))
                        {
                            var groupRow = dataSetToFill.Group.NewGroupRow();
                            groupRow.Prefix = fields[0];
                            groupRow.ID = int.Parse(fields[1]);
                            groupRow.Name = fields[2];
                            dataSetToFill.Group.AddGroupRow(groupRow);
                        }
                        else
                        {
                            if (csvLine.StartsWith("META"))
                            {
                                SharedParametersFileDS.MetaRow metaRow = dataSetToFill.Meta.NewMetaRow();
                                metaRow.Prefix = fields[0];
                                metaRow.Version = fields[1];
                                metaRow.MinVersion = fields[2];
                                dataSetToFill.Meta.AddMetaRow(metaRow);
                            }
                        }
                    }
                }
            }

            // Reached only when the whole file was parsed; the log then holds every error and
            // warning raised above.
            log = eventLoggingDSFunctions.EventLoggingDS;
        }

        /// <summary>
        /// Save a shared parameter file to an output file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(
            SharedParametersFileDS dataSetToSave,
            string sharedParametersFullFileName,
            bool sortParamsByName
            )
        {
            // This short overload refuses duplicate names and never shows the report dialog.
            this.Save(
                dataSetToSave,
                sharedParametersFullFileName,
                sortParamsByName,
                false,
                false
                );
        }

        /// <summary>
        /// Builds the whole file text in memory and touches the target file only at the end, so a
        /// dataset rejected for duplicates leaves any existing file unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(
            SharedParametersFileDS dataSetToSave,
            string sharedParametersFullFileName,
            bool sortParamsByName,
            bool allowDuplicateParameterNames,
            bool showLogIfDuplicateParameterNamesFound
            )
        {
            if (string.IsNullOrEmpty(sharedParametersFullFileName))
            {
                throw new ArgumentNullException(
                  "sharedParametersFullFileName");
            }

            if (dataSetToSave == null)
            {
                throw new ArgumentNullException("dataSetToSave");
            }

            var log = new EventLoggingDSFunctions(
                Common.GetDataFileLabel(),
                true,
                true,
                true);
            var paramListNames = new List<string>();
            var paramGUIDs = new List<string>();
            var paramListDuplicateNames = new StringBuilder();
            var paramListDuplicateGUIDs = new StringBuilder();

            // Names and GUIDs are compared in upper case, so Width and WIDTH count as duplicates;
            // each repeat after the first is listed once per extra occurrence.
            foreach (SharedParametersFileDS.ParameterRow dr in dataSetToSave.Parameter)
            {
                if (paramListNames.Contains(dr.Name.ToUpperInvariant()))
                {
                    paramListDuplicateNames.AppendLine(dr.Name);

                    var currentMsg = string.Format(
                      "{0}: duplicated Shared Parameter name.",
                      dr.Name);

                    log.AddEventForCurrentUserAndComputer(
                      SeverityLevel.Warning,
                      currentMsg,
                      dr.Name);
                }
                else
                {
                    paramListNames.Add(dr.Name.ToUpperInvariant());
                }

                if (paramGUIDs.Contains(dr.GUID.ToUpperInvariant()))
                {
                    paramListDuplicateGUIDs.AppendLine(dr.GUID);
                }
                else
                {
                    paramGUIDs.Add(dr.GUID.ToUpperInvariant());
                }
            }

            var result = string.Empty;
            // Duplicate GUIDs always stop the save, while duplicate names stop it only when
            // allowDuplicateParameterNames is false. With both kinds present the exception message
            // lists the names first, then the GUIDs.
            if ( !allowDuplicateParameterNames
                && paramListDuplicateNames.Length > 0 )
            {
                result = "Duplicate Shared Parameter names found.:"
                  + Environment.NewLine + Environment.NewLine + paramListDuplicateNames
                  + Environment.NewLine;
            }

            if (paramListDuplicateGUIDs.Length > 0)
            {
                result += "Duplicate Shared Parameter GUIDs found.:"
                  + Environment.NewLine + Environment.NewLine + paramListDuplicateGUIDs;
            }

            if (result.Length > 0)
            {
                throw new Exception(result);
            }


            // Only duplicate-name warnings are logged above, so the report appears when such
            // duplicates were found, both flags are set and the save is going ahead; ShowDialog
            // blocks until the user closes it.
            if (
                showLogIfDuplicateParameterNamesFound
                && allowDuplicateParameterNames
                && log.EventLoggingDS.Event.Any ()
                )
            {
                var frm = new frmEventLoggingDSReport(
                  Common.GetDataFileLabel(),
                  new ReportViewerSettings(log.EventLoggingDS,
                  @"Warning: Duplicate Parameter names found in\r\nshared parameter list.",
                  true) );

                frm.ShowDialog();
            }

            // Sections are written in a fixed order: file header lines, meta header, meta rows,
            // group header, group rows, parameter header and parameter rows, each line ending with
            // Environment.NewLine.
            var sb = new System.Text.StringBuilder();

            foreach (SharedParametersFileDS.FileHeaderRow dr
              in dataSetToSave.FileHeader.Rows)
            {
                sb.Append(dr.OrigTextRow + System.Environment.NewLine);
            }

            foreach (SharedParametersFileDS.MetaHeaderRow dr
              in dataSetToSave.MetaHeader.Rows)
            {
                sb.Append(dr.OrigTextRow + System.Environment.NewLine);
            }

            foreach (SharedParametersFileDS.MetaRow dr
              in dataSetToSave.Meta.Rows)
            {
                sb.Append(
                  dr.Prefix + "\t"
                  + dr.Version + "\t" + dr.MinVersion + System.Environment.NewLine);
            }

            foreach (SharedParametersFileDS.GroupHeaderRow dr
              in dataSetToSave.GroupHeader.Rows)
            {
                sb.Append(dr.OrigTextRow + System.Environment.NewLine);
            }

            foreach (SharedParametersFileDS.GroupRow dr
              in dataSetToSave.Group.Rows)
            {
                sb.Append(
                  dr.Prefix + "\t"
                  + dr.ID.ToString() + "\t" + dr.Name + System.Environment.NewLine);
            }

            SharedParametersFileDS.ParamHeaderRow headerRow = null;
            var writeTooltipText = false;
            var writeUserModifiable = false;

            // The last header processed decides which optional fields every parameter row gets, so
            // the rows follow the header written just before them.
            foreach (var row in dataSetToSave.ParamHeader.Rows)
            {
                headerRow = (SharedParametersFileDS.ParamHeaderRow)row;
                var txtLine = headerRow.OrigTextRow;

                // For example a header ending in VISIBLE whose rows all had at least nine fields
                // gains both DESCRIPTION and USERMODIFIABLE; if one row lacked the ninth field,
                // USERMODIFIABLE is not appended and no row writes that value.
                if (
                    headerRow.IncludesTooltipTextColumn
                    && !txtLine.ToUpperInvariant().Contains("DESCRIPTION")
                )
                {
                    txtLine += "\tDESCRIPTION";
                }

                if (
                    headerRow.IncludesUserModifiableColumn
                    && !txtLine.ToUpperInvariant().Contains("USERMODIFIABLE")
                )
                {
                    txtLine += "\tUSERMODIFIABLE";
                }

                sb.Append(txtLine + System.Environment.NewLine);
                writeTooltipText = txtLine.ToUpperInvariant().Contains("DESCRIPTION");
                writeUserModifiable = txtLine.ToUpperInvariant().Contains("USERMODIFIABLE");
            }

            List<SharedParametersFileDS.ParameterRow> sortedParameterRows = null;

            // OrderBy uses the default string comparer, which is culture-aware; without sorting,
            // rows keep the order in which they were loaded or added.
            if (sortParamsByName)
            {
                sortedParameterRows = dataSetToSave.Parameter.OrderBy(p => p.Name).ToList();
            }
            else
            {
                sortedParameterRows = dataSetToSave.Parameter.ToList();
            }

            foreach (var dr in sortedParameterRows)
            {
                sb.Append(
                  dr.Prefix + "\t"
                  + dr.GUID + "\t" + dr.Name + "\t" + dr.DataType + "\t"
                  + dr.DataCategory + "\t"
                  + dr.GroupID.ToString() + "\t" + dr.Visible.ToString());

                if (writeTooltipText)
                {
                    sb.Append(
                      "\t" + dr.TooltipText);
                }

                if (writeUserModifiable)
                {
                    sb.Append("\t"
                      + dr.UserModifiable.ToString());
                }

                sb.Append(Environment.NewLine);
            }

            // The existing file is removed and the text written with Encoding.Unicode, giving a
            // UTF-16 file with a byte order mark.
            if (File.Exists(sharedParametersFullFileName))
            {
                File.Delete(sharedParametersFullFileName);
            }

            File.WriteAllText(sharedParametersFullFileName, sb.ToString(),
            Encoding.Unicode);

        }
    }
}
