/*
 * Serializable bundle of plan sheet options: layout type, viewport scale, layers and block names
 * for print areas, viewshapes, tick marks and matchlines, overlap and angle values kept as text,
 * and how layouts are named and stored. Serialize and FromString round-trip these settings as an
 * XML string through XmlSerializer. Validate checks the required layer and block names and that
 * the three numeric text fields parse as length values. Clone makes a property-by-property copy.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using TELBEZO.CIM.SheetGenerator.ENUMS;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    [Serializable]
    public class SiteSettings
    {
        #region Properties
        public ENUMS.BlockLayoutType BlockLayoutType { get; set; } = ENUMS.BlockLayoutType.InsideRegion;
        /// <summary>
        /// Empty by default, and not checked by either Validate method shown.
        /// </summary>
        public string ViewportScale { get; set; } = string.Empty;
        public string PlanViewshapeLayer { get; set; } = "0";
        public string PlanPrintAreaBlockName { get; set; } = "PrintAreaBlock";
        public string PlanPrintAreaBlockLayer { get; set; } = "0";
        public bool ClipAtMatchline { get; set; } = true;
        public bool CreateTickMarks { get; set; } = false;
        public string TickMarkLayer { get; set; } = "0";
        /// <summary>
        /// The overlaps and the site angle are stored as text and are only checked for parseability
        /// in Validate.
        /// </summary>
        public string PositioningHorizontalOverlap { get; set; } = ("0");
        public string PositioningVerticalOverlap { get; set; } = ("0");
        public string SiteAngle { get; set; } = ("0");
        public bool CreateMatchlineBlocks { get; set; } = true;
        public string MatchlineBlockName { get; set; } = "MatchlineBlock";
        public string MatchlineBlockLayer { get; set; } = "0";
        /// <summary>
        /// "&lt;None&gt;" is the default for all three attribute-name settings, and nothing in this
        /// class treats that value specially.
        /// </summary>
        public string MatchlineBlockAdjacentSheetNameAttribute { get; set; } = "<None>";
        public string MatchlineBlockAdjacentSheetNumberAttribute { get; set; } = "<None>";
        public string MatchlineBlockFlipStateAttribute { get; set; } = "<None>";
        public string LayoutNameTemplate { get; set; } = ("Layout <Number> (<PlanGroupName>)");
        public LayoutStorageType LayoutStorageMode { get; set; } = ENUMS.LayoutStorageType.CurrentDrawing;
        public string SheetSetFile { get; set; } = "Sheet Set File";
        /// <summary>
        /// XmlIgnore keeps this property out of the Serialize output, so after FromString it is
        /// back to string.Empty. Clone, by contrast, copies it.
        /// </summary>
        [XmlIgnore]
        public string SheetSetFileToUse { get; set; } = string.Empty;
        #endregion

        #region Serialization

        /// <summary>
        /// Serializes the settings to an XML string.
        /// </summary>
        /// <returns>The serialized object.</returns>
        public string Serialize()
        {
            // XmlSerializer writes the public read/write properties except the XmlIgnore one. A
            // StringWriter reports UTF-16, so the XML declaration carries that encoding.
            XmlSerializer serializer = GetSerializer();
            TextWriter writer = new StringWriter();
            serializer.Serialize(writer, this);
            return writer.ToString();
        }
        /// <summary>
        /// Shared by Serialize and FromString so that both use the same type mapping.
        /// </summary>
        private static XmlSerializer GetSerializer()
        {
            return new XmlSerializer(typeof(SiteSettings));
        }



        /// <summary>
        /// Converts a <see cref="SiteSettings"/> object from a string of XML markup.
        /// </summary>
        internal static SiteSettings FromString(string serializedData)
        {
            // Malformed XML makes Deserialize throw. Properties missing from the XML keep their
            // initializer defaults, because the serializer constructs the object before filling it
            // in.
            XmlSerializer serializer = GetSerializer();
            TextReader reader = new StringReader(serializedData);
            return serializer.Deserialize(reader) as SiteSettings;
        }
        #endregion

        #region Help Functions
        /// <summary>
        /// Validates the current state of the settings.
        /// </summary>
        /// <param name="showMessages">Indicates whether messages should be shown to the user during the validation.</param>
        /// <returns><c>true</c> if the settings are valid, <c>false</c> otherwise.</returns>
        internal bool Validate(bool showMessages)
        {
            // The checks run in order, and the first failure returns false after Common.ShowError.
            // The tick mark layer is required even when CreateTickMarks is false.
            if (string.IsNullOrWhiteSpace(this.PlanPrintAreaBlockName))
            {
                Common.ShowError("There is no Print Area Block selected.", showMessages);
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.PlanPrintAreaBlockLayer))
            {
                Common.ShowError("The print area block layer is invalid.", showMessages);
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.PlanViewshapeLayer))
            {
                Common.ShowError("The print viewshape layer is invalid.", showMessages);
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.TickMarkLayer))
            {
                Common.ShowError("The tick mark layer is invalid.", showMessages);
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.PlanViewshapeLayer))
            {
                Common.ShowError("The viewshape layer is invalid.", showMessages);
                return false;
            }
            // The parsed length goes to a discard; only whether SheetGenerator.TryParseLengthValue
            // accepts the text matters here.
            if (!SheetGenerator.TryParseLengthValue(this.PositioningHorizontalOverlap, out _))
            {
                Common.ShowError("The specified horizontal overlap value is invalid.", showMessages);
                return false;
            }
            if (!SheetGenerator.TryParseLengthValue(this.PositioningVerticalOverlap, out _))
            {
                Common.ShowError("The specified vertical overlap value is invalid.", showMessages);
                return false;
            }
            // SiteAngle is checked with the same length parser as the two overlaps.
            if (!SheetGenerator.TryParseLengthValue(this.SiteAngle, out _))
            {
                Common.ShowError("The site angle value is invalid.", showMessages);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Copies each of the 21 properties by assignment. All of them are strings, bools or enums,
        /// so the copy shares no mutable state with the original. A property added to the class
        /// must also be added here, or the clone keeps that property's default.
        /// </summary>
        internal SiteSettings Clone()
        {
            return new SiteSettings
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
                SheetSetFileToUse = this.SheetSetFileToUse,

            };

        }
        #endregion
    }
}
