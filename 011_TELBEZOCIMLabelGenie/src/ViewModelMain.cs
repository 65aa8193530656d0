/*
 * A view model for a label-generation add-in running inside AutoCAD. It holds the current label
 * and drawing settings and re-raises their change notifications as its own events, and it drives
 * the add/update workflow. Start-up goes through InitialLoadRoutines, which acquires a licence
 * before starting an analytics session. An add/update run parses the settings into a processing
 * object, counts pending label changes and asks the user to confirm. It then runs the processor
 * and stores the settings in the drawing's summary info under the storage bag key. Settings
 * replacement goes through property setters that move event subscriptions between the old and new
 * objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.ViewModels;
using TELBEZO.CIM.LabelGenie.ViewModels.UserControls;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.AutoCAD.Storage.Classes;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Licensing;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.Wpf.Shared.ViewModels;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Licensing.Client;
using System.ComponentModel;
using TELBEZO.Util.DebugTools;
using Form = System.Windows.Forms.Form;

namespace TELBEZO.CIM.LabelGenie
{
    internal partial class ViewModelMain : CivilMainViewModelBase
    {
        /// <summary>
        /// Window hosting this view model; it owns the confirmation box and is closed after a valid
        /// add/update run.
        /// </summary>
        private readonly Window _parentWindow;
        /// <summary>
        /// Backing path for CurrentFile; a null or whitespace value makes Title read as a new file.
        /// </summary>
        private string _currentFile;
        /// <summary>
        /// Its Key names the summary-info entry the settings are written under after a confirmed
        /// run.
        /// </summary>
        private readonly StorageBag _storageBag;
        /// <summary>
        /// Settings holder that SettingsFile returns; the LabelSettings and DrawingSettings setters
        /// replace its two parts rather than the holder itself.
        /// </summary>
        private readonly SettingsFile _settings;

        public Window GetParentWindow() => _parentWindow;
        /// <summary>
        /// Only the file name is shown, so a path ending in labels.xml gives "CIM.LabelGenie -
        /// labels.xml".
        /// </summary>
        public string Title => string.IsNullOrWhiteSpace(CurrentFile) ? "CIM.LabelGenie - New File" : "CIM.LabelGenie - " + Path.GetFileName(CurrentFile);

        public string CurrentFile
        {
            get => _currentFile;
            // Title is derived from this value, so both notifications are raised on every set,
            // even when the value is unchanged.
            set
            {
                _currentFile = value;
                RaisePropertyChanged("CurrentFile");
                RaisePropertyChanged("Title");
            }
        }
        /// <summary>
        /// Licensing runs first; if it throws, the analytics session is never started.
        /// </summary>
        internal void InitialLoadRoutines()
        {
            InitializeLicensing();
            StartAnalyticsSessionOnDebug();
        }
        private void StartAnalyticsSessionOnDebug()
        {
            // Builds the app, product and host descriptors from the add-in environment, adds the
            // signed-in user when one can be read, and starts the session.
            var productVersion = ProductInformation.GetInstalledTELBEZOProductVersion(AddIn.Environment.AddInAssemblyDirectory);
            var telbezoAppInfo = new TelbezoAppInfo(AddIn.Environment.ToolId, AddIn.Environment.ApplicationDisplayName, productVersion);
            var telbezoProductInfo = new TelbezoProductInfo(AddIn.Environment.ProductData.Id, AddIn.Environment.ProductData.Name, productVersion);
            var autodeskAppInfo = new TELBEZO.Analytics.Shared.Models.AutodeskAppInfo(AddIn.AutodeskEnvironment.VersionNumber,
                AddIn.AutodeskEnvironment.SubVersionNumber,
                AddIn.AutodeskEnvironment.VersionBuild,
                AddIn.AutodeskEnvironment.Language);

            TelbezoUserInfo telbezoUserInfo;
            // Any failure reading the signed-in user leaves the user info null, so the session
            // still starts, only without user details.
            try
            {
                var authentication = new AddInAuthentication(Common.ToolSettingsPath, AuthenticationEnvironment.Production);
                var signedInUser = authentication.GetSignedInUser();
                var orgInfo = new TelbezoOrganizationInfo(signedInUser.OrganizationId, signedInUser.OrganizationName);
                telbezoUserInfo = new TelbezoUserInfo(signedInUser.Id, signedInUser.Email, signedInUser.DisplayName, orgInfo);
            }
            catch
            {
                telbezoUserInfo = null;
            }
            // Analytics never blocks loading, because every exception from starting the session is
            // discarded here.
            try
            {
                StartAnalyticsSession(telbezoAppInfo, telbezoProductInfo, autodeskAppInfo, telbezoUserInfo);
            }
            catch
            {
                // session already started. Do nothing
            }
        }

        private void InitializeLicensing()
        {
            // Passes the host language and version, this assembly, the window handle, the add-in
            // directory and the tool id to the base licensing routine.
            var request = new InitializeLicensingRequest
                (
                AddIn.AutodeskEnvironment.Language,
                AddIn.AutodeskEnvironment.VersionBuild,
                AddIn.AutodeskEnvironment.VersionNumber,
                System.Reflection.Assembly.GetExecutingAssembly(),
                WindowHandle,
                AddIn.Environment.AddInAssemblyDirectory,
                AddIn.Environment.ToolId,
                true,
                true,
                true
            );

            var response = base.InitializeLicensing(request);
            // Without an acquired licence, loading stops with an exception that propagates out of
            // InitialLoadRoutines.
            if (!response.LicenseAcquired)
                throw new TELBEZO.Licensing.Client2.LicenseNotFoundException();
        }

        /// <summary>
        /// Event-handler form: it copies references to the current label and drawing settings into
        /// a new SettingsFile and auto-saves that; sender and arguments are unused.
        /// </summary>
        private void SaveUserSettings(object sender, EventArgs e)
        {
            var settings = new SettingsFile
            {
                LabelSettings = this.LabelSettings,
                DrawingSettings = this.DrawingSettings
            };
            settings.AutoSave();
        }

        /// <summary>
        /// Launch the Add/Update Wizard
        /// </summary>
        public ICommand AddUpdateCommand { get; }

        /// <summary>
        /// Step is called once after changes are counted and once in finally, so early returns and
        /// exceptions still advance the progress display.
        /// </summary>
        private void AddUpdateWindow(object parameter)
        {
            Progress.Progress = 2;
            Progress.ProgressMessage = "Retrieving Features - This may take a few minutes for some databases...";

            // Pumps pending UI messages so the progress text can appear before parsing blocks the
            // thread.
            UiHelpers.DoEvents();

            try
            {
                // The using block disposes the processing info on every exit path, including the
                // early returns below.
                using (var providerInfo = ProcessingInfo.ParseInfo(LabelSettings, DrawingSettings, Progress))
                {
                    if (providerInfo.IsValid)
                    {
                        // Locations must be refreshed before counting, because the counts read
                        // each drawing's Locations.
                        providerInfo.UpdateLocations();
                        
                        Count_AddedUpdatedDeleted(providerInfo, out var added, out var updated, out var deleted);
                        bool noChanges = (added + updated + deleted) == 0;
                        
                        // With nothing to do, the method returns before the log is shown and
                        // leaves the window open.
                        if (noChanges)
                        {
                            MessageBox.Show("There were no changes since the last operation.", "CIM.LabelGenie", MessageBoxButton.OK);
                            return;
                        }

                        Progress.Step();

                        var choice = GetUserConfirmation(added, updated, deleted, GetParentWindow());
                        
                        // The box offers only Yes and No, so anything other than No continues.
                        if (choice == MessageBoxResult.No) return;
                        
                        ProviderProcessor.Run(providerInfo);

                        // The document lock is held while the transaction writes the settings into
                        // the drawing database.
                        using (Application.DocumentManager.CurrentDocument.LockDocument())
                        {
                            using var transaction = Application.DocumentManager.CurrentDocument.Database.TransactionManager.StartTransaction();

                            using (var dbEx = new DbSummaryInfoManager(Common.ActiveDB))
                            {
                                // Uses the same key that GetSettings and ClearSettings take, so
                                // the stored settings can be read back or removed later.
                                dbEx.Write(_storageBag.Key, SettingsFile, null);
                            }

                            transaction.Commit();

                        }
                    }

                    // The log is shown for both valid and invalid runs; an invalid run reaches
                    // here directly.
                    LogViewer.ShowDialog(providerInfo.Log);

                    // Only a valid run closes the window, so after an invalid parse the user can
                    // adjust the settings and try again.
                    if (providerInfo.IsValid)
                    {
                        GetParentWindow().Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user rather than rethrown, and the window stays
                // open.
                Commands.AddIn.ExceptionHandler.Show(ex, "CIM.LabelGenie - Add/Update Window", null);
            }
            finally
            {
                Progress.Step();
            }
        }

        /// <summary>
        /// Zero counts are omitted and the last part gets "and". For example, added 3, updated 1,
        /// deleted 0 gives the parts "3 added labels" and "1 updated label", which join to "3 added
        /// labels, and 1 updated label". The caller never passes all zeros.
        /// </summary>
        private static MessageBoxResult GetUserConfirmation(int added, int updated, int deleted, Window window)
        {
            var changes = new List<string>();
            if (added != 0) changes.Add($"{added} added {(added == 1 ? "label" : "labels")}");
            if (updated != 0) changes.Add($"{updated} updated {(updated == 1 ? "label" : "labels")}");
            if (deleted != 0) changes.Add($"{deleted} out of date {(deleted == 1 ? "label" : "labels")}");
            if (changes.Count > 1)
            {
                changes[changes.Count - 1] = "and " + changes.Last();
            }
            var separator = ", ";
            if (changes.Count > 2)
                separator = ", ";
            
            return MessageBox.Show(owner: window, $"CIM.LabelGenie will make the following changes to your drawings.{Environment.NewLine}{Environment.NewLine}"       
                            + string.Join(separator, changes)     
                            + $".{Environment.NewLine}{Environment.NewLine}Do you want to continue?",
                                 caption: "CIM.LabelGenie", MessageBoxButton.YesNo);
        }

        /// <summary>
        /// For each drawing, Added is the number of locations whose LabelId is null. Updated is
        /// points plus segments minus Added, and Deleted is the ToDelete count; the totals are
        /// summed over drawings. For example, 5 points, 2 segments, 3 unlabeled locations and 1 to
        /// delete give 3, 4 and 1.
        /// </summary>
        private static void Count_AddedUpdatedDeleted(ProcessingInfo processInfo, out int added, out int updated, out int deleted)
        {
            added = 0;
            updated = 0;
            deleted = 0;

            // Aggregate without a seed throws on an empty sequence, so with no drawings all three
            // counts stay 0.
            if (processInfo.DbManager.AllDrawings.Any())
            {
                var agg = processInfo
                         .DbManager.AllDrawings
                         .Select(dbInfo => dbInfo.Locations)
                         .Select(locations => new
                         {
                             Total = locations.Points.Count + locations.Segments.Count,
                             Added = locations.AllLocations.Count(l => l.LabelId.IsNull),
                             Deleted = locations.ToDelete.Count
                         })
                         .Select(c => new
                         {
                             Added = c.Added,
                             Updated = c.Total - c.Added,
                             Deleted = c.Deleted
                         })
                         .Aggregate((a, c) => new
                         {
                             Added = a.Added + c.Added,
                             Updated = a.Updated + c.Updated,
                             Deleted = a.Deleted + c.Deleted
                         });
                added = agg.Added;
                updated = agg.Updated;
                deleted = agg.Deleted;
            }
        }

        /// <summary>
        /// Wraps the delegate in a licence-aware relay command, passing this view model twice along
        /// with the command name.
        /// </summary>
        public ICommand CreateLicensedCommand(string commandName, Action<object> execute, Predicate<object> canExecute = null)
        {
            return new LicensedAddInRelayCommand(execute, this, canExecute, this, commandName, false, false);
        }

        /// <summary>
        /// Keeps only the handles that still resolve to live objects in the active drawing and
        /// writes the filtered list back into oldSettings. Surviving handles keep their order, and
        /// duplicates are kept.
        /// </summary>
        private void SaveUserSettings(SettingsFile oldSettings)
        {
            // Strip static handles out of the settings file before saving - only valid per drawing session.
            var activeDb = Application.DocumentManager.CurrentDocument.Database;
            var handles = new List<Handle>();
            using (var transaction = activeDb.TransactionManager.StartTransaction())
            {
                foreach (Handle handle in oldSettings.LabelSettings.AnchorFilter.ManuallySelectedObjects)
                {
                    try
                    {
                        // With createIfNotFound false, a handle absent from the database throws,
                        // and the catch below drops it.
                        var currentObject = activeDb.GetObjectId(false, handle, 0);
                        if (currentObject.GetObject(OpenMode.ForRead) != null && !currentObject.IsEffectivelyErased && !currentObject.IsErased && currentObject.IsValid)
                        {
                            handles.Add(handle);
                        }
                    }
                    catch
                    {
                        //all we're doing here is removing any handles to objects that no longer exist, so anything that fails means we don't need to deal with it.
                    }
                }
                transaction.Abort(); //throw the transaction out since we're not modifying anything.
            }

            oldSettings.LabelSettings.AnchorFilter.ManuallySelectedObjects = handles;
        }

        /// <summary>
        /// Returns null when the named entry is missing or its string form does not deserialize.
        /// </summary>
        private SettingsFile GetSettings(string name)
        {
            var dbEx = new DbSummaryInfoManager(Common.ActiveDB);
            var settings = dbEx.Read(name, null);
            if (settings == null) return null;

            return SettingsFile.TryDeserialize(settings.ToString(), out var settingsFile)
                ? settingsFile
                : null;
        }

        /// <summary>
        /// Deletes the entry under a document lock and a committed transaction; every failure is
        /// swallowed, so the caller gets no signal.
        /// </summary>
        private void ClearSettings(string key)
        {
            try
            {
                var activeDb = Application.DocumentManager.CurrentDocument.Database;
                using (Application.DocumentManager.CurrentDocument.LockDocument())
                {
                    using var transaction = activeDb.TransactionManager.StartTransaction();

                    using (var dbEx = new DbSummaryInfoManager(Common.ActiveDB))
                    {
                        dbEx.Delete(key);
                    }

                    transaction.Commit();
                }
            }
            catch
            {
                // ignored
            }
        }

        public ProgressNotifier Progress { get; }

        public DrawingSettingsViewModel DrawingSettingsViewModel { get; }

        public FormattingPanelViewModel FormattingPanelViewModel { get; }

        public DataContentsViewModel DataContentsViewModel { get; }

        public LabelPanelViewModel LabelPanelViewModel { get; }

        /// <summary>
        /// The getter reads through SettingsFile, so the checks after the store already see the new
        /// value.
        /// </summary>
        public LabelSettings LabelSettings
        {
            get => SettingsFile.LabelSettings;
            set
            {
                // Same reference: no resubscription and no notification.
                if (LabelSettings == value) return;
                if (LabelSettings != null)
                {
                    LabelSettings.PropertyChanged -= LabelSettings_PropertyChanged;
                }

                _settings.LabelSettings = value;

                if (LabelSettings != null)
                {
                    LabelSettings.PropertyChanged += LabelSettings_PropertyChanged;
                }

                RaisePropertyChanged(nameof(LabelSettings));
                // A null property name marks every property as changed, and the forwarded event
                // carries the new settings as sender.
                LabelSettings_PropertyChanged(value, new PropertyChangedEventArgs(null));
            }
        }
        /// <summary>
        /// Like LabelSettings, but it also strips the current document from the merge list, and it
        /// raises no forwarded event on replacement.
        /// </summary>
        public DrawingSettings DrawingSettings
        {
            get => SettingsFile.DrawingSettings;
            set
            {
                if (DrawingSettings == value) return;

                if (DrawingSettings != null)
                {
                    DrawingSettings.PropertyChanged -= DrawingSettings_PropertyChanged;
                }

                _settings.DrawingSettings = value;

                //remove the current drawing from possible merges.
                if (_settings.DrawingSettings != null && _settings.DrawingSettings.AdditionalDrawings.Contains(Application.DocumentManager.CurrentDocument
                    .Name))
                {
                    _settings.DrawingSettings.AdditionalDrawings.Remove(Application.DocumentManager.CurrentDocument.Name);
                }
                
                if (DrawingSettings != null)
                {
                    DrawingSettings.PropertyChanged += DrawingSettings_PropertyChanged;
                }
                
                RaisePropertyChanged(nameof(DrawingSettings));
            }
        }
        /// <summary>
        /// Setting this copies the two parts into the existing holder instead of replacing it; null
        /// clears both.
        /// </summary>
        public SettingsFile SettingsFile { get => _settings; set => LoadSettings(value); }

        public void LoadSettings(SettingsFile settingsFile)
        {
            // Label settings change first, so their listeners fire before the drawing settings
            // switch.
            LabelSettings = settingsFile?.LabelSettings;
            DrawingSettings = settingsFile?.DrawingSettings;
        }

        #region WPF Events

        /// <summary>
        /// These re-raise the inner settings' events with the original sender, so listeners
        /// subscribe once here and keep receiving changes after the settings are swapped.
        /// </summary>
        public event PropertyChangedEventHandler LabelSettingsPropertyChanged;
        public event PropertyChangedEventHandler DrawingSettingsPropertyChanged;
        public event PropertyChangedEventHandler FormattingPropertyChanged;

        private void LabelSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            LabelSettingsPropertyChanged?.Invoke(sender, e);
        }

        private void DrawingSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DrawingSettingsPropertyChanged?.Invoke(sender, e);
        }

        public void RaiseFormattingPropertyChanged(FormattingProperty property)
        {
            // The sender is the formatting property itself, and the event name comes from its
            // Name.
            FormattingPropertyChanged?.Invoke(property, new PropertyChangedEventArgs(property.Name));
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Routed help handler; it calls Help with no parameter.
        /// </summary>
        private void HelpCommand_ExecuteRouted(object sender, ExecutedRoutedEventArgs e)
        {
            Help(null);
        }

        #endregion
    }
}
