/*
 * Backs a Daylight Frequency dialog that edits one line's daylight insertion settings, held in a
 * selected settings wrapper, with an optional wrapper for the previous line. Two relay commands
 * change the selected wrapper in place. One copies the previous wrapper's values, or warns when
 * there is none. The other resets values from the saved user defaults. Both pass any exception to
 * the add-in's exception handler with a short context phrase instead of letting it reach the
 * caller.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Commands;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace TELBEZO.CIM.AutoGrader
{
    class DaylightFrequencyViewModel : CivilViewModelBase
    {
        ICommand copyFromPrevious, setToDefault;
        DaylightFrequencySettingsWrapper selectedLineSettings, previousLineSettings;

        /// <summary>
        /// The previous wrapper defaults to null, which makes the copy command show a warning
        /// rather than copy. The base call passes the add-in, the dialog title and the main window
        /// wrapped as a Win32 owner handle.
        /// </summary>
        public DaylightFrequencyViewModel(DaylightFrequencySettingsWrapper selectedLineSettings, DaylightFrequencySettingsWrapper previousLineSettings = null) : base(
             Commands.CivilAddIn, "Daylight Frequency", new TELBEZO.Wpf.Shared.Handles.Win32WinFormWrapper(MainWindow.Instance))
        {
            // Assigned to the fields directly, so no change notification is raised during
            // construction.
            this.selectedLineSettings = selectedLineSettings;
            if (previousLineSettings != null)
            {
                this.previousLineSettings = previousLineSettings;

            }
            // Both commands are created once here; their setters allow replacement, but nothing in
            // this class replaces them.
            CopyFromPreviousCommand = new AddInRelayCommand(CopyFromPrevious);
            SetToDefaultCommand = new AddInRelayCommand(SetToDefault);
        }

        public ICommand CopyFromPreviousCommand { get => copyFromPrevious; set => copyFromPrevious = value; }
        public ICommand SetToDefaultCommand { get => setToDefault; set => setToDefault = value; }
        /// <summary>
        /// Replacing the wrapper raises change notification so bindings switch to the new object.
        /// </summary>
        public DaylightFrequencySettingsWrapper SelectedLineSettings
        {
            get => selectedLineSettings;
            set
            {
                selectedLineSettings = value;
                RaisePropertyChanged("SelectedLineSettings");
            }
        }
        public DaylightFrequencySettingsWrapper PreviousLineSettings
        {
            get => previousLineSettings;
            set
            {
                previousLineSettings = value;
                RaisePropertyChanged("PreviousLineSettings");
            }
        }

       
        /// <summary>
        /// The command parameter is not used; the source is always PreviousLineSettings and the
        /// target always SelectedLineSettings.
        /// </summary>
        void CopyFromPrevious(object obj)
        {
            try
            {
                if (PreviousLineSettings != null)
                {
                    // Copies the previous line's values into the selected wrapper, so each line
                    // keeps its own settings object.
                    SelectedLineSettings.InsertAtTriangleCrossing = PreviousLineSettings.InsertAtTriangleCrossing;
                    SelectedLineSettings.InsertAlongLine = PreviousLineSettings.InsertAlongLine;
                    SelectedLineSettings.LineDistanceValue = PreviousLineSettings.LineDistanceValue;
                    SelectedLineSettings.InsertAlongCurve = PreviousLineSettings.InsertAlongCurve;
                    SelectedLineSettings.SelectedCurveMethod = PreviousLineSettings.SelectedCurveMethod;
                    SelectedLineSettings.CurveMidOrdinateDistanceValue = PreviousLineSettings.CurveMidOrdinateDistanceValue;
                    SelectedLineSettings.CurveDistanceValue = PreviousLineSettings.CurveDistanceValue;
                    SelectedLineSettings.InsertAtBend = PreviousLineSettings.InsertAtBend;
                    SelectedLineSettings.BendAngle = PreviousLineSettings.BendAngle;
                    SelectedLineSettings.InsertAtSplit = PreviousLineSettings.InsertAtSplit;
                    SelectedLineSettings.AddTargetAsBreakline = PreviousLineSettings.AddTargetAsBreakline;
                }
                else
                {
                    // Reached when the view model was built without a previous wrapper or
                    // PreviousLineSettings was later set to null.
                    MessageBox.Show("There are no previous settings", "No previous settings", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch(Exception ex)
            {
                // Any exception, including one from a null selected wrapper, ends here, and
                // assignments made before the failure stay in place, leaving the wrapper partly
                // copied.
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "copying from previous");
            }
        }

        void SetToDefault(object obj)
        {
            try
            {
                // Only these fields are reset; InsertAtTriangleCrossing and SelectedCurveMethod
                // keep their current values.
                SelectedLineSettings.InsertAlongLine = UserSettings.Default.InsertAtLines;
                SelectedLineSettings.LineDistanceValue = UserSettings.Default.LinesDistance;
                SelectedLineSettings.InsertAlongCurve = UserSettings.Default.InsertAtCurves;
                SelectedLineSettings.CurveMidOrdinateDistanceValue = UserSettings.Default.CurvesMidOrdinateValue;
                SelectedLineSettings.CurveDistanceValue = UserSettings.Default.CurvesDistanceValue;
                SelectedLineSettings.InsertAtBend = UserSettings.Default.InsertAtBends;
                SelectedLineSettings.BendAngle = UserSettings.Default.BendAngleValue;
                // Split insertion and breakline adding are fixed to true and false rather than
                // read from user settings.
                SelectedLineSettings.InsertAtSplit = true;
                SelectedLineSettings.AddTargetAsBreakline = false;
                
            }
            catch (Exception ex)
            {
                // As with copying, a failure midway leaves the earlier assignments applied.
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "setting to default");
            }
        }
    }
}
