/*
 * Lets the user edit how one data column's numbers are formatted. The constructor builds a fixed
 * list of precision choices and matches the column's name against resource column names to decide
 * whether an area, volume or distance unit applies. The chosen unit is loaded from the column's
 * NumericFieldFormattings, and the unit property setters write any later edit straight back into
 * that same object. A separate flag shows the sign option only when the column already has a Sign
 * value.
 */
using TELBEZO.CIM.EarthworkProcessor.Models;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    /// <summary>
    /// FieldFormattingViewModel class.
    /// </summary>
    internal class FieldFormattingViewModel : ViewModelBase, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// selectedDataColumn
        /// </summary>
        private DataColumn selectedDataColumn;

        /// <summary>
        /// cultureInfo
        /// </summary>
        private static CultureInfo cultureInfo;

        /// <summary>
        /// precisionSettings
        /// </summary>
        private List<PrecisionSettings> precisionSettings;

        /// <summary>
        /// volumeUnit.
        /// </summary>
        private string volumeUnit;

        /// <summary>
        /// areaUnit.
        /// </summary>
        private string areaUnit;

        /// <summary>
        /// distanceUnit.
        /// </summary>
        private string distanceUnit;

        /// <summary>
        /// isDisplayVolumeUnit.
        /// </summary>
        private bool isDisplayVolumeUnit;

        /// <summary>
        /// isDisplayAreaUnit.
        /// </summary>
        private bool isDisplayAreaUnit;

        /// <summary>
        /// isDisplayDistanceUnit.
        /// </summary>
        private bool isDisplayDistanceUnit;

        /// <summary>
        /// isDisplaySign.
        /// </summary>
        private bool isDisplaySign;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes static members of the <see cref="FieldFormattingViewModel"/> class.
        /// </summary>
        static FieldFormattingViewModel()
        {
            // Runs once per type, so every instance shares the culture that was current when the
            // class was first used. Later changes to CurrentCulture do not reach the precision
            // names.
            cultureInfo = CultureInfo.GetCultureInfo(CultureInfo.CurrentCulture.Name);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldFormattingViewModel"/> class.
        /// </summary>
        /// <param name="dataColumn">The selecteds element.</param>
        public FieldFormattingViewModel(DataColumn dataColumn)
        {
            // The first two entries take their display names directly from resources. The rest
            // format the integer 0 with a resource format string under the shared culture, so the
            // sample value uses that culture's decimal separator. Value always holds the format
            // string itself.
            this.precisionSettings = new List<PrecisionSettings>()
            {
                new PrecisionSettings() { Name = Resources.Precision0Decimals, Value = Resources.Precision0Format },
                new PrecisionSettings() { Name = Resources.Precision1Format, Value = Resources.Precision1Format },
                new PrecisionSettings() { Name = 0.ToString(Resources.Precision2Decimals, cultureInfo), Value = Resources.Precision2Format },
                new PrecisionSettings() { Name = 0.ToString(Resources.Precision3Decimals, cultureInfo), Value = Resources.Precision3Format },
                new PrecisionSettings() { Name = 0.ToString(Resources.Precision4Decimals, cultureInfo), Value = Resources.Precision4Format },
                new PrecisionSettings() { Name = 0.ToString(Resources.Precision5Decimals, cultureInfo), Value = Resources.Precision5Format },
                new PrecisionSettings() { Name = 0.ToString(Resources.Precision6Decimals, cultureInfo), Value = Resources.Precision6Format },
            };

            // Must come before the unit branches, because the unit setters write through
            // SelectedDataColumn.NumericFieldFormattings. Setting the column afterwards would
            // leave that target null during those writes.
            this.SelectedDataColumn = dataColumn;

            // string.Equals is an ordinal, case-sensitive comparison, and at most one branch runs.
            // A column matching none of the names keeps all three unit display flags false and
            // their unit fields null.
            if (dataColumn.Name.Equals(Resources.SlopeAreaStatDataColumnName))
            {
                this.IsDisplayAreaUnit = true;
                // Going through the AreaUnit property writes the value back into the same
                // formatting object it came from and raises the change notification for the
                // binding.
                this.AreaUnit = dataColumn.NumericFieldFormattings.Unit;
            }
            else if (dataColumn.Name.Equals(Resources.LocationToStockpileStatDataColumnName) || dataColumn.Name.Equals(Resources.ManualStockpileAreaStatDataColumnName) || dataColumn.Name.Equals(Resources.ManualStockpileHeightStatDataColumnName) || dataColumn.Name.Equals(Resources.ManualStockpileVolumeStatDataColumnName))
            {
                // All four stockpile and location column names share the volume unit.
                this.IsDisplayVolumeUnit = true;
                this.VolumeUnit = dataColumn.NumericFieldFormattings.Unit;
            }
            else if (dataColumn.Name.Equals(Resources.AverageMaterialDistanceStatDataColumnName) || dataColumn.Name.Equals(Resources.InterferenceStatDataColumnName))
            {
                // Average material distance and interference columns use the distance unit.
                this.IsDisplayDistanceUnit = true;
                this.DistanceUnit = dataColumn.NumericFieldFormattings.Unit;
            }

            // Only sets the flag to true and never to false. Unlike the unit branches, this step
            // checks NumericFieldFormattings for null first.
            if (this.SelectedDataColumn.NumericFieldFormattings != null && this.SelectedDataColumn.NumericFieldFormattings.Sign != null)
            {
                this.IsDisplaySign = true;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the selected data column.
        /// </summary>
        public DataColumn SelectedDataColumn
        {
            get { return this.selectedDataColumn; }
            set { this.selectedDataColumn = value; this.OnPropertyChanged(nameof(this.SelectedDataColumn)); }
        }

        /// <summary>
        /// Gets or sets the precision settings.
        /// </summary>
        public List<PrecisionSettings> PrecisionSettings
        {
            get { return this.precisionSettings; }
            set { this.precisionSettings = value; this.OnPropertyChanged(nameof(this.PrecisionSettings)); }
        }

        /// <summary>
        /// Gets or sets VolumeUnit.
        /// </summary>
        public string VolumeUnit
        {
            get
            {
                return this.volumeUnit;
            }

            set
            {
                this.volumeUnit = value;
                // Edits the column's formatting in place, so the view model field and the column
                // stay in step. All three unit setters write the same Unit member, so whichever
                // one is set last wins.
                this.SelectedDataColumn.NumericFieldFormattings.Unit = value;
                this.OnPropertyChanged(nameof(this.VolumeUnit));
            }
        }

        /// <summary>
        /// Gets or sets areaUnit.
        /// </summary>
        public string AreaUnit
        {
            get
            {
                return this.areaUnit;
            }
            set
            {
                this.areaUnit = value;
                // Same write-through to the column's single Unit member as VolumeUnit.
                this.SelectedDataColumn.NumericFieldFormattings.Unit = value;
                this.OnPropertyChanged(nameof(this.AreaUnit));
            }
        }

        /// <summary>
        /// Gets or sets distanceUnit.
        /// </summary>
        public string DistanceUnit
        {
            get
            {
                return this.distanceUnit;
            }
            set
            {
                this.distanceUnit = value;
                // Same write-through to the column's single Unit member as VolumeUnit.
                this.SelectedDataColumn.NumericFieldFormattings.Unit = value;
                this.OnPropertyChanged(nameof(this.DistanceUnit));
            }
        }

        /// <summary>
        /// Gets or sets isDisplayVolumeUnit.
        /// </summary>
        public bool IsDisplayVolumeUnit
        {
            get { return this.isDisplayVolumeUnit; }
            // The display flags, unlike the unit properties, raise no change notification, so a
            // binding sees only the values set during construction.
            set { this.isDisplayVolumeUnit = value; }
        }

        /// <summary>
        /// Gets or sets isDisplayAreaUnit.
        /// </summary>
        public bool IsDisplayAreaUnit
        {
            get { return this.isDisplayAreaUnit; }
            set { this.isDisplayAreaUnit = value; }
        }

        /// <summary>
        /// Gets or sets isDisplayDistanceUnit.
        /// </summary>
        public bool IsDisplayDistanceUnit
        {
            get { return this.isDisplayDistanceUnit; }
            set { this.isDisplayDistanceUnit = value; }
        }

        /// <summary>
        /// Gets or sets isDisplaySign.
        /// </summary>
        public bool IsDisplaySign
        {
            get { return this.isDisplaySign; }
            set { this.isDisplaySign = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Releases the view model.
        /// </summary>
        public void Dispose()
        {
            // Suppresses finalization and releases no other resources.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
