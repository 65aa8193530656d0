/*
 * Lets the user edit the Start, Increment and Filter of a counter override part. It works on a
 * clone of the part's customization, so nothing changes the original until the caller uses
 * UserCustomization. Start and Increment are text properties that parse input in the current
 * culture. They also record how many decimals were typed, so a value is shown back with the same
 * precision. The filter is edited in a modal dialog seeded with the copy's filter.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts.SymbologyParts;
using TELBEZO.CIM.LabelGenie.Windows;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    /// <summary>
    ///     ViewModel for <see cref="Windows.CounterCustomization" />.  Allows the user to set the Start and Increment of a
    ///     counter source field.
    /// </summary>
    internal class CounterCustomizationVM : ViewModelBase
    {
        readonly DrawingSettings drawingSettings;

        readonly LabelSettings labelSettings;

        readonly OverrideParts.CounterPart overrideCounterPart;

        /// <summary>
        /// A working copy that all edits go to; the part's own customization is not changed here.
        /// </summary>
        readonly OverrideParts.CounterPart.CounterCustomization userCustomization;

        #region Constructors

        /// <summary>
        ///     VM constructor
        /// </summary>
        public CounterCustomizationVM(LabelSettings labelSettings, DrawingSettings drawingSettings,
                                      OverrideParts.CounterPart overrideCounterPart)
        {
            this.labelSettings = labelSettings;
            this.drawingSettings = drawingSettings;
            this.overrideCounterPart = overrideCounterPart;
            this.userCustomization = overrideCounterPart.Customization.Clone();
            this.EditFilterCommand = new RelayCommand(this.EditFilter);
        }

        #endregion

        #region Properties

        LabelSettings LabelSettings => this.labelSettings;

        DrawingSettings DrawingSettings => this.drawingSettings;

        /// <summary>
        /// This is the original customization, not the copy being edited.
        /// </summary>
        public OverrideParts.CounterPart.CounterCustomization Customization => this.OverrideCounterPart.Customization;

        public OverrideParts.CounterPart OverrideCounterPart => this.overrideCounterPart;

        /// <summary>
        ///     Used by CounterCustomization window to create the changed parts remaining in the state meta data.
        /// </summary>
        public OverrideParts.CounterPart.CounterCustomization UserCustomization => this.userCustomization;

        public string Increment
        {
            get
            {
                var incrementValue = this.UserCustomization.Increment;
                // With Increment 1.25 and precision 3, the format "F3" gives "1.250", with the
                // separator of the current culture. A negative stored precision is raised to 0.
                return incrementValue.ToString("F" + Math.Max(this.IncrementPrecision, 0));
            }
            set
            {
                var text = value.Trim();
                // double.Parse uses the current culture and throws on text it cannot read. Because
                // it runs before any assignment, bad input leaves both the value and its precision
                // as they were.
                this.UserCustomization.Increment = double.Parse(text);
                // The same culture as the parse, so the separator found here matches the one
                // double.Parse accepted.
                var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                if (text.Contains(separator))
                {
                    var decimalCharIndex = text.IndexOf(separator, StringComparison.Ordinal);
                    // Precision counts the characters after the decimal separator, e.g. "1.250"
                    // has index 1 and length 5, giving 3.
                    this.IncrementPrecision = text.Length - decimalCharIndex - separator.Length;
                }
                else
                {
                    this.IncrementPrecision = 0;
                }

                // Raising the change makes the binding read the getter again, so the text is shown
                // reformatted, for example " 2.50 " becomes "2.50".
                this.RaisePropertyChanged("Increment");
            }
        }

        int IncrementPrecision
        {
            get => this.UserCustomization.IncrementPrecision;
            set => this.UserCustomization.IncrementPrecision = value;
        }

        /// <summary>
        /// Works the same way as Increment, but stores into Start and StartPrecision.
        /// </summary>
        public string Start
        {
            get
            {
                var startValue = this.UserCustomization.Start;
                return startValue.ToString("F" + Math.Max(this.StartPrecision, 0));
            }
            set
            {
                var text = value.Trim();
                this.UserCustomization.Start = double.Parse(text);
                var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                if (text.Contains(separator))
                {
                    var decimalCharIndex = text.IndexOf(separator, StringComparison.Ordinal);
                    // A trailing separator such as "5." has index 1 and length 2, which gives
                    // precision 0.
                    this.StartPrecision = text.Length - decimalCharIndex - separator.Length;
                }
                else
                {
                    this.StartPrecision = 0;
                }

                this.RaisePropertyChanged("Start");
            }
        }

        int StartPrecision
        {
            get => this.UserCustomization.StartPrecision;
            set => this.UserCustomization.StartPrecision = value;
        }

        #endregion

        #region EditFilterCommand

        public ICommand EditFilterCommand { get; }

        /// <summary>
        /// Opens the filter dialog on the copy's current filter. Only a true result replaces that
        /// filter, so cancelling leaves it as it was.
        /// </summary>
        void EditFilter(object param)
        {
            // The data source provider is looked up by name and passed to the filter view model.
            var adhPhysicalDataSource = ProviderMapper.GetProvider("ADH_PhysicalDataSource");

            FilterSettings filterData;
            if (FilterDialog.ShowDialog(
                new FilterVM(
                    this.UserCustomization.Filter,
                    this.DrawingSettings,
                    this.LabelSettings,
                    adhPhysicalDataSource,
                    true,
                    false
                ),
                out filterData
            ))
            {
                this.UserCustomization.Filter = filterData;
            }
        }

        #endregion
    }
}
