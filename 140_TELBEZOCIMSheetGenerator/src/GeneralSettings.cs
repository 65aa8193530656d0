/*
 * Holds the sheet generator's general options as one mutable settings object and converts it to
 * and from XML text. The constructor fills every field with a default, most of them from
 * EncryptedStrings.Get by index, and all four matchline flags start true. Each setting is exposed
 * as a public read/write property, which is what XmlSerializer writes and reads; the private
 * fields are never serialized directly. Serialize and Deserialize share one CreateSerializer
 * helper, so both sides use the same type mapping, and a string from Serialize can be passed back
 * to Deserialize to rebuild an object with the same values.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// The Serializable attribute matters only to runtime serializers; the XML path below relies on
    /// the public parameterless constructor and the public properties instead.
    /// </summary>
    [System.Serializable]
    public class GeneralSettings
    {
        /// <summary>
        /// Profile names for matchline text; starts as an empty list after construction, but the
        /// setter accepts any list, including null.
        /// </summary>
        private List<string> matchlineTextProfileNames;

        /// <summary>
        /// Pipe network names for matchline text, following the same empty-by-default rule as the
        /// profile names list.
        /// </summary>
        private List<string> matchlineTextPipeNetworkNames;

        /// <summary>
        /// Kept as text rather than a number, so nothing in this class parses or range-checks it.
        /// </summary>
        private string matchlineHorizontalOffset;

        /// <summary>
        /// The scale is also stored as an unparsed string and defaults to the value at index 5014.
        /// </summary>
        private string viewportScale;

        /// <summary>
        /// The plan and profile viewshape layers start with the same value from index 5022 but are
        /// set independently afterwards.
        /// </summary>
        private string planViewshapeLayer;

        private string profileViewshapeLayer;

        /// <summary>
        /// The plan and profile print-area block names share the index 5028 default.
        /// </summary>
        private string planPrintAreaBlockName;

        private string profilePrintAreaBlockName;

        /// <summary>
        /// Both print-area block layers default to index 5022, the same value as the viewshape
        /// layers.
        /// </summary>
        private string planPrintAreaBlockLayer;

        private string profilePrintAreaBlockLayer;

        /// <summary>
        /// Four independent matchline switches follow; each defaults to true in the constructor,
        /// and XML that omits one leaves it true.
        /// </summary>
        private bool createMatchlineBlocks;

        private bool createProfileMatchlineBlocks;

        private bool createFirstMatchlineBlock;

        private bool createLastMatchlineBlock;

        /// <summary>
        /// The block name defaults to index 5060, while its layer defaults to index 5022 like the
        /// other layer fields.
        /// </summary>
        private string matchlineBlockName;

        private string matchlineBlockLayer;

        /// <summary>
        /// The four attribute-name fields all default to the same index 3746 value, so until
        /// configured they all name the same attribute.
        /// </summary>
        private string matchlineBlockStationAttribute;

        private string matchlineBlockAdjacentSheetNameAttribute;

        private string matchlineBlockAdjacentSheetNumberAttribute;

        private string matchlineBlockFlipStateAttribute;

        /// <summary>
        /// The constructor builds this default with string.Format, so the stored value is the
        /// already formatted result, not the raw format string.
        /// </summary>
        private string layoutNameTemplate;

        /// <summary>
        /// Defaults to index 5092 and is stored unchanged; this class does no file check on it.
        /// </summary>
        private string sheetSetFile;

        public string ViewportScale
        {
            // NoInlining, used on every member here, stops the JIT from inlining the call and has
            // no effect on the stored value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return viewportScale;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                viewportScale = value;
            }
        }

        public string PlanViewshapeLayer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return planViewshapeLayer;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                planViewshapeLayer = value;
            }
        }

        public string ProfileViewshapeLayer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return profileViewshapeLayer;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                profileViewshapeLayer = value;
            }
        }

        public string PlanPrintAreaBlockName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return planPrintAreaBlockName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                planPrintAreaBlockName = value;
            }
        }

        public string ProfilePrintAreaBlockName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return profilePrintAreaBlockName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                profilePrintAreaBlockName = value;
            }
        }

        public string PlanPrintAreaBlockLayer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return planPrintAreaBlockLayer;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                planPrintAreaBlockLayer = value;
            }
        }

        public string ProfilePrintAreaBlockLayer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return profilePrintAreaBlockLayer;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                profilePrintAreaBlockLayer = value;
            }
        }

        public bool CreateMatchlineBlocks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return createMatchlineBlocks;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                createMatchlineBlocks = value;
            }
        }

        public bool CreateProfileMatchlineBlocks
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return createProfileMatchlineBlocks;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                createProfileMatchlineBlocks = value;
            }
        }

        public bool CreateFirstMatchlineBlock
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return createFirstMatchlineBlock;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                createFirstMatchlineBlock = value;
            }
        }

        public bool CreateLastMatchlineBlock
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return createLastMatchlineBlock;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                createLastMatchlineBlock = value;
            }
        }

        public string MatchlineBlockName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return matchlineBlockName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matchlineBlockName = value;
            }
        }

        public string MatchlineBlockLayer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return matchlineBlockLayer;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matchlineBlockLayer = value;
            }
        }

        public string MatchlineBlockStationAttribute
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return matchlineBlockStationAttribute;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matchlineBlockStationAttribute = value;
            }
        }

        public string MatchlineBlockAdjacentSheetNameAttribute
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return matchlineBlockAdjacentSheetNameAttribute;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matchlineBlockAdjacentSheetNameAttribute = value;
            }
        }

        public string MatchlineBlockAdjacentSheetNumberAttribute
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return matchlineBlockAdjacentSheetNumberAttribute;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matchlineBlockAdjacentSheetNumberAttribute = value;
            }
        }

        public string MatchlineBlockFlipStateAttribute
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return matchlineBlockFlipStateAttribute;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matchlineBlockFlipStateAttribute = value;
            }
        }

        public string LayoutNameTemplate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return layoutNameTemplate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                layoutNameTemplate = value;
            }
        }

        public string SheetSetFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return sheetSetFile;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                sheetSetFile = value;
            }
        }

        public List<string> MatchlineTextProfileNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return matchlineTextProfileNames;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matchlineTextProfileNames = value;
            }
        }

        public List<string> MatchlineTextPipeNetworkNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return matchlineTextPipeNetworkNames;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matchlineTextPipeNetworkNames = value;
            }
        }

        public string MatchlineHorizontalOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return matchlineHorizontalOffset;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matchlineHorizontalOffset = value;
            }
        }

        /// <summary>
        /// Writes the public properties as XML into a StringWriter. Because StringWriter reports
        /// UTF-16, the XML declaration names utf-16, which Deserialize accepts since it parses from
        /// a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Serialize()
        {
            XmlSerializer xmlSerializer = CreateSerializer();
            TextWriter textWriter = new StringWriter();
            xmlSerializer.Serialize(textWriter, this);
            return textWriter.ToString();
        }

        /// <summary>
        /// A new XmlSerializer is built on each call; for this single-type constructor the
        /// framework caches the generated serialization code, so repeated calls do not regenerate
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static XmlSerializer CreateSerializer()
        {
            return new XmlSerializer(typeof(GeneralSettings));
        }

        /// <summary>
        /// Creates the object through the public constructor, so every default is set first, then
        /// overwrites only the properties found as elements in the XML; missing elements keep their
        /// defaults. Malformed XML or a root element other than GeneralSettings makes XmlSerializer
        /// throw InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GeneralSettings Deserialize(string xml)
        {
            XmlSerializer xmlSerializer = CreateSerializer();
            TextReader textReader = new StringReader(xml);
            return xmlSerializer.Deserialize(textReader) as GeneralSettings;
        }

        /// <summary>
        /// Because Deserialize goes through this constructor, every deserialized instance also gets
        /// these defaults before its XML values are applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeneralSettings()
        {
            // RuntimeGuard.Initialize runs before any field is assigned.
            RuntimeGuard.Initialize();
            viewportScale = EncryptedStrings.Get(5014);
            planViewshapeLayer = EncryptedStrings.Get(5022);
            profileViewshapeLayer = EncryptedStrings.Get(5022);
            planPrintAreaBlockName = EncryptedStrings.Get(5028);
            profilePrintAreaBlockName = EncryptedStrings.Get(5028);
            planPrintAreaBlockLayer = EncryptedStrings.Get(5022);
            profilePrintAreaBlockLayer = EncryptedStrings.Get(5022);
            createMatchlineBlocks = true;
            createProfileMatchlineBlocks = true;
            createFirstMatchlineBlock = true;
            createLastMatchlineBlock = true;
            matchlineBlockName = EncryptedStrings.Get(5060);
            matchlineBlockLayer = EncryptedStrings.Get(5022);
            matchlineBlockStationAttribute = EncryptedStrings.Get(3746);
            matchlineBlockAdjacentSheetNameAttribute = EncryptedStrings.Get(3746);
            matchlineBlockAdjacentSheetNumberAttribute = EncryptedStrings.Get(3746);
            matchlineBlockFlipStateAttribute = EncryptedStrings.Get(3746);
            // The format string at index 4616 receives five arguments, which fill placeholders {0}
            // to {4}; a placeholder numbered 5 or higher would throw FormatException.
            layoutNameTemplate = string.Format(EncryptedStrings.Get(4616), EncryptedStrings.Get(4600), EncryptedStrings.Get(4486), EncryptedStrings.Get(4506), EncryptedStrings.Get(4540), EncryptedStrings.Get(4572));
            sheetSetFile = EncryptedStrings.Get(5092);
            // Both lists start empty rather than null, so readers can enumerate them right away.
            matchlineTextProfileNames = new List<string>();
            matchlineTextPipeNetworkNames = new List<string>();
            // Uses the same index as the layer defaults, so the offset text starts equal to those
            // layer values.
            matchlineHorizontalOffset = EncryptedStrings.Get(5022);
        }
    }
}
