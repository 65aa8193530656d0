using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Represents settings for Earthwork Processor.
    /// </summary>
    [Serializable]
    public class EarthworkProcessorSettings
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public EarthworkProcessorSettings()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="init">Whether to set the data columns.</param>
        public EarthworkProcessorSettings(bool init)
        {
            // Pass false when a caller will fill the column lists itself, for example by
            // deserialising saved settings. Otherwise the lists are synchronised with the
            // supported columns right away.
            if (init) SetDataColumns();
        }

        /// <summary>
        /// The default folder is read from the running add-in environment when the object is
        /// created, so it is built only inside a loaded add-in session.
        /// </summary>
        string earthworkSetsDefaultPath = ((TELBEZO.Wpf.Shared.AddIn)Commands.Environment).Environment.UserSettingsFolder;
        /// <summary>
        /// Gets or sets default folder path for earthwork sets.
        /// </summary>
        public string EarthworkSetsDefaultPath { get => earthworkSetsDefaultPath; set => earthworkSetsDefaultPath = value; }

        bool createSurfaceFolder = true;
        /// <summary>
        /// Gets or sets the preference to create earthwork surfaces folder.
        /// </summary>
        public bool CreateSurfaceFolder { get => createSurfaceFolder; set => createSurfaceFolder = value; }

        /// <summary>
        /// A factor of 1.0 leaves the computed volumes unchanged.
        /// </summary>
        double cutFactor = 1.0;
        /// <summary>
        /// Gets or sets the cut factor.
        /// </summary>
        public double CutFactor { get => cutFactor; set => cutFactor = value; }

        double fillFactor = 1.0;
        /// <summary>
        /// Gets or sets the fill factor.
        /// </summary>
        public double FillFactor { get => fillFactor; set => fillFactor = value; }

        double strippingDepth;
        /// <summary>
        /// Gets or sets the stripping depth.
        /// </summary>
        public double StrippingDepth { get => strippingDepth; set => strippingDepth = value; }

        /// <summary>
        /// This is a numeric format pattern with four decimal places, so 12.3 is shown as 12.3000.
        /// </summary>
        string precision = "0.0000";
        /// <summary>
        /// Gets or sets the precision.
        /// </summary>
        public string Precision { get => precision; set => precision = value; }

        bool displayTotalRow = true;
        /// <summary>
        /// Gets or sets the status of displaying Totals row.
        /// </summary>
        public bool DisplayTotalRow { get => displayTotalRow; set => displayTotalRow = value; }

        /// <summary>
        /// Stored as the enum's name string rather than the enum value. Readers must parse it back,
        /// and an unrecognised name is not rejected here.
        /// </summary>
        string regionNaming = Enums.RegionNaming.UseObjectLayer.ToString();
        /// <summary>
        /// Gets or sets the region naming.
        /// </summary>
        public string RegionNaming { get => regionNaming; set => regionNaming = value; }

        bool matchDefault = true;
        /// <summary>
        /// Gets or sets the status of match default.
        /// </summary>
        public bool MatchDefault { get => matchDefault; set => matchDefault = value; }

        /// <summary>
        /// Starts as a copy built from the add-in's current surface styles, so a new settings
        /// object begins with the active defaults.
        /// </summary>
        SurfacesStyles surfacesStyles = new SurfacesStyles(EarthworkProcessor.SurfacesStylesSetObject);
        /// <summary>
        /// Gets or sets the surfaces styles.
        /// </summary>
        public SurfacesStyles SurfacesStyles { get => surfacesStyles; set => surfacesStyles = value; }

        /// <summary>
        /// Seeded from the add-in's current breakline settings, for the same reason as the surface
        /// styles.
        /// </summary>
        BreaklineSettings breaklineSettings = new BreaklineSettings(EarthworkProcessor.BreaklineSettings);
        /// <summary>
        /// Gets or sets the breakline settings.
        /// </summary>
        public BreaklineSettings BreaklineSettings { get => breaklineSettings; set => breaklineSettings = value; }

        List<Shade> shadeSettings = new List<Shade>();
        /// <summary>
        /// Gets or sets the shade settings.
        /// </summary>
        public List<Shade> ShadeSettings { get => shadeSettings; set => shadeSettings = value; }

        DigitFormattings digitFormattings = new DigitFormattings();
        /// <summary>
        /// Gets or sets the digit formattings.
        /// </summary>
        public DigitFormattings DigitFormattings { get => digitFormattings; set => digitFormattings = value; }

        LabelSettings labelSettings = new LabelSettings();
        /// <summary>
        /// Gets or sets the label settings.
        /// </summary>
        public LabelSettings LabelSettings { get => labelSettings; set => labelSettings = value; }

        ExcelOrTableExportSettings excelOrTableExportSettings = new ExcelOrTableExportSettings();
        /// <summary>
        /// Gets or sets the excel or table export settings.
        /// </summary>
        public ExcelOrTableExportSettings ExcelOrTableExportSettings { get => excelOrTableExportSettings; set => excelOrTableExportSettings = value; }

        RegionCreationSettings regionCreationSettings = new RegionCreationSettings();
        /// <summary>
        /// Gets or sets the region creation settings.
        /// </summary>
        public RegionCreationSettings RegionCreationSettings { get => regionCreationSettings; set => regionCreationSettings = value; }

        /// <summary>
        /// Sets the Data Columns and updates the DataColumns on LabelSettings with new properties and removes deprecated properties.
        /// </summary>
        internal void AddMissingRegionFields() => SetDataColumns();

        internal void SetDataColumns()
        {
            var supportedDataColumns = EarthworkProcessor.GetDataColumns();
            // Drops any label column whose name is no longer among the supported columns, so stale
            // entries from older saved settings do not survive. Names are compared with ordinal,
            // case-sensitive equality.
            LabelSettings.DataColumns = LabelSettings.DataColumns
                .Where(col => supportedDataColumns.Any(innerCol => innerCol.Name.Equals(col.Name))).ToList();

            // Appends each supported column that the label list lacks. ToList materialises the
            // missing set first, because the filter reads DataColumns while the loop adds to it.
            // Pruning runs first, so the list ends with exactly one entry per supported name,
            // provided the saved list held no duplicates.
            foreach (var col in supportedDataColumns
                .Where(col => !LabelSettings.DataColumns.Any(innerCol => innerCol.Name.Equals(col.Name))).ToList())
            {
                LabelSettings.DataColumns.Add(col);
            }

            // Only when Sign is null does the cut/fill column get the suffix sign. A sign the user
            // already chose is kept.
            var cutFillColumn = LabelSettings.DataColumns.Where(i => i.Name.Equals(StringDecryptor.Get(1814))).FirstOrDefault();
            if (cutFillColumn != null && cutFillColumn.NumericFieldFormattings.Sign == null)
            {
                cutFillColumn.NumericFieldFormattings.Sign = Sign.SuffixCutFill.ToString();
            }

            // Same prune-then-append pass as for the label columns, run separately because export
            // keeps its own column list and formatting.
            ExcelOrTableExportSettings.DataColumns = ExcelOrTableExportSettings.DataColumns
                .Where(col => supportedDataColumns.Any(innerCol => innerCol.Name.Equals(col.Name))).ToList();

            foreach (var col in supportedDataColumns
                .Where(col => !ExcelOrTableExportSettings.DataColumns.Any(innerCol => innerCol.Name.Equals(col.Name))).ToList())
            {
                ExcelOrTableExportSettings.DataColumns.Add(col);
            }

            // Export keeps its own cut/fill column instance, so the default sign is set here too.
            var exportCutFillColumn = ExcelOrTableExportSettings.DataColumns.Where(i => i.Name.Equals(StringDecryptor.Get(1814))).FirstOrDefault();
            if (exportCutFillColumn != null && exportCutFillColumn.NumericFieldFormattings.Sign == null)
            {
                exportCutFillColumn.NumericFieldFormattings.Sign = Sign.SuffixCutFill.ToString();
            }
        }
    }
}
