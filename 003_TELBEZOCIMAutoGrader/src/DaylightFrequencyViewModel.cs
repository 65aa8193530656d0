/*
 * A WPF view model that holds two daylight frequency settings wrappers, a selected one and a
 * previous one, and fills the selected one in one of two ways. The copy handler moves all nine
 * values over from the previous settings, or shows a warning when there are none. The default
 * handler loads seven values from UserSettings.Default and sets two local values. Either handler
 * reports an exception through the add-in's exception handler with its own message.
 */
using TELBEZO.C3D.Shared.Models;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace TELBEZO.CIM.AutoGrader
{
    class DaylightFrequencyViewModel : CivilViewModelBase
    {
        #region Commands
        public ICommand CopyFromPreviousCommand { get; set; }
        public ICommand SetToDefaultCommand { get; set; }

        #endregion

        /// <summary>
        /// The setter replaces the whole wrapper and notifies bindings; changes made to values
        /// inside the wrapper are not announced by this setter.
        /// </summary>
        public DaylightFrequencySettingsWrapper SelectedLineSettings
        {
            get => _selectedLineSettings;
            set 
            {
                _selectedLineSettings = value;
                RaisePropertyChanged(nameof(SelectedLineSettings));
            }
        }

        public DaylightFrequencySettingsWrapper PreviousLineSettings
        {
            get => _previousLineSettings;
            set
            {
                _previousLineSettings = value;
                RaisePropertyChanged(nameof(PreviousLineSettings));
            }
        }

        /// <summary>
        /// The parameter c is ignored. If SelectedLineSettings is null, the copy throws inside the
        /// try, and the add-in's exception handler reports it instead of the warning box.
        /// </summary>
        void ExecuteCopyFromPrevious(object c)
        {
            try
            {
                // A null previous wrapper is the only case that takes the warning path, and then
                // the selected values stay as they were.
                if (PreviousLineSettings != null)
                {
                    // The previous line's values are copied into the selected settings, and raising
                    // the change notification for SelectedLineSettings is what makes bound controls
                    // show the copied settings.
                    SelectedLineSettings.InsertAlongLine = PreviousLineSettings.InsertAlongLine;
                    SelectedLineSettings.LineDistanceValue = PreviousLineSettings.LineDistanceValue;
                    SelectedLineSettings.InsertAlongCurve = PreviousLineSettings.InsertAlongCurve;
                    SelectedLineSettings.CurveMidOrdinateDistanceValue = PreviousLineSettings.CurveMidOrdinateDistanceValue;
                    SelectedLineSettings.CurveDistanceValue = PreviousLineSettings.CurveDistanceValue;
                    SelectedLineSettings.InsertAtBend = PreviousLineSettings.InsertAtBend;
                    SelectedLineSettings.BendAngle = PreviousLineSettings.BendAngle;
                    SelectedLineSettings.InsertAtSplit = PreviousLineSettings.InsertAtSplit;
                    SelectedLineSettings.AddTargetAsBreakline = PreviousLineSettings.AddTargetAsBreakline;
                    RaisePropertyChanged(nameof(SelectedLineSettings));
                }
                else
                {
                    System.Windows.MessageBox.Show("Cannot find previous settings interval.", 
                        "Copy From Previous Settings", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (System.Exception e)
            {
                (Commands.GetAddIn() as AddIn).ExceptionHandler.Show(e, 
                    "Failed to copy from previous settings.");
            }
        }

        /// <summary>
        /// Every value of the selected wrapper is overwritten, seven from the persisted user
        /// defaults and two with fixed values. A null selection is reported through the exception
        /// handler.
        /// </summary>
        void ExecuteSetToDefault(object c)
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

                /* Local settings not part of UserSettings file */
                SelectedLineSettings.InsertAtSplit = true;
                SelectedLineSettings.AddTargetAsBreakline = false;
            }
            catch (System.Exception e)
            {
                (Commands.GetAddIn() as AddIn).ExceptionHandler.Show(e,
                    "Failed to default settings.");
            }
        }
        /* Instance Data */
        private DaylightFrequencySettingsWrapper _selectedLineSettings;
        /// <summary>
        /// Null is allowed here; the copy handler checks it before reading.
        /// </summary>
        private DaylightFrequencySettingsWrapper _previousLineSettings;
    }
}
