using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    /// <summary>
    /// Settings for one site, saved to XML and read back; numeric values are kept as strings and
    /// checked by IsValid before use.
    /// </summary>
    [Serializable]
    public class SiteSettings
    {
        /// <summary>
        /// Autodesk will no longer make blocks based on layout extents, so the extents of the plan and matchline
        /// are going to be clipped using clipping boundaries.
        /// </summary>
        public BlockLayoutType BlockLayoutType { get; set; } = BlockLayoutType.InsideRegion;

        /// <summary>
        /// The scale factor to set the pGw coordinates to when creating the CIM layout viewport.
        /// </summary>
        /// <example>
        /// Setting this to 1.25 will cause the resulting plan CIM layouts to be scaled down by 25% when the coorinates
        /// are set in the viewport. This means 500 scale, becomes 625 scale, 1:20 becomes 1:25, etc.
        /// </example>
        public string ViewportScale { get; set; } = string.Empty;

        /// <summary>
        /// This plan viewshape layer is placed on in the CIM layout that is produced.
        /// </summary>
        public string PlanViewshapeLayer { get; set; } = "0";

        /// <summary>
        /// This plan printable area block outlines (via lines) the region marked by the plan printable area.
        /// It is only really used for informational purposes in the CIM layout.
        /// </summary>
        public string PlanPrintAreaBlockName { get; set; } = "S-PLAN-PRINTAREA";

        /// <summary>
        /// This plan printable area layer is where the plan printable area block lines (in the CIM layout)
        /// are placed.
        /// </summary>
        public string PlanPrintAreaBlockLayer { get; set; } = "0";

        /// <summary>
        /// Controls whether matchlines are calculated by clipping of the adjacent sheet regions, or to a border
        /// around the adjacent sheet regions.
        /// </summary>
        public bool ClipAtMatchline { get; set; } = true;

        /// <summary>
        /// Controls whether tickmarks should be created.
        /// </summary>
        public bool CreateTickMarks { get; set; }

        /// <summary>
        /// This layer is where new tickmarks are created in the new drawing.
        /// </summary>
        public string TickMarkLayer { get; set; } = "0";

        /// <summary>
        /// This is the overlap to use when matching in the positioning (left-right) direction.
        /// </summary>
        public string PositioningHorizontalOverlap { get; set; } = "0";

        /// <summary>
        /// This is the overlap to use when matching in the positioning (up-down) direction.
        /// </summary>
        public string PositioningVerticalOverlap { get; set; } = "0";

        /// <summary>
        /// This is the angle of the site, used to correctly place new tickmarks.
        /// </summary>
        public string SiteAngle { get; set; } = "0";

        /// <summary>
        /// Controls whether the block for each matchline in each sheet is placed during CIM layout creation.
        /// </summary>
        public bool CreateMatchlineBlocks { get; set; } = true;

        /// <summary>
        /// This is the name of the matchline block inserted into the CIM layout.
        /// </summary>
        public string MatchlineBlockName { get; set; } = "MATCHLINE";

        /// <summary>
        /// This is the layer that the matchline block is inserted onto.
        /// </summary>
        public string MatchlineBlockLayer { get; set; } = "0";

        /// <summary>
        /// In the CIM layout, the matchlines will have an attribute containing the name of the adjacent sheet.
        /// This controls what attribute name we should use.
        /// </summary>
        public string MatchlineBlockAdjacentSheetNameAttribute { get; set; } = "FROM";

        /// <summary>
        /// In the CIM layout, the matchlines will have an attribute containing the number of the adjacent sheet.
        /// This controls what attribute name we should use.
        /// </summary>
        public string MatchlineBlockAdjacentSheetNumberAttribute { get; set; } = "NAME";

        /// <summary>
        /// In the CIM layout, the matchlines will have an attribute indicating whether the site has been
        /// flipped or not.
        /// This controls what attribute name we should use to store this information.
        /// </summary>
        public string MatchlineBlockFlipStateAttribute { get; set; } = "ISFLIPPEDHORIZONTALLY";

        /// <summary>
        /// This defines exactly how the layouts are created.
        /// </summary>
        public LayoutStorageType LayoutStorageMode { get; set; }

        /// <summary>
        /// This is the template to use to name new CIM layouts.
        /// </summary>
        public string LayoutNameTemplate { get; set; } = $@"{CIMConstants.Substitutions.Project}-{CIMConstants.Substitutions.Orientation}-{CIMConstants.Substitutions.SheetName}";

        /// <summary>
        /// Sheet Set manager file
        /// </summary>
        public string SheetSetFile { get; set; } = @"USP-SSM.dst";

        /// <summary>
        /// This is the file that should be used for sheets.
        /// </summary>
        [XmlIgnore]
        public string SheetSetFileToUse { get; set; } = string.Empty;

        /// <summary>
        /// Serializes this instance into XML.
        /// </summary>
        public string Serialize()
        {
            // A new XmlSerializer is built for each call, so a serialize and the matching
            // deserialize always use the same type mapping.
            var serializer = GetSerializer();
            TextWriter textWriter = new StringWriter();

            // SheetSetFileToUse is marked XmlIgnore, so it is not written here and comes back
            // empty after Deserialize.
            serializer.Serialize(textWriter, this);

            return textWriter.ToString();
        }

        /// <summary>
        /// Private method to create an XmlSerializer
        /// </summary>
        private static XmlSerializer GetSerializer()
        {
            return new XmlSerializer(typeof(SiteSettings));
        }

        /// <summary>
        /// Deserizalizes the given XML into an instance of SiteSettings
        /// </summary>
        internal static SiteSettings Deserialize(string xml)
        {
            // Any property missing from the XML keeps the default from its initializer, since the
            // serializer constructs a fresh instance first.
            var serializer = GetSerializer();
            TextReader textReader = new StringReader(xml);
            // The "as" cast yields null instead of throwing if the root does not map to
            // SiteSettings; callers must handle null.
            return serializer.Deserialize(textReader) as SiteSettings;
        }

        /// <summary>
        /// Checks are made in order and stop at the first failure, so at most one error is reported
        /// per call. Overlaps and site angle must parse as doubles; ViewportScale is not checked
        /// here.
        /// </summary>
        internal bool IsValid(bool messageWhenInvalid)
        {
            // A blank or whitespace-only name counts as missing, the same as null.
            if (string.IsNullOrWhiteSpace(this.PlanPrintAreaBlockName)) { Common.ShowErrorMessageAndVariableName(LocalizableStrings.PlanPrintAreaBlockNameNull, messageWhenInvalid); }
            else if (string.IsNullOrWhiteSpace(this.PlanPrintAreaBlockLayer)) { Common.ShowErrorMessageAndVariableName(LocalizableStrings.PlanPrintAreaBlockLayerNull, messageWhenInvalid); }
            else if (string.IsNullOrWhiteSpace(this.PlanViewshapeLayer)) { Common.ShowErrorMessageAndVariableName(LocalizableStrings.PlanViewshapeLayerNull, messageWhenInvalid); }
            else if (string.IsNullOrWhiteSpace(this.TickMarkLayer)) { Common.ShowErrorMessageAndVariableName(LocalizableStrings.TickMarkLayerNull, messageWhenInvalid); }
            else if (string.IsNullOrWhiteSpace(this.PlanViewshapeLayer)) { Common.ShowErrorMessageAndVariableName(LocalizableStrings.PlanViewshapeLayerNull, messageWhenInvalid); }
            else if (!SheetGenerator.TryParseDouble(this.PositioningHorizontalOverlap, out _)) { Common.ShowErrorMessageAndVariableName(LocalizableStrings.NotDouble, messageWhenInvalid); }
            else if (!SheetGenerator.TryParseDouble(this.PositioningVerticalOverlap, out _)) { Common.ShowErrorMessageAndVariableName(LocalizableStrings.NotDouble, messageWhenInvalid); }
            else if (!SheetGenerator.TryParseDouble(this.SiteAngle, out _)) { Common.ShowErrorMessageAndVariableName(LocalizableStrings.NotDouble, messageWhenInvalid); }
            else { return true; }

            // Reached only when one of the checks above has failed.
            return false;
        }
        /// <summary>
        /// Copies every property, including SheetSetFileToUse, which serialization would drop. A
        /// property added to the class must also be added here or the copy will silently keep its
        /// default.
        /// </summary>
        internal SiteSettings Clone()
        {
            // All members are strings, bools or enums, so copying each value is enough for a full
            // copy.
            return new SiteSettings()
            {
                BlockLayoutType = this.BlockLayoutType,
                ViewportScale = this.ViewportScale,
                PlanViewshapeLayer = this.PlanViewshapeLayer,
                PlanPrintAreaBlockName = this.PlanPrintAreaBlockName,
                PlanPrintAreaBlockLayer = this.PlanPrintAreaBlockLayer,
                ClipAtMatchline = this.ClipAtMatchline,
                CreateTickMarks = this.CreateTickMarks,
                TickMarkLayer = this.TickMarkLayer,
                PositioningHorizontalOverlap = this.PositioningHorizontalOverlap,
                PositioningVerticalOverlap = this.PositioningVerticalOverlap,
                SiteAngle = this.SiteAngle,
                CreateMatchlineBlocks = this.CreateMatchlineBlocks,
                MatchlineBlockName = this.MatchlineBlockName,
                MatchlineBlockLayer = this.MatchlineBlockLayer,
                MatchlineBlockAdjacentSheetNameAttribute = this.MatchlineBlockAdjacentSheetNameAttribute,
                MatchlineBlockAdjacentSheetNumberAttribute = this.MatchlineBlockAdjacentSheetNumberAttribute,
                MatchlineBlockFlipStateAttribute = this.MatchlineBlockFlipStateAttribute,
                LayoutStorageMode = this.LayoutStorageMode,
                LayoutNameTemplate = this.LayoutNameTemplate,
                SheetSetFile = this.SheetSetFile,
                SheetSetFileToUse = this.SheetSetFileToUse
            };
        }
    }
}
