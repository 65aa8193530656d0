/*
 * Holds the options for sheet generation: layer names, block names, attribute tags, matchline
 * flags, a layout name template, a sheet set file and a viewport scale. It also converts itself to
 * and from an XML string. The constructor fills every property with a default. Serialize writes
 * the current values with an XmlSerializer built for this type. DeserializeSettings parses such a
 * string back into a new instance. Both go through CreateSerializer, so the XML format always
 * comes from this class's public read-write properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace TELBEZO.CIM.SheetGenerator
{
    [Serializable]
    public class GeneralSettings
    {
        public string PlanViewshapeLayer { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string ProfileViewshapeLayer { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string PlanPrintAreaBlockName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string ProfilePrintAreaBlockName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string PlanPrintAreaBlockLayer { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string ProfilePrintAreaBlockLayer { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool CreateMatchlineBlocks { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool CreateProfileMatchlineBlocks { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool CreateFirstMatchlineBlock { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public bool CreateLastMatchlineBlock { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string MatchlineBlockName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string MatchlineBlockLayer { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string MatchlineBlockStationAttribute { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string MatchlineBlockAdjacentSheetNameAttribute { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string MatchlineBlockAdjacentSheetNumberAttribute { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string MatchlineBlockFlipStateAttribute { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string LayoutNameTemplate { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string SheetSetFile { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Profile names stored as a plain string list; XmlSerializer writes it as a nested element
        /// holding one string element per entry, in list order.
        /// </summary>
        public List<string> MatchlineTextProfileNames { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public List<string> MatchlineTextPipeNetworkNames { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        public string MatchlineHorizontalOffset { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Kept as a string, so parsing it into a number and checking that it is valid are left to
        /// whoever reads it.
        /// </summary>
        public string ViewportScale { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Produces the XML form of every public read-write property of this instance, which
        /// DeserializeSettings can turn back into an equal settings object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Serialize()
        {
            var gsFileSerializer = GeneralSettings.CreateSerializer();
            // A StringWriter reports UTF-16 as its encoding, so the XML declaration in the
            // returned string names utf-16 whatever encoding the text is later saved in.
            TextWriter textWriter = new StringWriter();
            gsFileSerializer.Serialize(textWriter, this);
            return textWriter.ToString();
        }

        /// <summary>
        /// A new serializer is built on each call; both Serialize and DeserializeSettings use it,
        /// so they agree on element names and layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static XmlSerializer CreateSerializer()
        {
            return new XmlSerializer(typeof(GeneralSettings));
        }

        /// <summary>
        /// Expects XML in the shape Serialize writes; malformed XML or an unexpected root element
        /// makes XmlSerializer throw an InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GeneralSettings DeserializeSettings(string xmlContext)
        {
            var gsFileSerializer = GeneralSettings.CreateSerializer();
            TextReader textReader = new StringReader(xmlContext);
            // The as cast gives null instead of throwing when the deserialized object is not a
            // GeneralSettings, so callers may need to check for null.
            var generalSettings = (gsFileSerializer.Deserialize(textReader) as GeneralSettings);
            return generalSettings;
        }

        /// <summary>
        /// XmlSerializer requires this public parameterless constructor and calls it before it
        /// reads the XML, so any property whose element is absent keeps the default set here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeneralSettings()
        {
            PlanViewshapeLayer = "0-OTHR-PROP";
            ProfileViewshapeLayer = "0-OTHR-PROP";
            PlanPrintAreaBlockName = "FieldBook_Block";
            ProfilePrintAreaBlockName = "FieldBook_Block";
            PlanPrintAreaBlockLayer = "0-OTHR-PROP";
            ProfilePrintAreaBlockLayer = "0-OTHR-PROP";
            CreateMatchlineBlocks = true;
            CreateProfileMatchlineBlocks = true;
            CreateFirstMatchlineBlock = true;
            CreateLastMatchlineBlock = true;
            MatchlineBlockName = "Match";
            MatchlineBlockLayer = "0-OTHR-PROP";
            MatchlineBlockStationAttribute = "L_S";
            MatchlineBlockAdjacentSheetNameAttribute = "L_S";
            MatchlineBlockAdjacentSheetNumberAttribute = "L_S";
            MatchlineBlockFlipStateAttribute = "L_S";
            LayoutNameTemplate = "{0}}|{1}}|{2}}|{3}}|{4}}"; // Insert Alignment|Insert Alignment Stsrt STA|Insert Alignment End STA|Insert File name|Insert sheet increment number
            SheetSetFile = "DefaultSheetSetFile";
            // Both lists start empty rather than null, so a fresh instance can be enumerated and
            // added to right away.
            MatchlineTextProfileNames = new List<string>();
            MatchlineTextPipeNetworkNames = new List<string>();
            MatchlineHorizontalOffset = "0-OTHR-PROP";
            ViewportScale = "0.5"; // scale on the viewport, that we want to show the viewshape for reference on the plan view
        }
    }
}
