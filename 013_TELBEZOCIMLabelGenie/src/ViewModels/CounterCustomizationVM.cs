/*
 * Edits a cloned counter customization, so the part's own instance stays available as
 * OriginalCustomization. Start and Increment are exposed as text, and the text the user types sets
 * both the number and how many decimals it shows with. The precision lives on the customization
 * copy next to the value it formats. The filter button opens a modal filter dialog built on the
 * "Polylines" data source provider. A confirmed result replaces the copy's filter.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.Wpf.Shared.Commands;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Input;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    class CounterCustomizationVM : CivilViewModelBase
    {
        public CounterCustomizationVM(LabelSettings labelSettings, DrawingSettings drawingsSettings, CounterPart part) : base(Commands.CivilAddIn, "Counter Customization", new TELBEZO.Wpf.Shared.Handles.Win32WinFormWrapper(MainWindow.Instance))
        {
            _LabelSettings = labelSettings;
            _DrawingSettings = drawingsSettings;
            Part = part;
            // Cloning lets every edit here land on a separate object; Part.Customization is not
            // touched by these setters.
            Customization = part.Customization.Clone();
            EditFilterCommand = new AddInRelayCommand(EditFilterExecute);
        }

        private DrawingSettings _DrawingSettings { get; }
        private LabelSettings _LabelSettings { get; }

        public CounterPart.CounterCustomization OriginalCustomization => Part.Customization;
        public CounterPart Part { get; }
        public CounterPart.CounterCustomization Customization { get; }

        public string Increment
        {
            // The number of fixed decimals comes from the stored precision, and Math.Max turns a
            // negative precision into "F0"; for example, 2.5 with precision 3 displays as "2.500".
            get => Customization.Increment.ToString("F" + Math.Max(IncrementPrecision, 0).ToString());
            set
            {
                // A null value throws on Trim. Text that double.Parse cannot read in the current
                // culture throws before anything is assigned, so both value and precision keep
                // their old state.
                var trimmedValue = value.Trim();
                Customization.Increment = double.Parse(trimmedValue);
                var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                // Precision is measured on the typed text, not the parsed double, so trailing
                // zeros the user typed survive formatting even though 1.250 and 1.25 are the same
                // number.
                if (trimmedValue.Contains(separator))
                {
                    var indexOf = trimmedValue.IndexOf(separator, StringComparison.Ordinal);
                    // Precision counts the characters after the first decimal separator, e.g. "1.250" gives 5 -
                    // 1 - 1 = 3.
                    IncrementPrecision = trimmedValue.Length - indexOf - separator.Length;
                }
                else
                {
                    IncrementPrecision = 0;
                }

                // Notifying makes the binding read the getter again, so the box shows the
                // normalized, formatted text.
                RaisePropertyChanged("Increment");
            }
        }

        private int IncrementPrecision
        {
            get => Customization.IncrementPrecision;
            set => Customization.IncrementPrecision = value;
        }

        public string Start
        {
            get => Customization.Start.ToString("F" + Math.Max(StartPrecision, 0).ToString());
            // Start follows the same rules as Increment; for example, "3,75" in a culture whose
            // separator is a comma gives 4 - 1 - 1 = 2 decimals, and "10" gives 0.
            set
            {
                var trimmedValue = value.Trim();
                Customization.Start = double.Parse(trimmedValue);
                var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                if (trimmedValue.Contains(separator))
                {
                    var indexOf = trimmedValue.IndexOf(separator, StringComparison.Ordinal);
                    StartPrecision = trimmedValue.Length - indexOf - separator.Length;
                }
                else
                {
                    StartPrecision = 0;
                }

                RaisePropertyChanged("Start");
            }
        }

        private int StartPrecision
        {
            get => Customization.StartPrecision;
            set => Customization.StartPrecision = value;
        }

        public ICommand EditFilterCommand { get; }
        private void EditFilterExecute(object obj)
        {
            // The filter is always built against the "Polylines" provider, with xrefs requested
            // and the other dialog options switched off.
            var provider = ProviderMapper.GetDataSourceProvider("Polylines");

            // The filter is replaced only when the dialog reports success; cancelling keeps the
            // previous filter.
            if (FilterDialog.ModalDisplay(new FilterVM(Customization.Filter, _DrawingSettings, _LabelSettings, provider, true, false, false, false), out var filterSettings))
            {
                Customization.Filter = filterSettings;
            }
        }
    }
}
