/*
 * Exposes a GradeExistingSettingsWrapper and one bool flag as view-model properties. Replacing
 * GradeExistingSettings raises PropertyChanged so bindings refresh. The EnableEditPiPtsChk setter
 * only stores the value, so a binding is not told when code changes it.
 */
using System.Windows;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.Data;
using Application = System.Windows.Forms.Application;

namespace TELBEZO.CIM.AutoGrader
{
    internal class PerpendicularGradeExistingViewModel : CivilViewModelBase
    {
        #region GradeExistingSettings Property Definition

        private GradeExistingSettingsWrapper _gradeExistingSettings;


        public GradeExistingSettingsWrapper GradeExistingSettings
        {
            get { return _gradeExistingSettings; }
            set
            {
                _gradeExistingSettings = value;
                RaisePropertyChanged("GradeExistingSettings");
            }
        }
        #endregion

        #region EnableEditPiPtsChk Property Definition
        private bool _enableEditPiPtsChk;

        public bool EnableEditPiPtsChk
        {
            get { return _enableEditPiPtsChk; }
            set
            {
                _enableEditPiPtsChk = value;
            }
        }
        #endregion

    }
}
