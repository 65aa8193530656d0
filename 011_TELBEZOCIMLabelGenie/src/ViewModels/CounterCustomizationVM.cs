/*
 * Edits a counter part's customization. Start and increment are exposed as strings that keep the
 * number of decimals the user typed. A command opens a filter dialog, and an accepted result
 * replaces the counter's filter. The constructor keeps the drawing and label settings only to pass
 * them to that dialog, and reads the customization into Settings once, while Customization reads
 * it again on each access.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Input;

using TELBEZO.C3D.Shared.Commands;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Windows;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class CounterCustomizationVM : CivilViewModelBase
    {
        public CounterCustomizationVM(DrawingSettings drawingSettings, LabelSettings labelSettings, CounterPart counterPart)
        {
            DrawingSettings = drawingSettings;
            LabelSettings = labelSettings;
            CounterPart = counterPart;
            Settings = counterPart.Customization;

            EditFilterCommand = new ActionCommand(EditFilter);
        }

        private readonly DrawingSettings DrawingSettings;
        private readonly LabelSettings LabelSettings;
        
        public CounterPart.CounterCustomization Customization => CounterPart.Customization;

        public CounterPart CounterPart { get; }

        public CounterPart.CounterCustomization Settings { get; }

        public string Increment
        {
            get
            {
                double val = Settings.Increment;
                // Fixed-point format with the stored precision, clamped to zero or more; for
                // example, 2.5 with precision 2 displays as "2.50".
                return val.ToString("F" + Math.Max(IncrementPrecision, 0));
            }
            set
            {
                string trimmedVal = value.Trim();
                // double.Parse uses the current culture and throws on non-numeric text, so on
                // failure the value, precision and notification all stay untouched.
                Settings.Increment = double.Parse(trimmedVal);
                // The separator comes from the same current culture that double.Parse uses, so the
                // counted decimals follow the parsed text.
                var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                // Precision is the count of characters after the first decimal separator, e.g.
                // "2.50" gives 4 - 1 - 1 = 2 and displays as "2.50".
                if (trimmedVal.Contains(separator))
                {
                    int precision = trimmedVal.IndexOf(separator, StringComparison.Ordinal);
                    IncrementPrecision = trimmedVal.Length - precision - separator.Length;
                }
                else IncrementPrecision = 0;

                RaisePropertyChanged(nameof(Increment));
            }
        }
        /// <summary>
        /// Precision is stored on the customization, so it stays with the settings and drives the
        /// getter's format.
        /// </summary>
        private int IncrementPrecision { get => Settings.IncrementPrecision; set => Settings.IncrementPrecision = value; }

        public string Start
        {
            get
            {
                double val = Settings.Start;
                return val.ToString("F" + Math.Max(StartPrecision, 0));
            }
            set
            {
                string trimmedVal = value.Trim();
                Settings.Start = double.Parse(trimmedVal);
                var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                if (trimmedVal.Contains(separator))
                {
                    int precision = trimmedVal.IndexOf(separator, StringComparison.Ordinal);
                    // For example, "10.125" has its separator at index 2, giving 6 - 2 - 1 = 3
                    // decimals.
                    StartPrecision = trimmedVal.Length - precision - separator.Length;
                }
                else StartPrecision = 0;

                RaisePropertyChanged(nameof(Start));
            }
        }
        private int StartPrecision { get => Settings.StartPrecision; set => Settings.StartPrecision = value; }

        // commands
        public ICommand EditFilterCommand { get; }

        private void EditFilter(object obj)
        {
            DataSourceProvider data = ProviderMapper.GetProvider("Counter");
            // The dialog edits the current filter with the provider mapped to "Counter", and
            // cancelling leaves the filter unchanged because result is used only when Show returns
            // true.
            var b = FilterDialog.Show(new FilterVM(Settings.Filter, DrawingSettings, LabelSettings, data, true, false, false), out FilterSettings result);

            if (b) Settings.Filter = result;
        }
    }
}
