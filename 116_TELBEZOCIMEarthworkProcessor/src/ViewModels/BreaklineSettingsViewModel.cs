/*
 * Holds one breakline settings wrapper for binding and raises a change notification named
 * BreaklineSettings whenever it is replaced; the constructor assigns through the property, so that
 * notification also fires on creation.
 */
using TELBEZO.CIM.PipePlanner.Wrappers;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using System;


namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    internal class BreaklineSettingsViewModel : BindableBase, IDisposable
    {
        private BreaklineSettingsWrapper _breaklineSettings;
        public BreaklineSettingsWrapper BreaklineSettings
        {
            get => _breaklineSettings;
            set
            {
                _breaklineSettings = value;
                OnPropertyChanged(nameof(BreaklineSettings));
            }
        }

        public BreaklineSettingsViewModel(BreaklineSettingsWrapper breaklineSettings)
        {
            BreaklineSettings = breaklineSettings;
        }

        public void Dispose()
        {
        }
    }
}
