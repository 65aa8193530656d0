namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
    using TELBEZO.CIM.EarthworkProcessor.Models;
    using System;

    internal class DigitFormattingSettingsViewModel : ViewModelBase, IDisposable
    {
        private DigitFormattings _digitFormatting;

        /// <summary>
        /// Update selected Digit Formattings.
        /// </summary>
        internal void UpdateDigitFormattings()
        {
            // This assigns the page's own instance, so later edits through this view model reach
            // the user settings object directly.
            UserSettings.Default.EarthworkProcessorSettings.DigitFormattings = DigitFormattings;
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitFormattingSettingsViewModel"/> class.
        /// </summary>
        public DigitFormattingSettingsViewModel() => this.DigitFormattings = UserSettings.Default.EarthworkProcessorSettings.DigitFormattings.Clone();

        #region Properties

        /// <summary>
        /// Gets or sets settings of the digit formattings.
        /// </summary>
        public DigitFormattings DigitFormattings
        {
            get => _digitFormatting;
            set
            {
                _digitFormatting = value;
                this.RaisePropertyChanged("DigitFormattings");
            }
        }

        #endregion
    }
}
