using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    /// <summary>
    /// a wrapper for adding custom data entries into a BlockReference's xdata section
    /// </summary>
    [Serializable]
    public class BlockReferenceData : ISheetGeneratorXData
    {
        /// <summary>
        /// Handle of the BlockReference this data belongs to
        /// </summary>
        public long EntityHandle { get; set; }

        /// <summary>
        /// UpBlock if one exists
        /// </summary>
        public long UpBlock { get; set; }

        /// <summary>
        /// RightBlock if one exists
        /// </summary>
        public long RightBlock { get; set; }

        /// <summary>
        /// DownBlock if one exists
        /// </summary>
        public long DownBlock { get; set; }

        /// <summary>
        /// LeftBlock if one exists
        /// </summary>
        public long LeftBlock { get; set; }

        /// <summary>
        /// The parameterless constructor is required by XmlSerializer; neighbours not set stay 0.
        /// </summary>
        public BlockReferenceData()
        {
            
        }

        /// <summary>
        /// Produces XML text for storing in the entity's xdata; Deserialize must be given the same
        /// XML shape.
        /// </summary>
        public string Serialize()
        {
            var serializer = CommonSerializer();
            var output = new StringWriter();

            serializer.Serialize(output, this);
            return output.ToString();

        }

        /// <summary>
        /// Returns null if the text deserializes to another type; malformed XML throws from
        /// XmlSerializer.
        /// </summary>
        internal static BlockReferenceData Deserialize(string serializedText)
        {
            var serializer = CommonSerializer();

            var reader = new StringReader(serializedText);

            return serializer.Deserialize(reader) as BlockReferenceData;
        }

        /// <summary>
        /// Creates a common XML serializer for this class
        /// </summary>
        private static XmlSerializer CommonSerializer()
        {
            // A new XmlSerializer on each call; the single-type constructor is cached by the
            // framework, so this does not leak generated assemblies.
            return new XmlSerializer(typeof(BlockReferenceData));
        }
    }
}
