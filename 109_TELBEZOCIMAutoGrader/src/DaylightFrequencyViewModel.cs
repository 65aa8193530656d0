/*
 * Holds the daylight frequency settings of the selected line and of the line before it. The user
 * can copy the previous line's values or reset the selected line from the saved user settings.
 * Both actions write property by property into the existing SelectedLineSettings wrapper and
 * report failures through the shared exception handler.
 */
namespace TELBEZO.CIM.AutoGrader
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    internal class DaylightFrequencyViewModel : C3D.Shared.ViewModels.CivilViewModelBase
    {
        private DaylightFrequencySettingsWrapper selectedLineSettings;
        /// <summary>
        /// Null when there is no previous line; CopyPrevious then shows a warning and changes
        /// nothing.
        /// </summary>
        private DaylightFrequencySettingsWrapper previousLineSettings;

        public ICommand CopyFromPreviousCommand { get; set; }

        public ICommand SetToDefaultCommand { get; set; }

        /// <summary>
        /// This setter and the one below raise PropertyChanged on every assignment, even when the
        /// same wrapper is set again.
        /// </summary>
        public DaylightFrequencySettingsWrapper SelectedLineSettings
        {
            get { return selectedLineSettings; }
            set
            {
                selectedLineSettings = value;
                RaisePropertyChanged(nameof(SelectedLineSettings));
            }
        }

        public DaylightFrequencySettingsWrapper PreviousLineSettings
        {
            get { return previousLineSettings; }
            set
            {
                previousLineSettings = value;
                RaisePropertyChanged(nameof(PreviousLineSettings));
            }
        }

        /// <summary>
        /// Copies the previous line's values into the selected wrapper, so each line keeps its own
        /// settings object.
        /// </summary>
        private void CopyPrevious(object obj)
        {
            try
            {
                if (PreviousLineSettings != null)
                {
                    // All eleven settings are copied, including InsertAtTriangleCrossing and
                    // SelectedCurveMethod, which SetToDefault leaves untouched.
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
                    MessageBox.Show("There is no Previous settings to copy.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            catch (Exception ex)
            {
                // A null SelectedLineSettings throws on the first assignment and is reported here;
                // if a later assignment throws, the values set before it stay applied.
                Commands.Instance.ExceptionHandler.Show(ex, "Error copying previous settings");
            }
        }

        /// <summary>
        /// Resets the selected line from UserSettings.Default; InsertAtTriangleCrossing and
        /// SelectedCurveMethod keep their current values.
        /// </summary>
        private void SetToDefault(object obj)
        {
            try
            {
                SelectedLineSettings.InsertAlongLine = UserSettings.Default.InsertAtLines;
                SelectedLineSettings.LineDistanceValue = UserSettings.Default.LinesDistance;
                SelectedLineSettings.InsertAlongCurve = UserSettings.Default.InsertAtCurves;
                SelectedLineSettings.CurveMidOrdinateDistanceValue = UserSettings.Default.CurvesMidOrdinateValue;
                SelectedLineSettings.CurveDistanceValue = UserSettings.Default.CurvesDistanceValue;
                SelectedLineSettings.InsertAtBend = UserSettings.Default.InsertAtBends;
                SelectedLineSettings.BendAngle = UserSettings.Default.BendAngleValue;
                // Split insertion and target breaklines are fixed to true and false here rather
                // than read from the user settings.
                SelectedLineSettings.InsertAtSplit = true;
                SelectedLineSettings.AddTargetAsBreakline = false;
            }
            catch (Exception ex)
            {
                Commands.Instance.ExceptionHandler.Show(ex, "Error copying default settings");
            }
        }
    }
}
