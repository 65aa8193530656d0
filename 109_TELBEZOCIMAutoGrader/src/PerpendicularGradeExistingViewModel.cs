/*
 * Holds one grade-existing settings wrapper as a property. Each assignment stores the new value
 * and then calls RaisePropertyChanged with the property's name.
 */
using TELBEZO.C3D.Shared.ViewModels;

namespace TELBEZO.CIM.AutoGrader
{
    class PerpendicularGradeExistingViewModel : CivilViewModelBase
    {
        #region Properties
        public GradeExistingSettingsWrapper GradeExistingSettings
        {
            get
            {
                return gradeExistingSettings;
            }
            set
            {
                // The field is set before the call, so anything that reacts to the change reads
                // the new value.
                gradeExistingSettings = value;
                RaisePropertyChanged(nameof(GradeExistingSettings));
            }
        }

        GradeExistingSettingsWrapper gradeExistingSettings;
        #endregion
    }
}
