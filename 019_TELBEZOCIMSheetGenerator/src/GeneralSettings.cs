/*
 * Holds the sheet-generation options and converts them to and from XML text with XmlSerializer.
 * Serialize writes the current instance to a string, and FromString reads such a string back into
 * a new instance. Because XmlSerializer builds the object through its parameterless constructor,
 * the property initializers act as defaults: any element missing from the XML keeps its initial
 * value. SheetSetFileToUse is XmlIgnore, so it is never written and is always empty after
 * FromString.
 */
using TELBEZO.CIM.SheetGenerator.ENUMS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.ApplicationServices;


namespace TELBEZO.CIM.SheetGenerator
{
    [Serializable]
    public class GeneralSettings
    {
        #region Static Methods

        /// <summary>
        /// A new serializer is built on each call; the StringWriter buffers the whole XML document
        /// in memory, and ToString returns it.
        /// </summary>
        public string Serialize()
        {
            XmlSerializer serializer = GetSerializer();
            TextWriter textWriter = new StringWriter();

            serializer.Serialize(textWriter, this);

            return textWriter.ToString();
        }

        private static XmlSerializer GetSerializer()
        {
            return new XmlSerializer(typeof(GeneralSettings));
        }

        /// <summary>
        /// XmlSerializer throws InvalidOperationException when the text is not valid XML for this
        /// type, so callers receive an exception rather than a partly filled object.
        /// </summary>
        internal static GeneralSettings FromString(string serializedData)
        {
            XmlSerializer serializer = GetSerializer();
            TextReader textReader = new StringReader(serializedData);

            GeneralSettings result = serializer.Deserialize(textReader) as GeneralSettings;

            return result;
        }

        #endregion

        #region Fields and Properties

        /// <summary>
        /// There is no initializer, so when the element is absent this keeps the enum's zero value.
        /// </summary>
        public LayoutStorageType LayoutStorageMode { get; set; }

        public string ViewportScale { get; set; } = "10";

        public string PlanViewshapeLayer { get; set; } = "0";
        public string ProfileViewshapeLayer { get; set; } = "0";

        public string PlanPrintAreaBlockName { get; set; } = "PrintAreaBlock";
        public string ProfilePrintAreaBlockName { get; set; } = "PrintAreaBlock";
        public string PlanPrintAreaBlockLayer { get; set; } = "0";
        public string ProfilePrintAreaBlockLayer { get; set; } = "0";

        public bool CreateMatchlineBlocks { get; set; } = true;
        public bool CreateProfileMatchlineBlocks { get; set; } = true;

        public bool CreateFirstMatchlineBlock { get; set; } = true;
        public bool CreateLastMatchlineBlock { get; set; } = true;

        public string MatchlineBlockName { get; set; } = "MatchlineBlock";
        public string MatchlineBlockLayer { get; set; } = "0";

        /// <summary>
        /// Each of these four attribute-name settings defaults to the literal text "&lt;None&gt;",
        /// not to an empty string.
        /// </summary>
        public string MatchlineBlockStationAttribute { get; set; } = "<None>";
        public string MatchlineBlockAdjacentSheetNameAttribute { get; set; } = "<None>";
        public string MatchlineBlockAdjacentSheetNumberAttribute { get; set; } = "<None>";
        public string MatchlineBlockFlipStateAttribute { get; set; } = "<None>";

        /// <summary>
        /// The placeholders &lt;Number&gt;, &lt;AlignmentName&gt;, &lt;StartStation&gt; and
        /// &lt;EndStation&gt; are filled per layout when LayoutReference calls
        /// Layouts.GetNameFromTemplate.
        /// </summary>
        public string LayoutNameTemplate { get; set; } = "Layout <Number> (<AlignmentName> [<StartStation> - <EndStation>])";
        public string SheetSetFile { get; set; } = "Sheet Set File";

        public List<string> MatchlineTextProfileNames { get; set; } = new List<string>();
        public List<string> MatchlineTextPipeNetworkNames { get; set; } = new List<string>();

        public string MatchlineHorizontalOffset { get; set; } = "0";

        [XmlIgnore]
        public string SheetSetFileToUse { get; set; } = string.Empty;
        #endregion
    }
}
