/*
 * Builds the preview generator's template settings from a typed data set that is either read from
 * an XML file or passed in. Both constructors start with a fresh template settings object. They
 * then fill its general settings from the first general-settings row, append one appearance entry
 * per appearance row, and set the default appearance from the default-appearance table. When the
 * path is empty or the file does not exist, only a TELBEZO default appearance entry is added, and
 * the general and default appearance settings keep whatever the template settings constructor gave
 * them. The private generator methods read the DataSet property, so it must be filled before they
 * are called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    /// <summary>
    /// Class containing the FamilyPreviewGenerator's settings
    /// </summary>
    public class FamilyPreviewGeneratorSettings
    {

        /// <summary>
        /// Holds the rows that the generator methods read; those methods also write fallback values
        /// back into some null columns of this data set.
        /// </summary>
        private FamilyPreviewGeneratorDS dataSet;
        /// <summary>
        /// Gets the Family Preview Generator data set object (in rows)
        /// </summary>
        public FamilyPreviewGeneratorDS DataSet
        {
            get
            {
                return this.dataSet;
            }
            set
            {
                this.dataSet = value;
            }
        }

        private FamilyPreviewGeneratorTemplateSettings templateSettings;
        /// <summary>
        /// Gets the Family Preview Generator template settings
        /// </summary>
        public FamilyPreviewGeneratorTemplateSettings TemplateSettings
        {
            get
            {
                return this.templateSettings;
            }
            set
            {
                this.templateSettings = value;
            }
        }

        /// <summary>
        /// Revit Family Preview Generator settings from a XML file
        /// </summary>
        /// <param name="filePath">The file path of the XML file</param>
        public FamilyPreviewGeneratorSettings(string filePath)
        {
            this.dataSet = new FamilyPreviewGeneratorDS();
            this.TemplateSettings = new FamilyPreviewGeneratorTemplateSettings();
        
            // A missing or empty path gives one TELBEZO default appearance entry, and no file is
            // created.
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                FamilyPreviewGeneratorAppearanceSettings defaultSettings = FamilyPreviewGeneratorAppearanceSettings.GetTELBEZODefault();
                this.TemplateSettings.AppearanceSettings.Add(defaultSettings);
                return;
            }

            // Fills the tables from the file before any generator method runs, because each of
            // them reads DataSet; a read error propagates out of the constructor.
            this.DataSet.ReadXml(filePath);
            this.TemplateSettings.GeneralSettings = this.GenerateFPGGeneralSettings();

            // Entries are added in the order of the appearance rows in the table.
            List<FamilyPreviewGeneratorAppearanceSettings> appearanceSettings = this.GenerateFPGAppSettings();
            foreach (FamilyPreviewGeneratorAppearanceSettings setting in appearanceSettings)
            {
                this.TemplateSettings.AppearanceSettings.Add(setting);
            }

            this.TemplateSettings.DefaultAppearanceSettings = this.GenerateDefaultFPGAppSettings(); ;
        }

        /// <summary>
        /// Revit Family Preview Generator settings from a dataset object
        /// </summary>
        /// <param name="dataSet">The data set containing the settings rows</param>
        public FamilyPreviewGeneratorSettings(FamilyPreviewGeneratorDS dataSet)
        {
            this.dataSet = new FamilyPreviewGeneratorDS();
            this.TemplateSettings = new FamilyPreviewGeneratorTemplateSettings();

            // Replaces the empty data set created above with the caller's object, so the values
            // that the generators write back into null columns change the caller's data set too.
            this.DataSet = dataSet;
            this.TemplateSettings.GeneralSettings = this.GenerateFPGGeneralSettings();

            List<FamilyPreviewGeneratorAppearanceSettings> appearanceSettings = this.GenerateFPGAppSettings();
            foreach (FamilyPreviewGeneratorAppearanceSettings setting in appearanceSettings)
            {
                this.TemplateSettings.AppearanceSettings.Add(setting);
            }

            this.TemplateSettings.DefaultAppearanceSettings = this.GenerateDefaultFPGAppSettings(); ;
        }

        /// <summary>
        /// Uses only the first general-settings row and ignores any further rows; with no rows it
        /// returns a new settings object whose constructor sets the view name to "Preview", turns
        /// smooth edges on and leaves every other flag false.
        /// </summary>
        private FamilyPreviewGeneratorGeneralSettings GenerateFPGGeneralSettings()
        {
            if(this.DataSet.GeneralSettings.Rows == null)
                throw new Exception("Missing general settings");

            FamilyPreviewGeneratorGeneralSettings familyPreviewGeneratorGenSettings = new FamilyPreviewGeneratorGeneralSettings();
            if (this.DataSet.GeneralSettings.Count > 0)
            {
                FamilyPreviewGeneratorDS.GeneralSettingsRow row = this.DataSet.GeneralSettings[0];
                familyPreviewGeneratorGenSettings = new FamilyPreviewGeneratorGeneralSettings()
                {
                    ViewName = row.ViewName,
                    EnablePreviewVisibility = row.EnablePreviewVisibility,
                    SetAsActiveView = row.SetAsActiveView,
                    ShowConnectorElem = row.ShowConnectorElem,
                    ShowDimensions = row.ShowDimensions,
                    ShowFlipControls = row.ShowFlipControls,
                    ShowHostElem = row.ShowHostElem,
                    ShowImportedElem = row.ShowImportedElem,
                    ShowInvisibleLines = row.ShowInvisibleLines,
                    ShowLevels = row.ShowLevels,
                    ShowLightSources = row.ShowLightSources,
                    ShowReferenceLines = row.ShowReferenceLines,
                    ShowReferencePlanes = row.ShowReferencePlanes,
                    ShowRoomCalculationPoints = row.ShowRoomCalculationPoints,
                    ShowTextNotes = row.ShowTextNotes,
                    ShowVoidElem = row.ShowVoidElem,
                    SmoothEdges = row.SmoothEdges,
                    ShowThinLines = row.ShowThinLines,
                    SetBackgroundWhite = row.SetBackgroundWhite
                }; 
            }

            return familyPreviewGeneratorGenSettings;
        }

        /// <summary>
        /// Creates one appearance entry per row, copying the ID, name, display, angle, detail
        /// level, unit flags and scales of that row.
        /// </summary>
        private List<FamilyPreviewGeneratorAppearanceSettings> GenerateFPGAppSettings()
        {
            if (this.DataSet.AppearanceSettings == null)
                throw new Exception("Missing appearenace settings");

            List<FamilyPreviewGeneratorAppearanceSettings> appearanceSettings = new List<FamilyPreviewGeneratorAppearanceSettings>();

            foreach (FamilyPreviewGeneratorDS.AppearanceSettingsRow row in this.DataSet.AppearanceSettings)
            {
                // Stores false in a null DisableView column before it is read, because a typed
                // row's property getter throws on a null column.
                if (row.IsDisableViewNull())
                    row.DisableView = false;

                FamilyPreviewGeneratorAppearanceSettings familyPreviewGeneratorAppSettings = new FamilyPreviewGeneratorAppearanceSettings()
                {
                    ID = row.ID,
                    Name = row.Name,
                    DisplayStyle = row.DisplayStyle,
                    ViewAngle = row.ViewAngle,
                    ViewDetailLevel = row.ViewDetailLevel,
                    IsMetricDisplayUnit = row.IsMetricScale,
                    IsImperialDisplayUnit = row.IsImperialScale,
                    DisplayScales = row.ViewScale,
                    DisableView = row.DisableView
                };

                appearanceSettings.Add(familyPreviewGeneratorAppSettings);
            }
            return appearanceSettings;
        }

        /// <summary>
        /// Only a table with exactly one row is used; zero rows or several rows give a blank
        /// appearance settings object.
        /// </summary>
        FamilyPreviewGeneratorAppearanceSettings GenerateDefaultFPGAppSettings()
        {
            FamilyPreviewGeneratorAppearanceSettings familyPreviewGeneratorDefaultAppSettings = new FamilyPreviewGeneratorAppearanceSettings();
            if (this.DataSet.DefaultAppearanceSettings.Count == 1)
            {
                FamilyPreviewGeneratorDS.DefaultAppearanceSettingsRow row = this.DataSet.DefaultAppearanceSettings[0];

                // If either unit flag is null, both flags are overwritten with imperial units,
                // even when the other flag was set: IsMetricScale true with IsImperialScale null
                // ends up as imperial true and metric false.
                if(row.IsIsImperialScaleNull() || row.IsIsMetricScaleNull())
                {
                    row.IsImperialScale = true;
                    row.IsMetricScale = false;
                }

                familyPreviewGeneratorDefaultAppSettings = new FamilyPreviewGeneratorAppearanceSettings()
                {
                    DisplayStyle = row.DisplayStyle,
                    ViewAngle = row.ViewAngle,
                    ViewDetailLevel = row.ViewDetailLevel,
                    IsImperialDisplayUnit = row.IsImperialScale,
                    IsMetricDisplayUnit = row.IsMetricScale,
                    DisplayScales = row.ViewScale
                };
            }

            return familyPreviewGeneratorDefaultAppSettings;
        }
    }
}
