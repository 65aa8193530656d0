using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Represents XDATA stored on various site entities that are associated with Sheet Generator.
    /// </summary>
    /// <seealso cref="TELBEZO.CIM.SheetGenerator.ISheetGeneratorXData" />
    [Serializable()]
    public class SheetGeneratorSiteEntityData : ISheetGeneratorXData
    {
        /// <summary>
        /// Same sentinel as the entity data; handle properties default to it so unset handles never
        /// match a real object.
        /// </summary>
        internal static long NullHandle = ObjectId.Null.Handle.Value;

        public long EntityHandle { get; set; } = NullHandle;

        /// <summary>
        /// Gets or sets a related entity handle that is a fallback for the XDATA of this entity.
        /// </summary>
        public long RelatedEntityHandle { get; set; } = NullHandle;

        /// <summary>
        /// Gets or sets the type of the entity.
        /// </summary>
        public SheetGeneratorEntityType Type { get; set; }

        public string PlanGroupName { get; set; }

        public string PlanGroupId { get; set; }

        /// <summary>
        /// Determines whether the provided entity was used to store the XDATA for this entity.
        /// </summary>
        /// <param name="entityId">The provided entity id.</param>
        /// <returns>true when the provided entity is the one on XDATA, else false.</returns>
        internal bool IsXDataForEntity(ObjectId entityId)
        {
            // Both the sentinel check and the null-id check are needed, so two unset handles never
            // count as a match.
            return RelatedEntityHandle != NullHandle && !entityId.Equals(ObjectId.Null) && RelatedEntityHandle == entityId.Handle.Value;
        }

        /// <summary>
        /// Serializes this instance (to string).
        /// </summary>
        /// <returns>System.String.</returns>
        public string Serialize()
        {
            XmlSerializer xmlSerializer = GetXmlSerializer();
            TextWriter textWriter = new StringWriter();

            xmlSerializer.Serialize(textWriter, this);

            return textWriter.ToString();
        }

        private static XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(SheetGeneratorSiteEntityData));
        }

        /// <summary>
        /// Deserializes the specified string.
        /// </summary>
        /// <param name="value">The value as a string.</param>
        /// <returns>SheetGeneratorSiteEntityData.</returns>
        internal static SheetGeneratorSiteEntityData Deserialize(string value)
        {
            // Cheap check for this type's root element before parsing, so XDATA written by other
            // types returns null instead of throwing. Serialize writes the root with the
            // serializer's namespace attributes, so a root tag followed by a space matches too.
            if (value.Contains("<" + nameof(SheetGeneratorSiteEntityData) + ">") || value.Contains("<" + nameof(SheetGeneratorSiteEntityData) + " "))
            {
                XmlSerializer xmlSerializer = GetXmlSerializer();
                TextReader textReader = new StringReader(value);

                // Malformed XML that contains the tag still throws here.
                return xmlSerializer.Deserialize(textReader) as SheetGeneratorSiteEntityData;
            }

            return null;
        }
    }
}
