/*
 * Edits the daylight point-insertion settings of one line through a
 * DaylightFrequencySettingsWrapper, with an optional wrapper for the previous line to copy from.
 * The constructor stores both wrappers and binds two commands: one copies the previous line's
 * settings property by property, and the other resets most settings from UserSettings. Both
 * handlers write directly into the selected wrapper and report any exception through
 * Common.ShowException.
 */
using System;
using System.Windows;
using System.Windows.Input;
using static TELBEZO.CIM.AutoGrader.ReviewControl;

namespace TELBEZO.CIM.AutoGrader
{
    class DaylightFrequencyViewModel : LicenseControlledViewModelBase
    {
        #region Commands
        ICommand _CopyFromPreviousCommand;
        ICommand _SetToDefaultCommand;

        public ICommand CopyFromPreviousCommand
        {
            get { return _CopyFromPreviousCommand; }
            set
            {
                _CopyFromPreviousCommand = value;
            }
        }
        public ICommand SetToDefaultCommand
        {
            get { return _SetToDefaultCommand; }
            set
            {
                _SetToDefaultCommand = value;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// This is the wrapper being edited. Both handlers write into this same instance, so
        /// changes are visible wherever that wrapper is referenced.
        /// </summary>
        DaylightFrequencySettingsWrapper _SelectedLineSettings;
        public DaylightFrequencySettingsWrapper SelectedLineSettings
        {
            get
            {
                return _SelectedLineSettings;
            }
            set
            {
                _SelectedLineSettings = value;
                RaisePropertyChanged("SelectedLineSettings");
            }
        }

        /// <summary>
        /// Stays null when no previous line exists, and OnCopyPrevious checks for that before
        /// copying.
        /// </summary>
        DaylightFrequencySettingsWrapper _PreviousLineSettings;
        public DaylightFrequencySettingsWrapper PreviousLineSettings
        {
            get
            {
                return _PreviousLineSettings;
            }
            set
            {
                _PreviousLineSettings = value;
                RaisePropertyChanged("PreviousLineSettings");
            }
        }

        #endregion

        #region Constructors
        public DaylightFrequencyViewModel(DaylightFrequencySettingsWrapper current, DaylightFrequencySettingsWrapper previous = null)
        {
            SelectedLineSettings = current;
            // A null previous is skipped, which leaves the field null without raising a change
            // notification.
            if (previous != null) PreviousLineSettings = previous;
            CopyFromPreviousCommand = new RelayCommand(OnCopyPrevious);
            SetToDefaultCommand = new RelayCommand(OnSetDefault);
        }
        #endregion

        /// <summary>
        /// Copies eleven values, including the triangle-crossing, curve method and split flags that
        /// OnSetDefault does not touch.
        /// </summary>
        private void OnCopyPrevious(object obj)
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
                    // Without a previous wrapper the user sees a notice box and no setting
                    // changes.
                    MessageBox.Show("There is no previous line settings", "Notice", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "An error occurred while copying daylight frequency settings");
            }
        }

        /// <summary>
        /// Resets the line, curve and bend options from saved UserSettings.
        /// InsertAtTriangleCrossing, SelectedCurveMethod and InsertAtSplit are left as they are, so
        /// a reset after a copy keeps those copied values. A null SelectedLineSettings throws on
        /// the first assignment and is reported by the catch.
        /// </summary>
        private void OnSetDefault(object obj)
        {
            try
            {
                SelectedLineSettings.InsertAlongLine = Properties.UserSettings.Default.InsertAtLines;
                SelectedLineSettings.LineDistanceValue = Properties.UserSettings.Default.LinesDistance;

                SelectedLineSettings.InsertAlongCurve = Properties.UserSettings.Default.InsertAtCurves;
                SelectedLineSettings.CurveMidOrdinateDistanceValue = Properties.UserSettings.Default.CurvesMidOrdinateValue;
                SelectedLineSettings.CurveDistanceValue = Properties.UserSettings.Default.CurvesDistanceValue;

                SelectedLineSettings.InsertAtBend = Properties.UserSettings.Default.InsertAtBends;
                SelectedLineSettings.BendAngle = Properties.UserSettings.Default.BendAngleValue;

                // No saved setting is read for this flag; it is always cleared to false.
                SelectedLineSettings.AddTargetAsBreakline = false;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "An error occurred while setting default daylight frequency");
            }
        }
    }
}
