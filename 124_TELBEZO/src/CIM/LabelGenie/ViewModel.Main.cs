/*
 * Backs the Label Genie window: holds the label and drawing settings, exposes child view models
 * for each panel, and runs the add/update labeling pass against the current AutoCAD drawing.
 * Settings come from the drawing's XData when present, otherwise from an auto-saved or default
 * settings file. The constructor loads them before building the child view models, which receive
 * this instance. Property changes on the settings objects are re-raised through this class's own
 * events. The add/update command counts pending changes, asks the user to confirm, processes
 * locations, writes the settings back into the drawing and reports messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;

using TELBEZO.CIM.LabelGenie.ViewModels.UserControls;
using TELBEZO.CIM.LabelGenie.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.ViewModels;
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.DX.Core;
using TELBEZO.Util.Common.Files;

namespace TELBEZO.CIM.LabelGenie
{
    /// <summary>
    /// Both setting objects live inside one SettingsFile; the LabelSettings and DrawingSettings
    /// properties read and write through it, so the file is always the single source of current
    /// settings.
    /// </summary>
    internal class ViewModelMain : LicenseControlledViewModelBase
    {
        private readonly Window mainWindow;
        private string currentFile;
        private readonly ICommand addUpdateCommand;

        private readonly ProgressNotifier progress;
        private readonly DrawingSettingsViewModel drawingSettingsVM;
        private readonly FormattingPanelViewModel formattingPanelVM;
        private readonly DataContentsViewModel datacontentsVM;
        private readonly LabelPanelViewModel labelPanelVM;

        private readonly SettingsFile settingsFile;

        #region Properties

        public Window HostWindow()
        {
            return mainWindow;
        }
        /// <summary>
        /// For a CurrentFile of "C:\labels\job.xml" this yields "Label Genie - Current File
        /// job.xml"; null, empty or whitespace gives just "Label Genie".
        /// </summary>
        public string Title
        {
            get
            {
                if( string.IsNullOrWhiteSpace ( CurrentFile ) )
                {
                    return "Label Genie";
                }
                else
                {
                    return "Label Genie - Current File " + Path.GetFileName( CurrentFile );
                }
            }
        }
        public string CurrentFile
        {
            get
            {
                return currentFile;
            }
            // Title is derived from CurrentFile, so a change notification for Title is raised here
            // as well to keep the window caption in step.
            set
            {
                currentFile = value;
                RaisePropertyChanged( "CurrentFile" );
                RaisePropertyChanged( "Title" );
            }
        }

        #endregion
        
        /// <summary>
        /// Settings are loaded before the child view models are created, so those view models see
        /// populated settings when they are built. In design mode the method returns early and
        /// AddUpdateCommand stays null.
        /// </summary>
        public ViewModelMain ( Window a )
        {
            progress = new ProgressNotifier();
            this.settingsFile = new SettingsFile();
            this.mainWindow = a;
            // The drawing's XData wins over the file settings; the auto-saved or default file is
            // used only when the drawing has none.
            this.LoadSettings( XData.ReadSettings( Application.DocumentManager.CurrentDocument.Database ) ?? TELBEZO.CIM.LabelGenie.Classes.Settings.SettingsFile.LoadAutoOrDefault() );
            LabelSettings.PropertyChanged += this.OnSettingPropertyChanged;
            DrawingSettings.PropertyChanged += this.OnDrawingPropertyChanged;
            a.Closed += this.OnWindowClosed;
            this.drawingSettingsVM = new DrawingSettingsViewModel( this );
            this.formattingPanelVM = new FormattingPanelViewModel( this );
            this.datacontentsVM = new DataContentsViewModel( this );
            this.labelPanelVM = new LabelPanelViewModel( this );
            if ( System.ComponentModel.DesignerProperties.GetIsInDesignMode ( a ) )
            {
                return;
            }
            this.addUpdateCommand = CreateCommand( CoreUI.Strings.AddUpdateRecords, ProcessRecords, null );
        }

        /// <summary>
        /// The current label and drawing settings are auto-saved on every close, including the
        /// close that follows a successful run.
        /// </summary>
        private void OnWindowClosed( object sender, EventArgs e )
        {
            new SettingsFile() { LabelSettings = LabelSettings, DrawingSettings = DrawingSettings }.AutoSave();
        }

        public ICommand AddUpdateCommand
        {
            get
            {
                return this.addUpdateCommand;
            }
        }

        /// <summary>
        /// On the early returns for "no records" or a declined confirmation, no messages are shown;
        /// the using block still disposes the processing info.
        /// </summary>
        private void ProcessRecords( object a )
        {
            using ( var processingInfo = ProcessingInfo.Create( this.LabelSettings, this.DrawingSettings, this.Progress ) )
            {
                if ( processingInfo.CanProcess() )
                {
                    // Matching sections must be found before GetChanges, because the change counts
                    // are read from the locations this step prepares.
                    processingInfo.FindMatchingSections();

                    GetChanges ( processingInfo, out int added, out int updated, out int deleted );

                    if ( added + updated + deleted == 0 )
                    {
                        MessageBox.Show ( "No records to process.", "Label Genie", MessageBoxButton.OK );
                        return;
                    }
                    else
                    {
                        if( AlertChanges ( added, updated, deleted ) == MessageBoxResult.No )
                        {
                            return;
                        }
                    }
                    ProviderProcessor.ProcessLocations( processingInfo );

                    // Writing XData modifies the drawing database from the window, so the document
                    // is locked for the duration of the write.
                    using ( Application.DocumentManager.CurrentDocument.LockDocument() )
                    {
                        XData.WriteSettings ( this.SettingsFile (), Application.DocumentManager.CurrentDocument.Database );
                    }
                }
                // Messages are shown whether or not processing was possible, so the user sees why
                // nothing ran; the window closes only when processing could proceed.
                LogViewer.ShowMessages ( processingInfo.GetMessages() );

                if ( processingInfo.CanProcess() )
                {
                    this.HostWindow().Close();
                }
            }
        }

        /// <summary>
        /// Builds a single sentence from the non-zero counts. For added=2, updated=1, deleted=0 it
        /// reads "add 2 records and update 1 record"; with all three it uses commas, as in "add 1
        /// record, update 3 records, and delete 2 records"; a single count gives, for example,
        /// "delete 1 record".
        /// </summary>
        private static MessageBoxResult AlertChanges( int added, int updated, int deleted )
        {
            List<string> msg = new List<string>();
            if( added != 0 )
            {
                msg.Add( String.Format( "add {0} record{1}",added, added == 1 ? "" : "s" ) );
            }
            if( updated != 0 )
            {
                msg.Add( String.Format( "update {0} record{1}", updated, updated == 1 ? "" : "s" ) );
            }
            if( deleted != 0 )
            {
                msg.Add( String.Format( "delete {0} record{1}", deleted, deleted == 1 ? "" : "s" ) );
            }
            if( msg.Count > 1 )
            {
                msg[msg.Count - 1] = "and " + msg.Last();
            }
            string separator = " ";
            if( msg.Count > 2 )
            {
                separator = ", ";
            }
            return MessageBox.Show( "This operation will " + string.Join( separator, msg ) + ". Are you sure you would like to continue?", "Label Genie", MessageBoxButton.YesNo );
        }

        /// <summary>
        /// The counts are summed over every database the provider returns. "Added" is new locations
        /// plus segments; "updated" is existing locations whose label id is null; "deleted" is
        /// deleted locations.
        /// </summary>
        private static void GetChanges ( ProcessingInfo processingInfo, out int added, out int updated, out int deleted )
        {
            added = 0; updated = 0; deleted = 0;
            // Aggregate without a seed throws on an empty sequence, so this check keeps all three
            // counts at zero when there are no databases.
            if( processingInfo.GetProvider().GetDatabases().Any() )
            {
                var summary = processingInfo.GetProvider().GetDatabases()
                                                                                    .Select( (dbInfo) => dbInfo.GetLocations() )
                                                                                    .Select( (locations) => new { Added = locations.GetNewLocations().Count + locations.Segments.Count,
                                                                                                                  Total = locations.GetExistingLocations().Where( (l) => l.GetLabelId().IsNull ).Count(),
                                                                                                                  Deleted = locations.GetDeletedLocations().Count } )
                                                                                    .Select( (c) => new { Added = c.Added, Updated = c.Total, Deleted = c.Deleted } )
                                                                                    .Aggregate( ( a, c ) => new { Added = a.Added + c.Added, 
                                                                                                                  Updated = a.Updated + c.Updated, 
                                                                                                                  Deleted = a.Deleted + c.Deleted } );
            
                added = summary.Added;
                updated = summary.Updated;
                deleted = summary.Deleted;
            }
        }

        /// <summary>
        /// Commands are wrapped in LicensedRelayCommand with this view model as the license
        /// context; a null canExecute is passed through unchanged.
        /// </summary>
        public ICommand CreateCommand( string name, Action<object> execute, Predicate<object> canExecute = null )
        {
            return new LicensedRelayCommand( ( LicenseControlledViewModelBase ) this, name, execute, canExecute );
        }

        #region ProgressNotifier

        public ProgressNotifier Progress
        {
            get
            {
                return progress;
            }
        }

        #endregion

        #region User Controls

        public DrawingSettingsViewModel DrawingSettingsViewModel
        {
            get
            {
                return drawingSettingsVM;
            }
        }

        public FormattingPanelViewModel FormattingPanelViewModel
        {
            get
            {
                return formattingPanelVM;
            }
        }

        public DataContentsViewModel DataContentsViewModel
        {
            get
            {
                return datacontentsVM;
            }
        }

        public LabelPanelViewModel LabelPanelViewModel
        {
            get
            {
                return labelPanelVM;
            }
        }

        #endregion

        #region Settings

        /// <summary>
        /// The setter moves the change handler from the old instance to the new one, so only the
        /// current settings object feeds OnPropertyChanged.
        /// </summary>
        public LabelSettings LabelSettings
        {
            get
            {
                return SettingsFile().LabelSettings;
            }
            set
            {
                if ( LabelSettings != value )
                {
                    if ( LabelSettings != null )
                    {
                        LabelSettings.PropertyChanged -= this.OnSettingPropertyChanged;
                    }
                    settingsFile.LabelSettings = value;
                    if ( LabelSettings != null )
                    {
                        LabelSettings.PropertyChanged += this.OnSettingPropertyChanged;
                    }
                    RaisePropertyChanged( "LabelSettings" );
                    // An event with a null property name, sent with the new settings as its
                    // sender, tells listeners to refresh all label settings at once after a swap.
                    this.OnSettingPropertyChanged( value, new PropertyChangedEventArgs( null ) );
                }
            }
        }

        /// <summary>
        /// Unlike LabelSettings, this setter raises no all-properties event through
        /// OnDrawingSettingsPropertyChanged after a swap.
        /// </summary>
        public DrawingSettings DrawingSettings
        {
            get
            {
                return SettingsFile().DrawingSettings;
            }
            set
            {
                if( DrawingSettings != value )
                {
                    if( DrawingSettings != null )
                    {
                        DrawingSettings.PropertyChanged -= this.OnDrawingPropertyChanged;
                    }
                    settingsFile.DrawingSettings = value;
                    // The current document's name is removed from AdditionalDrawings, so the open
                    // drawing is not also listed as an additional drawing.
                    if( settingsFile.DrawingSettings != null && settingsFile.DrawingSettings.AdditionalDrawings.Contains( Application.DocumentManager.CurrentDocument.Name ) )
                    {
                        settingsFile.DrawingSettings.AdditionalDrawings.Remove( Application.DocumentManager.CurrentDocument.Name );
                    }
                    if( DrawingSettings != null )
                    {
                        DrawingSettings.PropertyChanged += this.OnDrawingPropertyChanged;
                    }
                    RaisePropertyChanged( "DrawingSettings" );
                }
            }
        }

        #endregion

        public SettingsFile SettingsFile ()
        {
            return settingsFile;
        }

        /// <summary>
        /// A null settings file sets both settings to null, which unsubscribes the handlers from
        /// the previous objects.
        /// </summary>
        public void LoadSettings( SettingsFile settingsFile )
        {
            LabelSettings = settingsFile?.LabelSettings;
            DrawingSettings = settingsFile?.DrawingSettings;
        }

        #region Settings Property Change Method

        /// <summary>
        /// Forwards label settings changes with the original sender and arguments, so subscribers
        /// can tell which settings object changed.
        /// </summary>
        private void OnSettingPropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            OnPropertyChanged?.Invoke( sender, e );
        }

        public event PropertyChangedEventHandler OnPropertyChanged;

        #endregion

        #region DrawingSettings Property Changed Method

        private void OnDrawingPropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            OnDrawingSettingsPropertyChanged?.Invoke( sender, e );
        }

        public event PropertyChangedEventHandler OnDrawingSettingsPropertyChanged;

        #endregion

        #region Observable Property Change Method

        /// <summary>
        /// Raised by formatting panels when a font property changes; the FormattingProperty is the
        /// sender and its Name becomes the property name in the event.
        /// </summary>
        public void OnObservablePropertyChanged ( FormattingProperty fp )
        {
            OnFormattingFontPropertyChanged?.Invoke( fp, new PropertyChangedEventArgs( fp.Name ) );
        }

        public event PropertyChangedEventHandler OnFormattingFontPropertyChanged;

        #endregion
    }
}
