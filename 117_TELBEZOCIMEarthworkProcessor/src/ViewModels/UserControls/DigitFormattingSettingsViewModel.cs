/*
 * Holds a DigitFormattings instance for binding and raises a change notification when it is
 * replaced; UpdateProperties assigns that instance to the shared UserSettings earthwork processor
 * settings.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.Models;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
    internal partial class DigitFormattingSettingsViewModel : CivilViewModelBase
    {
        private DigitFormattings _digitFormattings;

        public DigitFormattings DigitFormattings
        {
            get { return _digitFormattings; }
            set
            {
                _digitFormattings = value;
                RaisePropertyChanged(nameof(DigitFormattings));
            }
        }

        internal void UpdateProperties()
        {
            UserSettings.Settings.EarthworkProcessorSettings.DigitFormattings = DigitFormattings;
        }
    }
}
