using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using TELBEZO.CIM.SheetGenerator.ENUMS;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Stores thew Sheet Generator General Settings.
    /// </summary>
    [Serializable]
    public class GeneralSettings
    {
        #region Properties

            /// <summary>
            /// Gets or sets the name of the view port scales for the profile views.
            /// </summary>
            /// <value>The name of the profile model space view port scales.</value>
            public string ViewportScale { get; set; }

            /// <summary>
            /// Gets or sets the name of the plan view shape layer.
            /// </summary>
            /// <value>The name of the plan view shape layer.</value>
            public string PlanViewshapeLayer { get; set; }

            /// <summary>
            /// Gets or sets the name of the profile view shape layer.
            /// </summary>
            /// <value>The name of the profile view shape layer.</value>
            public string ProfileViewshapeLayer { get; set; }

            /// <summary>
            /// Gets or sets the name of the plan print area block.
            /// </summary>
            /// <value>The name of the plan print area block.</value>
            public string PlanPrintAreaBlockName { get; set; }

            /// <summary>
            /// Gets or sets the name of the profile print area block.
            /// </summary>
            /// <value>The name of the profile print area block.</value>
            public string ProfilePrintAreaBlockName { get; set; }

            /// <summary>
            /// Gets or sets the layer of the plan print area block.
            /// </summary>
            /// <value>The layer of the plan print area block.</value>
            public string PlanPrintAreaBlockLayer { get; set; }

            /// <summary>
            /// Gets or sets the layer of the profile print area block.
            /// </summary>
            /// <value> The layer of the profile print area block.</value>
            public string ProfilePrintAreaBlockLayer { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether to create matchline blocks.
            /// </summary>
            /// <value><c>true</c> if to create matchline blocks; otherwise, <c>false</c>.</value>
            public bool CreateMatchlineBlocks { get; set; }
            
            /// <summary>
            /// Gets or sets a value indicating whether to create profile matchline blocks.
            /// </summary>
            /// <value><c>true</c> if to create profile matchline blocks; otherwise, <c>false</c>.</value>
            public bool CreateProfileMatchlineBlocks { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether to create a matchline block on a drawing at the start of an alignment.
            /// </summary>
            /// <value>
            /// <c>true</c> if create first matchline block at the start of an alignment; otherwise, <c>false</c>.
            /// </value>
            public bool CreateFirstMatchlineBlock { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether to create a matchline block on a drawing at the ens of an alignment.
            /// </summary>
            /// <value>
            /// <c>true</c> if to create the last matchline block at the end of an alignment; otherwise, <c>false</c>.
            /// </value>
            public bool CreateLastMatchlineBlock { get; set; }
            
            /// <summary>
            /// Gets or sets the name of the matchline block.
            /// </summary>
            /// <value>The name of the matchline block.</value>
            public string MatchlineBlockName { get; set; }

            /// <summary>
            /// Gets or sets the layer of the matchline block.
            /// </summary>
            /// <value>The layer of the matchline block.</value>
            public string MatchlineBlockLayer { get; set; }

            
            /// <summary>
            /// Gets or sets the matchline block station attribute.
            /// </summary>
            /// <value>The matchline block station attribute.</value>
            public string MatchlineBlockStationAttribute { get; set; }

            /// <summary>
            /// Gets or sets the matchline block adjacent sheet name attribute.
            /// </summary>
            /// <value>The matchline block adjacent sheet name attribute.</value>
            public string MatchlineBlockAdjacentSheetNameAttribute { get; set; }
            
            /// <summary>
            /// Gets or sets the matchline block adjacent sheet number attribute.
            /// </summary>
            /// <value> The matchline block adjacent sheet number attribute.</value>
            public string MatchlineBlockAdjacentSheetNumberAttribute { get; set; }

            /// <summary>
            /// Gets or sets the matchline block adjacent flip state attribute.
            /// </summary>
            /// <value> The matchline block flip state attribute.</value>
            public string MatchlineBlockFlipStateAttribute { get; set; }

            /// <summary>
            /// Gets or sets the layout storage mode.
            /// </summary>
            /// <value>The way the generated sheets are stored.</value>
            public LayoutStorageType LayoutStorageMode { get; set; }

            /// <summary>
            /// Gets or sets the layout name template.  The default is "{0}--{1}+{2}={3}/{4}"
            /// where
            /// {0} = sheet number
            /// {1} = station partition
            /// {2} = alignment station
            /// {3} = sheet number
            /// {4} = alignment name 
            ///  These are the identifiers
            ///  {0}  sheet number
            ///  {1}  sheet station partition
            ///  {2}  alignment station partition
            ///  {3}  civil 3d sheet number property
            ///  {4}  alignment name.
            /// </summary>
            /// <value>The layout name template.</value>
            public string LayoutNameTemplate { get; set; }

            /// <summary>
            /// Gets or Sets the Sheet Set File.
            /// </summary>
            /// <value>The sheet set file.</value>
            public string SheetSetFile { get; set; }

            /// <summary>
            /// Gets or Sets the MatchlineText's profile names.
            /// </summary>
            /// <value>The profile names used for the matchline text.</value>
            public List<string> MatchlineTextProfileNames { get; set; }
            

            /// <summary>
            /// Gets or Sets the MatchlineText's pipe network names.
            /// </summary>
            /// <value>The pipe network names used for the matchline text.</value>
            public List<string> MatchlineTextPipeNetworkNames { get; set; }
            

            /// <summary>
            /// Gets or sets the horizontal offset of the alignmetn on the matchline.
            /// </summary>
            /// <value>The matchline horizontal offset.</value>
            public string MatchlineHorizontalOffset { get; set; }

            /// <summary>
            /// Gets or Sets the Sheet Set File to use.
            /// </summary>
            [XmlIgnore]
            public string SheetSetFileToUse { get; set; }
            


        #endregion
        
        /// <summary>
        /// Serializes this instance.
        /// </summary>
        /// <returns>System.String.</returns>
        public string Serialize()
        {
            // XmlSerializer writes every public read/write property, so a new public property ends
            // up in the saved XML unless it is marked [XmlIgnore], as SheetSetFileToUse is. Only
            // [XmlIgnore] keeps it out of the file.
            var xs = GetSerializer();
            System.IO.TextWriter textWriter = new StringWriter();
            // This writes through a StringWriter, so the XML declaration reports UTF-16 whatever
            // encoding the caller later uses to save the string.
            xs.Serialize(textWriter, this);
            return textWriter.ToString();
        }

        /// <summary>
        /// Gets the serializer.
        /// </summary>
        /// <returns>XmlSerializer.</returns>
        private static XmlSerializer GetSerializer()
        {
            // A new serializer is created on each call. The framework caches the assembly it
            // generates for this constructor overload, so repeated calls do not each build a new
            // one.
            return new XmlSerializer(typeof(GeneralSettings));
        }

        /// <summary>
        /// Deserializes the specified XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns>GeneralSettings.</returns>
        internal static GeneralSettings Deserialize(string xml)
        {
            var xs = GetSerializer();
            System.IO.TextReader textReader = new StringReader(xml);
            // The "as" cast returns null rather than throwing when the root is not a
            // GeneralSettings, so callers must check for null. Malformed XML still throws an
            // InvalidOperationException from Deserialize. Properties missing from the XML keep the
            // values set by the constructor, because the serializer calls it first.
            return xs.Deserialize(textReader) as GeneralSettings;
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor, and every default below is
        /// also the fallback for a property absent from loaded XML. Renaming or removing it breaks
        /// both Deserialize and new settings.
        /// </summary>
        public GeneralSettings()
        {
            // The scale is held as display text such as 1" = 20', with escaped quotes, not as a
            // number. It is expected to match a scale name exactly as written.
            ViewportScale = "1\" = 20'";
            // The backslash is escaped, so the stored layer name is "Civil Viewshape\Civil 3d
            // Generated Plan Viewshape" with a single backslash.
            PlanViewshapeLayer = "Civil Viewshape\\Civil 3d Generated Plan Viewshape";
            ProfileViewshapeLayer = "Civil Viewshape\\Civil 3d Generated Profile Viewshape";
            PlanPrintAreaBlockName = "0 - Sheet Border";
            ProfilePrintAreaBlockName = "0 - Sheet Border";
            // The print area blocks go on the same layers as their viewshapes by default. Changing
            // one of these defaults does not change the other.
            PlanPrintAreaBlockLayer = "Civil Viewshape\\Civil 3d Generated Plan Viewshape";
            ProfilePrintAreaBlockLayer = "Civil Viewshape\\Civil 3d Generated Profile Viewshape";
            
            CreateMatchlineBlocks = true;
            
            CreateProfileMatchlineBlocks = true;
            CreateFirstMatchlineBlock = true;
            CreateLastMatchlineBlock = true;
            MatchlineBlockName = "0 - Keynote";
            MatchlineBlockLayer = "Civil Match Lines";
            MatchlineBlockStationAttribute = "STATION";
            MatchlineBlockAdjacentSheetNameAttribute = "NEXTSHEET";
            MatchlineBlockAdjacentSheetNumberAttribute = "NEXT_SHEET";
            MatchlineBlockFlipStateAttribute = "FLIPSTATE";

            // The template is built by filling Strings.Default_LayoutNameTemplate with the token
            // names from Strings, so the stored value holds token text, not numeric placeholders.
            // If the resource has fewer than five placeholders the extra arguments are ignored. If
            // it has a placeholder above {4}, string.Format throws a FormatException here, and no
            // settings object can be created.
            LayoutNameTemplate =
                string.Format(Strings.Default_LayoutNameTemplate, Strings.NEXT_SHEET_NUMBER, Strings.NEXT_SHEET_STA,
                    Strings.NEXT_MATCH_STA, Strings.SHEETNUMBER, Strings.ALIGNMENT_NAME);
            
            
            SheetSetFile = Strings.Default_SheetSetFile;

            // The lists start empty rather than null so callers can enumerate them without a
            // check. During deserialization the serializer adds the saved items to the existing
            // list instance.
            MatchlineTextProfileNames = new List<string>();
            MatchlineTextPipeNetworkNames = new List<string>();

            // The offset is kept as text with an inch mark, 2", and not as a double. Code that
            // reads it has to parse the unit.
            MatchlineHorizontalOffset = "2\"";

            // This value is not saved to the XML, so after loading it is always the empty string
            // until it is set in code.
            SheetSetFileToUse = string.Empty;
        }
    }
}
