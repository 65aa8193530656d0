using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.ExtensibleStorageTools;
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink
{
    /// <summary>
    /// Class to manage interactions with settings data.
    /// </summary>
    internal partial class SettingsFunctions
    {
        #region Export Settings Methods
        /// <summary>
        /// Allows the user to export (save) the current settings to a user settings file.
        /// </summary>
        /// <param name="userSettingsDS">The settings data.</param>
        /// <returns>The path to the file that the user settings file was saved to, else empty if canceled.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal string ExportSettings(UserSettings2DS userSettingsDS)
        {
            #region Input validation
            if (userSettingsDS == null)
            {
                throw new ArgumentNullException(Common.UserSettingsDSStr);
            }
            #endregion

            string xmlFilePath = string.Empty;

            // The flag is true when the dataset has no category rows; in that case nothing is
            // exported and the empty path is returned, just as on cancel.
            bool containsSettingForALinkedCategory = !userSettingsDS.Category.Any();
            if (containsSettingForALinkedCategory)
            {
                TaskDialog.Show(Localization.TaskDialogNoSettingsTitle,
                                Localization.TaskDialogNoSettingsMainContent,
                                TaskDialogCommonButtons.Ok);
                return xmlFilePath;
            }

            var saveDlg = new System.Windows.Forms.SaveFileDialog
            {
                Filter = string.Format(Localization.DialogFilterUserSettingsFilesFormatStr, Constants.SpreadsheetAddInSingle),
                Title = string.Format(Localization.FileDialogExportTitleRevitSpreadsheetLinkFormatStr, Constants.SpreadsheetAddInSingle)
            };

            bool xmlFileSelected = saveDlg.ShowDialog() == DialogResult.OK;
            if (xmlFileSelected)
            {
                xmlFilePath = saveDlg.FileName;

                // The SettingsInfo table is refreshed before writing, so the file records the
                // current document's info and version.
                SettingsInfoTableFunctions.UpdateSettingsInfoInSettingsFile(Common.GetActiveRevitDocument(), userSettingsDS);

                userSettingsDS.WriteXml(xmlFilePath);

                if (UserSettings.Default.LastSavedSettingsFilePath == null)
                {
                    UserSettings.Default.LastSavedSettingsFilePath = new System.Collections.Specialized.StringCollection();
                }
                // Index 0 holds the most recently saved path, so the list reads newest first.
                UserSettings.Default.LastSavedSettingsFilePath.Insert(0, xmlFilePath);

                Common.GetMainForm().RemoveAndInsertFileAtTopOfList(xmlFilePath, true);

                new TaskDialog(Localization.TaskDialogExportSettingsCompleteTitle)
                {
                    TitleAutoPrefix = true,
                    CommonButtons = TaskDialogCommonButtons.Ok,
                    MainInstruction = Localization.TaskDialogExportSettingsCompleteMainInstruction,
                    MainContent = string.Format(Localization.TaskDialogExportSettingsCompleteMainContentFormatStr, xmlFilePath)
                }.Show();
            }

            return xmlFilePath;
        } // end of ExportSettings() method

        /// <summary>
        /// Allows the user to export (save) the current settings to a user settings file specifing the settings options.
        /// </summary>
        /// <param name="revitDoc">The document.</param>
        /// <param name="userSettingsDS">The user settings data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void AdvancedExportSettings(Document revitDoc, UserSettings2DS userSettingsDS)
        {
            #region Input validation
            if (revitDoc == null)
            {
                throw new ArgumentNullException(Common.RevitDocumentStr);
            }
            if (userSettingsDS == null)
            {
                throw new ArgumentNullException(Common.UserSettingsDSStr);
            }
            #endregion

            var advancedSaveForm = new FormAdvancedSaveSettings(userSettingsDS);

            if (advancedSaveForm.ShowDialog() == DialogResult.OK) // export to a file
            {
                if (advancedSaveForm.IsSaveToFileSelected())
                {
                    SettingsFunctions.ExportSettings(userSettingsDS);
                }
                else // save to the project
                {
                    SettingsFunctions.AdvancedSaveSettingsToDocument(revitDoc,
                                                                     userSettingsDS);
                }
            }
        } // end of AdvancedExportSettings() method

        /// <summary>
        /// Allows the user to export (save) the current settings to the Revit project and sets certain advanced options.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="userSettingsDS">The user settings data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AdvancedSaveSettingsToDocument(Document doc,
                                                                  UserSettings2DS userSettingsDS)
        {
            #region Input validation
            if (doc == null)
            {
                throw new ArgumentNullException(Common.RevitDocumentStr);
            }
            if (userSettingsDS == null)
            {
                throw new ArgumentNullException(Common.UserSettingsDSStr);
            }
            #endregion

            // The flag is true when there are no category rows; the user is told and nothing is
            // stored in the project.
            bool containsSettingForALinkedCategory = !userSettingsDS.Category.Any();
            if (containsSettingForALinkedCategory)
            {
                TaskDialog.Show(Localization.TaskDialogNoSettingsTitle,
                                Localization.TaskDialogNoSettingsMainContent,
                                TaskDialogCommonButtons.Ok);
                return;
            }

            // We want to update the SettingsInfo table in the settings file.
            SettingsInfoTableFunctions.UpdateSettingsInfoInSettingsFile(doc, userSettingsDS);

            var settingsSavedInProject = new ProjectSettingsDS();
            // If the project holds no stored settings, an empty ProjectSettingsDS is passed to the
            // form, so it lists no names.
            if (DataStorageFunctions.DocumentStorageTools.IsDataStoredInDocument(doc))
            {
                settingsSavedInProject = DataStorageFunctions.RetrieveDataStoredInDocument(doc);
            }

            string selectedName = string.Empty;
            bool bSaveAsCopy = false;
            bool bDeleteSettingsAndCeaseToSaveSettingsInRevit = false;
            using (var advancedSaveForm = new FormSaveSettings(settingsSavedInProject))
            {
                // A save-as-copy choice counts as an action even when the form does not close with
                // OK; any other non-OK result leaves the project untouched.
                bool somethingHappenedInTheForm = advancedSaveForm.ShowDialog() == DialogResult.OK || advancedSaveForm.IsSaveAsCopySelected();
                if (!somethingHappenedInTheForm)
                {
                    return;
                }
                bSaveAsCopy = advancedSaveForm.IsSaveAsCopySelected();
                selectedName = advancedSaveForm.GetSelectedSettingName();
                bDeleteSettingsAndCeaseToSaveSettingsInRevit = advancedSaveForm.IsDeleteSettingsSelected();
            }

            // Are we saving a copy of the settings?
            if (!string.IsNullOrWhiteSpace(selectedName))
            {
                // We want to update the SettingsInfo table in the settings file.
                SettingsInfoTableFunctions.UpdateSettingsInfoInSettingsFile(doc, userSettingsDS);

                // Save copy of settings to settingsSavedInProject (this will replace an existing setting with the name if it already exists).
                string settingsAsXmlStr = string.Empty;
                using (var stringWriter = new StringWriter())
                {
                    userSettingsDS.WriteXml(stringWriter);
                    settingsAsXmlStr = stringWriter.ToString();
                }
                // Names act as keys here: an existing row with the same name has its XML replaced
                // rather than gaining a duplicate row.
                ProjectSettingsDS.SettingRow foundRow = settingsSavedInProject.Setting.FindByName(selectedName);
                if (foundRow != null)
                {
                    foundRow.UserSettingsDatasetAsXml = settingsAsXmlStr;
                }
                else
                {
                    settingsSavedInProject.Setting.AddSettingRow(selectedName, settingsAsXmlStr);
                }
            }

            string taskDialogStr = string.Empty;
            string mainInstruction = string.Empty;
            string mainContent = string.Empty;
            // The copied-settings message is shown only when save-as-copy was chosen without a
            // name; every other path uses the standard saved message.
            bool bShowCopiedSettingsMessage = bSaveAsCopy && string.IsNullOrWhiteSpace(selectedName);
            if (bShowCopiedSettingsMessage)
            {
                taskDialogStr = Localization.TaskDialogSaveCopiedSettingsToThisSpreadsheetTitle;
                mainInstruction = Localization.TaskDialogSaveCopiedSettingsToThisSpreadsheetMainInstruction;
                mainContent = Localization.TaskDialogSaveCopiedSettingsToThisSpreadsheetMainContent;
            }
            else
            {
                taskDialogStr = Localization.TaskDialogSaveSettingsToThisSpreadsheetTitle;
                mainInstruction = Localization.TaskDialogSaveSettingsToThisSpreadsheetMainInstruction;
                mainContent = Localization.TaskDialogSaveSettingsToThisSpreadsheetMainContent;
            }

            bool bDataStorageSuccess = true;
            // Deleting removes all stored settings, including the named copies just updated in
            // memory, so those are not kept.
            if (bDeleteSettingsAndCeaseToSaveSettingsInRevit) // Delete all data stored in Revit.
            {
                DataStorageFunctions.DocumentStorageTools.DeleteStoredDataFromDocument(doc);
            }
            else // Update Revit project data.
            {
                try
                {
                    DataStorageFunctions.StoreDataInDocument(doc, settingsSavedInProject);
                }
                catch (WorksharingException)
                {
                    // A worksharing failure skips both the auto-save and the confirmation dialog;
                    // the exception is not passed on.
                    bDataStorageSuccess = false;
                }
            }

            if (bDataStorageSuccess)
            {
                // The project is saved only after storage succeeded and only when the auto-save
                // user setting is on.
                if (UserSettings.Default.AutoSaveProject) doc.Save();

                new TaskDialog(taskDialogStr)
                {
                    TitleAutoPrefix = true,
                    CommonButtons = TaskDialogCommonButtons.Ok,
                    MainInstruction = mainInstruction,
                    MainContent = mainContent
                }.Show();
            }
        } // end of AdvancedSaveSettingsToDocument() method

        /// <summary>
        /// Allows the user to import (load) settings from a settings file.
        /// </summary>
        /// <param name="currUserSettingsDS">The existing settings.</param>
        /// <returns>The imported/loaded settings, else null if canceled.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UserSettings2DS ImportSettings(UserSettings2DS currUserSettingsDS)
        {
            #region Input validation
            if (currUserSettingsDS == null)
            {
                throw new ArgumentNullException(Common.UserSettingsDSStr);
            }
            #endregion

            // The user is asked only when categories are already loaded; answering No returns
            // null, so callers treat that the same as a cancelled dialog.
            if (currUserSettingsDS.Category.Rows.Count > 0 &&
                TaskDialog.Show(Localization.TaskDialogOverwriteCurrentSettingsTitle,
                                Localization.TaskDialogOverwriteCurrentSettingsMainContent,
                                TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
                                TaskDialogResult.Yes) == TaskDialogResult.No)
            {
                return null;
            }

            UserSettings2DS userSettingsDS = null;

            var openxmlDlg = new System.Windows.Forms.OpenFileDialog
            {
                CheckFileExists = true,
                Multiselect = false,
                Filter = string.Format(Localization.DialogFilterUserSettingsFilesFormatStr, Constants.SpreadsheetAddInSingle),
                Title = string.Format(Localization.FileDialogTitleImportRevitSpreadsheetLinkFormatStr, Constants.SpreadsheetAddInSingle)
            };

            bool xmlFileSelected = openxmlDlg.ShowDialog() == DialogResult.OK;
            if (xmlFileSelected)
            {
                // When no file is chosen, null is returned and the current settings stay as they
                // were.
                userSettingsDS = SettingsFunctions.ImportSettings(openxmlDlg.FileName, currUserSettingsDS);
            }

            return userSettingsDS;
        } // end of ImportSettings() method

        /// <summary>
        /// Allows the user to import (load) settings from a settings file.
        /// </summary>
        /// <param name="settingsFile">The settings file that was selected to load.</param>
        /// <param name="currUserSettingsDS">The existing settings.</param>
        /// <returns>The imported/loaded settings, else null if canceled.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UserSettings2DS ImportSettings(string settingsFile,
                                                       UserSettings2DS currUserSettingsDS)
        {
            bool bLoadTemplateWorksheetSuccessful = false;
            return SettingsFunctions.ImportSettings(settingsFile, currUserSettingsDS, out bLoadTemplateWorksheetSuccessful);
        }

        /// <summary>
        /// Allows the user to import (load) settings from a settings file.
        /// </summary>
        /// <param name="settingsFile">The settings file that was selected to load.</param>
        /// <param name="currUserSettingsDS">The existing settings.</param>
        /// <param name="bLoadTemplateWorksheetSuccessful">A value of <c>true</c> if the settings file successfully matched the current template worksheet; otherwise, <c>false</c>.</param>
        /// <returns>The imported/loaded settings, else null if canceled.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UserSettings2DS ImportSettings(string settingsFile,
                                                       UserSettings2DS currUserSettingsDS,
                                                   out bool bLoadTemplateWorksheetSuccessful)
        {
            #region Input validation
            if (string.IsNullOrWhiteSpace(settingsFile))
            {
                throw new ArgumentNullException(settingsFile);
            }
            if (currUserSettingsDS == null)
            {
                throw new ArgumentNullException(Common.UserSettingsDSStr);
            }
            #endregion

            bLoadTemplateWorksheetSuccessful = false;

            string message = string.Empty;
            // Only rooted paths are accepted; a relative path gets a message and null, not an
            // exception.
            if (!System.IO.Path.IsPathRooted(settingsFile))
            {
                message = string.Format(Localization.TaskDialogMessageSettingsFileShouldBeSpecifiedWithFullPathFormatStr,
                                        settingsFile);

                TaskDialog.Show(Localization.TaskDialogImportSettingsTitle,
                                message,
                                TaskDialogCommonButtons.Ok);

                return null;
            }
            if (!System.IO.File.Exists(settingsFile))
            {
                message = string.Format(Localization.TaskDialogMessageFileNotFoundFormatStr,
                                        settingsFile);

                TaskDialog.Show(Localization.TaskDialogFileNotFoundTitle,
                                message,
                                TaskDialogCommonButtons.Ok);

                return null;
            }

            // Clear currUserSettingsDS before reading the file.
            Common.GetMainForm().ClearDataset2(true, false, false, currUserSettingsDS);

            currUserSettingsDS.ReadXml(settingsFile);
            // AcceptChanges marks the loaded rows as unchanged, so later edits are the only
            // pending changes.
            currUserSettingsDS.AcceptChanges();

            // (Re-)Set the bask sortie columns in the settings file based on the current template worksheet (in the SpreadsheetManager DLL).
            bLoadTemplateWorksheetSuccessful = Common.GetExcelWorkbookManager().SetSettingsFileBaseSortieColumns(currUserSettingsDS);
            // The dataset is read from the same file a second time only when the base column call
            // reports success, so the loaded rows come from the file after that call.
            if (bLoadTemplateWorksheetSuccessful) // only re-read the file if it was updated
            {
                currUserSettingsDS.ReadXml(settingsFile);
                currUserSettingsDS.AcceptChanges();
            }

            // Version checks and any conversion from the older layout run after loading; a version
            // above 2 throws from there.
            UpdateCurrentSettingsDatasetWithSettingsDataFromImportedSettingsFile(currUserSettingsDS: currUserSettingsDS,
                                                                                 userSettingsDSFile: settingsFile,
                                                                                 importedUserSettingsXmlStr: null);

            // The main form is handed the same dataset instance that is returned.
            Common.GetMainForm().SetSettings(currUserSettingsDS);

            return currUserSettingsDS;
        } // end of ImportSettings() method

        /// <summary>
        /// Allows administrators to set default settings to upload to each Revit Add-Ins client.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="currUserSettingsDS">The existing settings.</param>
        /// <returns>The settings, else null if no settings are stored in the Revit project.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UserSettings2DS SetActiveRevitModelWithUploadToUserFunctionalityDefaultSettings(Document doc, UserSettings2DS currUserSettingsDS)
        {
            #region Input validation
            if (doc == null)
            {
                throw new ArgumentNullException(Common.RevitDocumentStr);
            }
            if (currUserSettingsDS == null)
            {
                throw new ArgumentNullException(Common.UserSettingsDSStr);
            }
            #endregion

            // Check whether we may overwrite the current settings.
            if (!Common.AreLoadSettingsConfirmationMessagesSuppressed() &&
                currUserSettingsDS.Category.Rows.Count > 0 &&
                TaskDialog.Show(Localization.TaskDialogOverwriteCurrentSettingsTitle,
                                Localization.TaskDialogOverwriteCurrentSettingsForUploadToUserCommonSettingMainContent,
                                TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
                                TaskDialogResult.Yes) == TaskDialogResult.No)
            {
                // Declining returns the unchanged settings, not null, so the caller keeps what is
                // loaded; null is kept for the case where the project stores nothing.
                return currUserSettingsDS;
            }

            if (!DataStorageFunctions.DocumentStorageTools.IsDataStoredInDocument(doc))
            {
                // Settings in the older schema-map format are moved into the current storage
                // first, so the check below can find them.
                RetrieveOldProjectSettingsSaveFormatForDocumentAndAddToCurrentSavingMechanism(doc);
            }
            if (DataStorageFunctions.DocumentStorageTools.IsDataStoredInDocument(doc))
            {
                string settingsAsXmlStr = SettingsFunctions.GetSettingsAsXmlStrFromProjectSettings(DataStorageFunctions.RetrieveDataStoredInDocument(doc));
                // An empty string means the user cancelled the selection form or no matching row
                // was found; the current settings are then left untouched.
                if (!string.IsNullOrWhiteSpace(settingsAsXmlStr))
                {
                    Common.GetMainForm().ClearDataset2(true, false, false, currUserSettingsDS);
                    UpdateCurrentSettingsDatasetWithSettingsXmlStr(currUserSettingsDS, settingsAsXmlStr);
                }
            }
            else // nothing is uploaded to this Revit project
            {
                string message = string.Format(Localization.TaskDialogNoSettingsUploadedToRevitProjectMainContentFormatStr, Constants.SpreadsheetAddInSingle);
                TaskDialog.Show(Localization.TaskDialogNoSettingsUploadedToRevitProjectTitle, message);
                currUserSettingsDS = null;
            }

            return currUserSettingsDS;
        } // end of SetActiveRevitModelWithUploadToUserFunctionalityDefaultSettings() method

        /// <summary>
        /// Gets the settings stored in the Project Information element of a Revit document.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>The stored settings keyed by setting name; empty if none are stored.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IDictionary<string, string> GetSettingsDictionaryFromDocument(Document doc)
        {
            #region Input validation
            if (doc == null)
            {
                throw new ArgumentNullException(Common.RevitDocumentStr);
            }
            #endregion

            IDictionary<string, string> settingsDictionary = new Dictionary<string, string>();

            Schema schema = SettingsFunctions.GetRevitDataStorageSchema(doc);
            if (schema == null)
            {
                return settingsDictionary;
            }

            Entity entity = doc.ProjectInformation.GetEntity(schema);
            // An entity whose SchemaGUID is the empty Guid is treated as no data stored on Project
            // Information.
            if (entity == null ||
                entity.SchemaGUID == new Guid())
            {
                return settingsDictionary;
            }

            Field field = schema.GetField(Constants.PmsParameterName);
            if (field == null)
            {
                return settingsDictionary;
            }

            // A simple field holds a single XML string, filed under the default setting name; a
            // map field already holds name-to-XML pairs.
            switch (field.ContainerType)
            {
                case ContainerType.Simple:
                    string settingsXml = entity.Get<string>(field);
                    if (!string.IsNullOrWhiteSpace(settingsXml) &&
                        !settingsDictionary.ContainsKey(Constants.DefaultSettingName))
                    {
                        settingsDictionary.Add(Constants.DefaultSettingName, settingsXml);
                    }
                    break;
                case ContainerType.Map:
                    // The stored map replaces the local dictionary outright, so the result is
                    // whatever Revit returns for that field.
                    settingsDictionary = entity.Get<IDictionary<string, string>>(field);
                    break;
            }

            return settingsDictionary;
        } // end of GetSettingsDictionaryFromDocument() method

        /// <summary>
        /// Updates the current settings with settings given as an XML string.
        /// </summary>
        /// <param name="currUserSettingsDS">The existing settings.</param>
        /// <param name="settingsAsXmlStr">The user settings as an XML string.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateCurrentSettingsDatasetWithSettingsXmlStr(UserSettings2DS currUserSettingsDS, string settingsAsXmlStr)
        {
            bool bLoadTemplateWorksheetSuccessful = false;
            UpdateCurrentSettingsDatasetWithSettingsXmlStr(currUserSettingsDS, settingsAsXmlStr, out bLoadTemplateWorksheetSuccessful);
        }

        /// <summary>
        /// Updates the current settings with settings given as an XML string.
        /// </summary>
        /// <param name="currUserSettingsDS">The existing settings.</param>
        /// <param name="settingsAsXmlStr">The user settings as an XML string.</param>
        /// <param name="bLoadTemplateWorksheetSuccessful">A value of <c>true</c> if the settings successfully matched the current template worksheet; otherwise, <c>false</c>.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateCurrentSettingsDatasetWithSettingsXmlStr(UserSettings2DS currUserSettingsDS, string settingsAsXmlStr, out bool bLoadTemplateWorksheetSuccessful)
        {
            #region Input validation
            if (string.IsNullOrWhiteSpace(settingsAsXmlStr))
            {
                throw new ArgumentNullException(settingsAsXmlStr);
            }
            if (currUserSettingsDS == null)
            {
                currUserSettingsDS = new UserSettings2DS();
            }
            #endregion

            bLoadTemplateWorksheetSuccessful = false;

            // A StringReader cannot be rewound, so a second reader is created below for the
            // re-read.
            var stringReader = new StringReader(settingsAsXmlStr);
            currUserSettingsDS.ReadXml(stringReader);
            currUserSettingsDS.AcceptChanges();

            // The dataset is read again from the XML string only when this call reports success,
            // matching the file-based import.
            bLoadTemplateWorksheetSuccessful = Common.GetExcelWorkbookManager().SetSettingsFileBaseSortieColumns(currUserSettingsDS);
            if (bLoadTemplateWorksheetSuccessful) // only re-read the settings if they were updated
            {
                stringReader = new StringReader(settingsAsXmlStr);
                currUserSettingsDS.ReadXml(stringReader);
                currUserSettingsDS.AcceptChanges();
            }

            // Passing the XML string instead of a file path makes any conversion read the older
            // layout from this string, and sets which source an error message names.
            UpdateCurrentSettingsDatasetWithSettingsDataFromImportedSettingsFile(currUserSettingsDS: currUserSettingsDS,
                                                                                 userSettingsDSFile: null,
                                                                                 importedUserSettingsXmlStr: settingsAsXmlStr);

            Common.GetMainForm().SetSettings(currUserSettingsDS);
        } // end of UpdateCurrentSettingsDatasetWithSettingsXmlStr() method

        /// <summary>
        /// Gets the Revit schema Type object used when dealing with the hidden parameters in the Project Information element.
        /// </summary>
        /// <param name="doc">The document whose stored settings are read, or null for any.</param>
        /// <returns>The Revit schema Type object used when dealing with the hidden parameters in the Project Information element.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Schema GetRevitDataStorageSchema(Document doc = null)
        {
            Schema schema = null;

            IList<Schema> schemaList = Schema.ListSchemas();
            foreach (Schema sch in schemaList)
            {
                // The schema is matched by name, not GUID: the one that has an entity in doc is
                // preferred, else the first one found in the session is used.
                if (sch.SchemaName.Equals(Constants.SettingsSchemaName))
                {
                    if (schema == null)
                    {
                        schema = sch;
                    }

                    if (doc == null || doc.ProjectInformation.GetEntity(sch)?.IsValid() == true)
                    {
                        schema = sch;
                        break;
                    }
                }
            }

            return schema;
        } // end of GetRevitDataStorageSchema() method

        /// <summary>
        /// Converts the settings stored in a Revit document to a newly registered schema that stores them as a map field.
        /// </summary>
        /// <param name="doc">The document.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ConvertRevitSchemaSettingsToMapField(Document doc)
        {
            // This looks the schema up by its fixed GUID; if it is not registered, there is
            // nothing to convert.
            Schema schema = Schema.Lookup(SettingsFunctions.GetSchemaGuid());
            if (schema == null)
            {
                return;
            }

            Entity entity = doc.ProjectInformation.GetEntity(schema);
            if (entity == null)
            {
                // A registered schema with no entity on Project Information is still erased so it
                // does not linger.
                SettingsFunctions.TryToEraseSchema(schema, doc);
                return;
            }

            IDictionary<string, string> settingsDictionary = new Dictionary<string, string>();
            Field field = schema.GetField(Constants.PmsParameterName);
            if (field != null)
            {
                switch (field.ContainerType)
                {
                    case ContainerType.Simple:
                        // A simple field's single string becomes one entry under the default
                        // setting name.
                        settingsDictionary.Add(Constants.DefaultSettingName, entity.Get<string>(field));
                        break;
                    case ContainerType.Map:
                        IDictionary<string, string> storedDictionary = entity.Get<IDictionary<string, string>>(field);
                        if (storedDictionary != null &&
                            storedDictionary.Count > 0)
                        {
                            // An empty or null map leaves the dictionary empty, so no new schema
                            // is created below.
                            settingsDictionary = storedDictionary;
                        }
                        break;
                }
            }

            // The old schema has to be erased before a new one with the same name is registered;
            // its data survives only in the local dictionary read above.
            SettingsFunctions.TryToEraseSchema(schema, doc);

            if (settingsDictionary.Count > 0)
            {
                // The replacement schema gets a fresh random GUID, so it never matches the fixed
                // GUID looked up above.
                schema = SettingsFunctions.GetAndRegisterABrandNewSchemaForDocument(doc);
                using (Transaction trans = new Transaction(doc, Constants.SettingTransactionSchemaUpdateTransactionName))
                {
                    try
                    {
                        if (trans.Start() == TransactionStatus.Started)
                        {
                            entity = new Entity(schema);
                            field = schema.GetField(Constants.PmsParameterName);
                            entity.Set<IDictionary<string, string>>(field, settingsDictionary);
                            doc.ProjectInformation.SetEntity(entity);
                            trans.Commit();
                        }
                    }
                    catch
                    {
                        if (trans.HasStarted())
                        {
                            trans.RollBack();
                        }
                    }
                }
            }
        } // end of ConvertRevitSchemaSettingsToMapField() method

        /// <summary>
        /// Sets the template worksheet path in the settings.
        /// </summary>
        /// <param name="templateWorksheetPath">The path to the template worksheet file.</param>
        /// <param name="userSettingsDS">The settings data.</param>
        /// <returns>The template worksheet row holding the path.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UserSettings2DS.TemplateWorkseetRow SetTemplateWorksheetPath(string templateWorksheetPath, UserSettings2DS userSettingsDS)
        {
            #region Input validation
            if (string.IsNullOrWhiteSpace(templateWorksheetPath))
            {
                throw new ArgumentNullException(templateWorksheetPath);
            }
            if (!System.IO.File.Exists(templateWorksheetPath))
            {
                throw new Exception(string.Format(Localization.ExceptionTemplateWorksheetFileNotFoundFormatStr, templateWorksheetPath));
            }
            if (userSettingsDS == null)
            {
                throw new ArgumentNullException(Common.UserSettingsDSStr);
            }
            #endregion

            UserSettings2DS.TemplateWorkseetRow templateWorksheetRow = null;
            // More than one template row is reduced to none, so from here on the table holds at
            // most one row.
            if (userSettingsDS.TemplateWorkseet.Count > 1)
            {
                userSettingsDS.TemplateWorkseet.Clear();
            }
            if (userSettingsDS.TemplateWorkseet.Count > 0)
            {
                templateWorksheetRow = userSettingsDS.TemplateWorkseet[0];
                templateWorksheetRow.Path = templateWorksheetPath;
            }
            else
            {
                templateWorksheetRow = userSettingsDS.TemplateWorkseet.AddTemplateWorkseetRow(templateWorksheetPath);
            }

            return templateWorksheetRow;
        } // end of SetTemplateWorksheetPath() method

        /// <summary>
        /// Retrieves the old save format project settings for a Revit document and stores them with the current settings saving mechanism.
        /// </summary>
        /// <param name="doc">The document.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RetrieveOldProjectSettingsSaveFormatForDocumentAndAddToCurrentSavingMechanism(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException(Common.RevitDocumentStr);
            }

            if (DataStorageFunctions.DocumentStorageTools.IsDataStoredInDocument(doc))
            {
                // Once data exists in the current storage, the older map field is never read
                // again, so migration happens once per document.
                return; // nothing to do as it is already uploaded to the current data storage format
            }

            Schema schema = SettingsFunctions.GetRevitDataStorageSchema(doc);

            if (schema == null)
            {
                return;
            }

            Element ds = doc.ProjectInformation;

            Entity entity = ds.GetEntity(schema);

            if (entity == null ||
                entity.SchemaGUID == new Guid())
            {
                return;
            }

            Field field = schema.GetField(Constants.PmsParameterName);

            if (field != null &&
                field.ContainerType == ContainerType.Map)
            {
                // Only a map field is read here; a simple-field schema is not migrated by this
                // path.
                IDictionary<string, string> settingsDictionary = entity.Get<IDictionary<string, string>>(field);

                if (settingsDictionary != null &&
                    settingsDictionary.Count > 0)
                {
                    var settingsDS = new ProjectSettingsDS();
                    foreach (var kvPair in settingsDictionary)
                    {
                        settingsDS.Setting.AddSettingRow(kvPair.Key, kvPair.Value);
                    }
                    // AcceptChanges is called before storing so the rows are written as unchanged.
                    settingsDS.AcceptChanges();

                    DataStorageFunctions.StoreDataInDocument(doc, settingsDS);
                }
            }
        } // end of RetrieveOldProjectSettingsSaveFormatForDocumentAndAddToCurrentSavingMechanism() method

        /// <summary>
        /// Gets the settings as an XML string given a Project Settings object (data set).
        /// </summary>
        /// <param name="settingsDS">The ProjectSettingsDS object.</param>
        /// <returns>The settings as an XML string if there is only one setting stored in the dataset, else the settings the user selected; if canceled <see cref="string.Empty"/> is returned.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static private string GetSettingsAsXmlStrFromProjectSettings(ProjectSettingsDS settingsDS)
        {
            #region Input validation
            if (settingsDS == null)
            {
                throw new ArgumentNullException(Localization.DataSetForSettingsToLoadMainStr);
            }
            #endregion

            string settingsAsXmlStr = string.Empty;
            string settingsName = string.Empty;
            // A single stored setting is used without prompting; zero or several rows open the
            // selection form.
            if (settingsDS.Setting.Rows.Count == 1)
            {
                settingsAsXmlStr = settingsDS.Setting.First<ProjectSettingsDS.SettingRow>().UserSettingsDatasetAsXml;
            }
            else
            {
                using (var formLoad = new FormLoadSettings(settingsDS))
                {
                    if (formLoad.ShowDialog() != DialogResult.OK)
                    {
                        return settingsName; // returns empty
                    }
                    settingsName = formLoad.GetSelectedSettingName();
                }

                // Name matching is an exact, case-sensitive Equals; no match leaves the result
                // empty.
                ProjectSettingsDS.SettingRow selectedSettingRow = settingsDS.Setting.FirstOrDefault(s => s.Name.Equals(settingsName));
                if (selectedSettingRow != null &&
                    selectedSettingRow.Name.Equals(settingsName))
                {
                    settingsAsXmlStr = selectedSettingRow.UserSettingsDatasetAsXml;
                }
            }
            return settingsAsXmlStr;
        } // end of GetSettingsAsXmlStrFromProjectSettings() method

        /// <summary>
        /// Gets the GUID of the schema used for storing the settings in a Revit model.
        /// </summary>
        /// <returns>The GUID of the schema used for storing the settings in a Revit model.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static private Guid GetSchemaGuid()
        {
            return new Guid(Constants.SchemaGUIDString);
        } // end of GetSchemaGuid() method

        /// <summary>
        /// Determines whether a schema is a valid data containing schema for this add-in.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <returns><c>true</c> if the schema is a valid data containing schema for this add-in; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static private bool IsValidSchema(Schema schema)
        {
            #region Input validation
            if (schema == null)
            {
                throw new ArgumentNullException(Localization.SchemaForSettingsToLoadMainStr);
            }
            #endregion

            // There is only one parameter in the schema for this add-in.
            Field field1 = schema.GetField(Constants.PmsParameterName);
            // Only a schema whose settings field is a simple string counts as valid here;
            // map-field schemas return false.
            if (field1 != null &&
                field1.ContainerType == ContainerType.Simple)
            {
                return true;
            }
            else // not valid for this add-in
            {
                return false;
            }
        } // end of IsValidSchema() method

        /// <summary>
        /// Gets the settings from a Revit document.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="doc">The document.</param>
        /// <returns>The settings in XML format if found, else empty.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static private string GetSettingsXmlStrFromDocument(Schema schema, Document doc)
        {
            #region Input validation
            if (schema == null)
            {
                throw new ArgumentNullException(Localization.SchemaForSettingsToLoadMainStr);
            }
            #endregion

            var settingsXmlStr = string.Empty;
            if (SettingsFunctions.IsValidSchema(schema))
            {
                // Any read failure is swallowed and reported as an empty string.
                try
                {
                    Element ds = doc.ProjectInformation;

                    Entity entity = ds.GetEntity(schema);
                    Field field1 = schema.GetField(Constants.PmsParameterName);

                    if (entity != null &&
                        field1 != null)
                    {
                        string settingsXml = entity.Get<string>(field1);
                        if (!string.IsNullOrWhiteSpace(settingsXml))
                        {
                            settingsXmlStr = settingsXml;
                        }
                    }
                }
                catch
                {
                }
            }
            return settingsXmlStr;
        } // end of GetSettingsXmlStrFromDocument() method

        /// <summary>
        /// Gets a new schema to use when storing project settings in the Revit model.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>A new schema to use when storing project settings in the Revit model.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static private Schema GetAndRegisterABrandNewSchemaForDocument(Document doc)
        {
            #region Input validation
            if (doc == null)
            {
                throw new ArgumentNullException(Common.RevitDocumentStr);
            }
            #endregion

            // First, just make sure the schema does not already exist.
            Schema oldSchema = SettingsFunctions.GetRevitDataStorageSchema();
            if (oldSchema != null)
            {
                SettingsFunctions.TryToEraseSchema(oldSchema, doc);
            }

            // Each call creates a schema with a new random GUID, so schemas from separate calls
            // never share an identity.
            SchemaBuilder schemaBldr = new SchemaBuilder(Guid.NewGuid());
            schemaBldr.SetSchemaName(Constants.SettingsSchemaName);
            schemaBldr.SetReadAccessLevel(Autodesk.Revit.DB.ExtensibleStorage.AccessLevel.Public);
            schemaBldr.SetWriteAccessLevel(Autodesk.Revit.DB.ExtensibleStorage.AccessLevel.Public);
            // The field maps setting names to settings XML strings, both keys and values being
            // strings.
            schemaBldr.AddMapField(Constants.PmsParameterName,
                                   typeof(string),
                                   typeof(string)).SetDocumentation(Localization.MapFieldSchemaBuilderDocumentationForRevitModelStr); // Must be non-null.

            return schemaBldr.Finish();
        } // end of GetAndRegisterABrandNewSchemaForDocument() method

        /// <summary>
        /// Tries to erase a schema and leave its data storage ready to be rebuilt again.
        /// </summary>
        /// <param name="schema">The schema.</param>
        /// <param name="doc">The document.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static private void TryToEraseSchema(Schema schema,
                                             Document doc)
        {
            #region Input validation
            if (schema == null)
            {
                throw new ArgumentNullException(Localization.SchemaForSettingsToLoadMainStr);
            }
            if (doc == null)
            {
                throw new ArgumentNullException(Common.RevitDocumentStr);
            }
            #endregion

            using (Transaction trans = new Transaction(doc, Constants.SettingTransactionSchemaTransactionName))
            {
                if (trans.Start() == TransactionStatus.Started)
                {
                    try
                    {
                        // The true argument asks Revit to erase even where the schema's write
                        // access would otherwise block it.
                        Schema.EraseSchemaAndAllEntities(schema, true);
                        trans.Commit();
                    }
                    catch
                    {
                        if (trans.HasStarted())
                        {
                            trans.RollBack();
                        }

                        // Unlike the conversion method, a failure here is rolled back and then
                        // rethrown to the caller.
                        throw;
                    }
                }
            }
        } // end of TryToEraseSchema() method

        /// <summary>
        /// Checks the version of the current settings and converts them from an older settings version if needed.
        /// </summary>
        /// <param name="currUserSettingsDS">The existing settings.</param>
        /// <param name="userSettingsDSFile">The settings file that the settings were imported from.</param>
        /// <param name="importedUserSettingsXmlStr">The settings as an XML string that were imported from the project.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static private void UpdateCurrentSettingsDatasetWithSettingsDataFromImportedSettingsFile(UserSettings2DS currUserSettingsDS,
                                                                                                 string userSettingsDSFile,
                                                                                                 string importedUserSettingsXmlStr)
        {
            #region Input validation
            if (currUserSettingsDS == null)
            {
                throw new ArgumentNullException(Common.UserSettingsDSStr);
            }
            #endregion

            // Check settings versions to see if we need to convert everything first.
            bool bNeedToConvertTheseSettings = false;
            // Settings with no SettingsInfo row are treated as the older layout and always
            // converted below.
            if (currUserSettingsDS.SettingsInfo.Count > 0) // only do this if the settings file contains the SettingsInfo table
            {
                UserSettings2DS.SettingsInfoRow settingsInfoForTheseSettings = currUserSettingsDS.SettingsInfo[0];
                // Schema versions 0 and 1 are converted; version 2 is the current layout and is
                // kept as read.
                if (settingsInfoForTheseSettings.SchemaVersion == 0 ||
                    settingsInfoForTheseSettings.SchemaVersion == 1)
                {
                    bNeedToConvertTheseSettings = true;
                }
                // A version above 2 stops the load with an exception whose message names either
                // the file or the project as the source.
                if (settingsInfoForTheseSettings.SchemaVersion > 2) // we won't load settings with a version higher than what we know of
                {
                    string fileIdentifier = string.Empty;
                    if (!string.IsNullOrWhiteSpace(userSettingsDSFile)) // settings were imported from a file
                    {
                        string fileName = System.IO.Path.GetFileNameWithoutExtension(userSettingsDSFile);
                        fileIdentifier = string.Format(Localization.MessageInSettingsVersionNoGreaterThanAddInVersionFromFileStr,
                                                       fileName,
                                                       Constants.SpreadsheetAddInSingle);
                    }
                    // If both sources are given, the project message overwrites the file message.
                    if (!string.IsNullOrWhiteSpace(importedUserSettingsXmlStr)) // settings were imported from the project
                    {
                        fileIdentifier = string.Format(Localization.MessageInSettingsVersionNoGreaterThanAddInVersionFromProjectStr,
                                                       Constants.SpreadsheetAddInSingle);
                    }
                    throw new Exception(fileIdentifier);
                }
            }

            // Update settings to active settings.
            if (currUserSettingsDS.SettingsInfo.Count == 0 ||
                bNeedToConvertTheseSettings)
            {
                // The older layout is read from the original source again, because the current
                // dataset cannot hold the old tables.
                var backupUserSettingsDS = new UserSettingsDS();

                // First get either settings file or settings from project (should only be one contained in the other).
                if (!string.IsNullOrWhiteSpace(userSettingsDSFile))
                {
                    backupUserSettingsDS.ReadXml(userSettingsDSFile);
                }
                // Both reads would go into the same dataset, so normally only one source is
                // passed.
                if (!string.IsNullOrWhiteSpace(importedUserSettingsXmlStr))
                {
                    using (var sw = new StringReader(importedUserSettingsXmlStr))
                    {
                        backupUserSettingsDS.ReadXml(sw);
                    }
                }

                SettingsFunctions.SetUserSettings2DSValuesToCurrentSettingsFromOlderUserSettingsVersion(backupUserSettingsDS, currUserSettingsDS);
            }
        } // end of UpdateCurrentSettingsDatasetWithSettingsDataFromImportedSettingsFile() method

        /// <summary>
        /// Sets a v2 UserSettings2DS set of values to the current settings.
        /// </summary>
        /// <param name="userSettingsDS">The settings from an older settings version.</param>
        /// <param name="currUserSettingsDS">The current set of settings in this add-in.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static private void SetUserSettings2DSValuesToCurrentSettingsFromOlderUserSettingsVersion(UserSettingsDS userSettingsDS,
                                                                                                  UserSettings2DS currUserSettingsDS)
        {
            #region Input validation
            if (userSettingsDS == null)
            {
                throw new ArgumentNullException(nameof(userSettingsDS));
            }
            if (currUserSettingsDS == null)
            {
                throw new ArgumentNullException(nameof(currUserSettingsDS));
            }
            #endregion

            // Clear settings tables.
            currUserSettingsDS.Clear();

            // SettingsInfo is written first so the converted settings carry the current version
            // and will not be converted again.
            SettingsInfoTableFunctions.UpdateSettingsInfoInSettingsFile(Common.GetActiveRevitDocument(), currUserSettingsDS);

            // Do a deep copy of the settings information into the UserSettings2DS data set.
            foreach (UserSettingsDS.CategoryRow oldCategoryRow in userSettingsDS.Category)
            {
                try
                {
                    // All state flags start as false, so the converted settings look freshly
                    // loaded and not yet written or checked.
                    UserSettings2DS.CategoryRow newCategoryRow = currUserSettingsDS.Category.AddCategoryRow(oldCategoryRow.ElementID,
                                                                                                            hasThisCategoryBeenUpdatedAndWrittenToSpreadsheetInThisUploadFromRevitDocument: false,
                                                                                                            oldCategoryRow.Name,
                                                                                                            oldCategoryRow.IsSchedule,
                                                                                                            oldCategoryRow.IsKeySchedule,
                                                                                                            isRevitEnvironmentAndDataTypeInDBandDataTypeInSpreadsheetAllIdenticalInEveryWay: false);

                    // Child rows point to the new category by its ElementID, so a category that
                    // failed to add skips all of its children through the outer catch.
                    foreach (UserSettingsDS.ParameterRow oldParameterRow in oldCategoryRow.GetParameterRows())
                    {
                        try
                        {
                            currUserSettingsDS.Parameter.AddParameterRow(oldParameterRow.Name,
                                                                         oldParameterRow.IsInstance,
                                                                         newCategoryRow.ElementID,
                                                                         hasThisParameterIdBeenSetBySpreadsheetLinkAfterParsingRevitModel: false,
                                                                         oldParameterRow.IsCalculated,
                                                                         oldParameterRow.Formula);
                        }
                        catch
                        {
                            // Duplicate column names or null column names could be attempted here, so we'll ignore these exceptions for now because if they're a problem
                            // they will be caught later in the validation for the settings, and more information will be given to the user at that time as to what to do in this situation.
                        }
                    }

                    foreach (UserSettingsDS.LevelFilterRow oldLevelFilterRow in oldCategoryRow.GetLevelFilterRows())
                    {
                        try
                        {
                            currUserSettingsDS.LevelFilter.AddLevelFilterRow(oldLevelFilterRow.LevelName,
                                                                             newCategoryRow.ElementID,
                                                                             hasThisLevelFilterBeenUpdatedAndIsValidSoAddToSpreadsheet: false);
                        }
                        catch
                        {
                            // Duplicate level names could be added, and those are when exceptions will get thrown, so we'll ignore the exceptsions because
                            // they will be caught later in the validation for the settings, and more information will be given to the user at that time as to what to do in this situation.
                        }
                    }

                    foreach (UserSettingsDS.FilterRow oldFilterRow in oldCategoryRow.GetFilterRows())
                    {
                        try
                        {
                            currUserSettingsDS.Filter.AddFilterRow(newCategoryRow.ElementID,
                                                                   hasThisFilterBooleanLogicHashCodeBeenUpdatedInSubsRecMap: false,
                                                                   oldFilterRow.IsDesignOptionPrimaryFilterEnabled,
                                                                   oldFilterRow.IsActiveViewFilterEnabled,
                                                                   oldFilterRow.LogicalFilterAny,
                                                                   oldFilterRow.IsLevelFilterEnabled,
                                                                   oldFilterRow.IsPhaseCreatedFilterEnabled,
                                                                   oldFilterRow.PhaseCreatedName,
                                                                   oldFilterRow.IsPhaseDemolishedFilterEnabled,
                                                                   oldFilterRow.PhaseDemolishedName,
                                                                   oldFilterRow.IsPhaseExistedFilterEnabled,
                                                                   oldFilterRow.PhaseExistedName,
                                                                   hasThisFilterBeenConstructedFromUpdatedSettings: false);
                        }
                        catch
                        {
                            // Duplicate level names could be added, and those are when exceptions will get thrown, so we'll ignore the exceptsions because
                            // they will be caught later in the validation for the settings, and more information will be given to the user at that time as to what to do in this situation.
                        }
                    }

                    foreach (UserSettingsDS.ParameterFilterRow oldParameterFilterRow in oldCategoryRow.GetParameterFilterRows())
                    {
                        // A parameter filter is copied only if a parameter with the same Name and
                        // IsInstance exists in this category; filters with no match are dropped.
                        foreach (UserSettingsDS.ParameterRow oldParameterRow in oldCategoryRow.GetParameterRows())
                        {
                            if (oldParameterFilterRow.Name.Equals(oldParameterRow.Name) &&
                                oldParameterFilterRow.IsInstance == oldParameterRow.IsInstance) // these are the join columns that have to be the same in a backup datatable that has UserSettingsDS.ParameterRow as the parent and UserSettingsDS.ParameterFilterRow the child
                            {
                                try
                                {
                                    currUserSettingsDS.ParameterFilter.AddParameterFilterRow(oldParameterFilterRow.FilterOrder,
                                                                                             newCategoryRow.ElementID,
                                                                                             hasThisParameterFilterBeenUpdatedAndIsValidSoAddToSpreadsheet: false,
                                                                                             oldParameterFilterRow.Name,
                                                                                             oldParameterFilterRow.IsInstance,
                                                                                             oldParameterFilterRow.ParameterTypeID,
                                                                                             oldParameterFilterRow.ComparisonOperator,
                                                                                             oldParameterFilterRow.ValueAsString,
                                                                                             oldParameterFilterRow.ValueInSystemUnits,
                                                                                             oldParameterFilterRow.IsFilterEnabled);
                                    // The break comes after a successful add, so each filter is
                                    // copied once; if the add fails, the loop tries the next
                                    // matching parameter row.
                                    break;
                                }
                                catch
                                {
                                    // The sys unit value might result in an error when getting the value as a string, and also to add check for duplicate parameter filters,
                                    // but we ignore these errors because they will be caught later in the validation for the settings, and more
                                    // information will be given to the user at that time as to what to do in this situation.
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Missing category IDs or null category names could cause errors here and we ignore these errors because they will be caught
                    // later in the validation for the settings, and more information will be given to the user at that time as to what to do in this situation.

                    continue;
                }
            }
        } // end of SetUserSettings2DSValuesToCurrentSettingsFromOlderUserSettingsVersion() method
        #endregion
    } // end of SettingsFunctions class
} // end of TELBEZO.RET.SpreadsheetLink namespace
