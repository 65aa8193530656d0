/*
 * Holds the breakline settings being edited for one selected family and offers two actions that
 * overwrite them in place. One action copies every field from a previous settings wrapper. The
 * other resets the supplementing and weeding values from the active Civil 3D document's Add
 * Surface Breaklines command settings. Both actions catch any exception and hand it to the shared
 * exception handler, along with the method's name.
 */
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared.Classes.WPF;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.AutoCAD.Shared.Classes;
using TELBEZO.Wpf.Shared;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace TELBEZO.CIM.AutoGrader
{
    class BreaklineSettingsViewModel : CivilViewModelBase
    {
        private BreaklineSettingsWrapper _selectedFamilySettings;
        private BreaklineSettingsWrapper _previousFamilySettings;

        #region Properties
        public ICommand CopyFromPreviousCommand { get; set; }
        public ICommand SetToDefaultCommand { get; set; }
        /// <summary>
        /// The setter only raises a notification when the whole wrapper is replaced; assigning one
        /// of the wrapper's own properties does not pass through here.
        /// </summary>
        public BreaklineSettingsWrapper SelectedFamilySettings
        {
            get
            {
                return _selectedFamilySettings;
            }
            set
            {
                _selectedFamilySettings = value;
                RaisePropertyChanged(nameof(SelectedFamilySettings));
            }
        }
        public BreaklineSettingsWrapper PreviousFamilySettings
        {
            get
            {
                return _previousFamilySettings;
            }
            set
            {
                _previousFamilySettings = value;
                RaisePropertyChanged(nameof(PreviousFamilySettings));
            }
        }

        #endregion
        #region Methods
        /// <summary>
        /// Shows a warning instead of copying when there are no previous settings. If
        /// SelectedFamilySettings is null, the copy throws and the exception goes to the handler.
        /// </summary>
        private void RelayCopyFromPrevCommand(object obj)
        {
            try
            {
                if(PreviousFamilySettings != null)
                {
                    CopyPreviousSettings();
                }
                else
                {
                    System.Windows.MessageBox.Show("There is no previous setting to copy from.", "Attention", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            catch (System.Exception ex)
            {
                Commands.ExceptionHandler.Show(ex, "RelayCopyFromPrevCommand(object obj)", null);
            }
        }

        private void RelaySetAsDefaultCommand(object obj)
        {
            try
            {
                // The defaults come from the active document's breakline command settings, not
                // from any stored family, so they follow whatever the drawing currently has.
                SettingsCmdAddSurfaceBreaklines settings = CivilApplication.ActiveDocument.Settings.GetSettings<SettingsCmdAddSurfaceBreaklines>();
                
                SelectedFamilySettings.SuppDistanceValue = settings.DataOptions.SupplementingDistance.Value;
                SelectedFamilySettings.SuppMidOrdDistanceValue = settings.DataOptions.MidOrdinateDistance.Value;
                SelectedFamilySettings.WeedingDistanceValue = settings.DataOptions.WeedingDistance.Value;
                // The code treats the stored angle as radians and converts it to degrees for the
                // wrapper; for example, 0.0698 × (180 / π) ≈ 4.0 degrees.
                double tempWeedingAngle = (settings.DataOptions.WeedingAngle.Value * (180.0 / Math.PI));
                SelectedFamilySettings.WeedingAngleValue = tempWeedingAngle;
                // The supplementing flag sets only the distance check; the mid-ordinate value
                // above is taken without a check of its own.
                if(settings.DataOptions.ApplySupplementing.Value == true)
                {
                    SelectedFamilySettings.SuppDistanceCheck = true;
                }
                else
                {
                    SelectedFamilySettings.SuppDistanceCheck = false;
                }
                // A single weeding flag drives both the distance check and the angle check, so the
                // reset never leaves one on and the other off.
                if (settings.DataOptions.ApplyWeeding.Value == true)
                {
                    SelectedFamilySettings.WeedingDistanceCheck = true;
                    SelectedFamilySettings.WeedingAngleCheck = true;
                }
                else
                {
                    SelectedFamilySettings.WeedingDistanceCheck = false;
                    SelectedFamilySettings.WeedingAngleCheck = false;
                }
            }
            catch (System.Exception ex)
            {
                Commands.ExceptionHandler.Show(ex, "RelaySetAsDefaultCommand(object obj)", null);
            }
        }

        /// <summary>
        /// Writes onto the existing selected wrapper instead of swapping the reference, so the
        /// object bound to SelectedFamilySettings stays the same. Unlike the default reset, this
        /// also copies the description, breakline type, wall side and wall elevation. Both wrappers
        /// must be non-null.
        /// </summary>
        private void CopyPreviousSettings()
        {
            SelectedFamilySettings.SelectedFamilyDescription = PreviousFamilySettings.SelectedFamilyDescription;
            SelectedFamilySettings.DescriptionText = PreviousFamilySettings.DescriptionText;
            SelectedFamilySettings.SelectedBreaklineType = PreviousFamilySettings.SelectedBreaklineType;
            SelectedFamilySettings.SuppDistanceCheck = PreviousFamilySettings.SuppDistanceCheck;
            SelectedFamilySettings.SuppDistanceValue = PreviousFamilySettings.SuppDistanceValue;
            SelectedFamilySettings.SuppMidOrdDistanceValue = PreviousFamilySettings.SuppMidOrdDistanceValue;
            SelectedFamilySettings.WeedingDistanceCheck = PreviousFamilySettings.WeedingDistanceCheck;
            SelectedFamilySettings.WeedingAngleCheck = PreviousFamilySettings.WeedingAngleCheck;
            SelectedFamilySettings.WeedingDistanceValue = PreviousFamilySettings.WeedingDistanceValue;
            SelectedFamilySettings.WeedingAngleValue = PreviousFamilySettings.WeedingAngleValue;
            SelectedFamilySettings.WallOnRightSide = PreviousFamilySettings.WallOnRightSide;
            SelectedFamilySettings.WallElevation = PreviousFamilySettings.WallElevation;
        }
        #endregion
    }
}
