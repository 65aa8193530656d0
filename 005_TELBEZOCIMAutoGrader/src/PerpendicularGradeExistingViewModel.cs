/*
 * Holds a grading-settings wrapper and an edit-points flag for a dialog titled "Perpendicular
 * Grade Existing"; replacing the wrapper raises a change notification so that bindings refresh.
 */
using System.Windows;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Handles;

namespace TELBEZO.CIM.AutoGrader
{
    internal class PerpendicularGradeExistingViewModel : CivilViewModelBase
    {
        #region Private Fields

        private GradeExistingSettingsWrapper _gradeExistingSettings;

        #endregion
        public PerpendicularGradeExistingViewModel(GradeExistingSettingsWrapper gradeExistingSettings, bool enableEditPiPtsChk)
            : base(Commands.CivilAddIn, "Perpendicular Grade Existing", new Win32WinFormWrapper(MainWindow.Instance))
        {
            GradeExistingSettings = gradeExistingSettings;
            EnableEditPiPtsChk = enableEditPiPtsChk;
        }

        #region Public Properties

        public GradeExistingSettingsWrapper GradeExistingSettings
        {
            get { return _gradeExistingSettings; }
            set
            {
                _gradeExistingSettings = value;
                RaisePropertyChanged("GradeExistingSettings");
            }
        }

        /// <summary>
        /// This is a plain auto-property with no change notification, so bound controls do not see
        /// a value set after construction.
        /// </summary>
        public bool EnableEditPiPtsChk { get; set; }
        #endregion
    }
}
