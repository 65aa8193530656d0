using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Represents XDATA stored on various entities that are associated with Sheet Generator.
    /// </summary>
    /// <seealso cref="TELBEZO.CIM.SheetGenerator.ISheetGeneratorXData" />
    [Serializable()]
    public class SheetGeneratorEntityData : ISheetGeneratorXData
    {
        /// <summary>
        /// Sentinel for "no object"; every handle property starts at this value so an item with
        /// nothing recorded never matches a real object.
        /// </summary>
        internal static long NullHandle = ObjectId.Null.Handle.Value;

        /// <summary>
        /// Gets or sets the alignment handle for this entity.
        /// </summary>
        public long AlignmentHandle { get; set; } = NullHandle;

        /// <summary>
        /// Gets or sets the profile view handle for this entity.
        /// </summary>
        public long ProfileViewHandle { get; set; } = NullHandle;

        public long EntityHandle { get; set; } = NullHandle;

        /// <summary>
        /// Gets or sets a related entity handle that is a fallback for the XDATA of this entity.
        /// </summary>
        public long RelatedEntityHandle { get; set; } = NullHandle;

        /// <summary>
        /// Gets or sets the type of the entity.
        /// </summary>
        public SheetGeneratorEntityType Type { get; set; }


        private bool HasAlignment => AlignmentHandle != NullHandle;

        /// <summary>
        /// A profile view counts only when an alignment is also recorded, so a profile view handle
        /// alone is ignored.
        /// </summary>
        private bool HasProfileView => HasAlignment && ProfileViewHandle != NullHandle;

        /// <summary>
        /// True only when an alignment is recorded and the profile view is unset, which separates
        /// plan-only items from profile items on the same alignment.
        /// </summary>
        private bool HasNoProfileView => HasAlignment && ProfileViewHandle == NullHandle;

        /// <summary>
        /// Determines whether the provided profile view was used to store the XDATA for this entity.
        /// </summary>
        /// <param name="profileViewId">The provided profile view id.</param>
        /// <returns>true when the provided profile view is the one on XDATA, else false.</returns>
        internal bool IsXDataForProfileView(ObjectId profileViewId)
        {
            // Rejecting a null id keeps a null argument from matching a stored handle that happens
            // to equal the sentinel.
            return HasProfileView && !profileViewId.Equals(ObjectId.Null) && ProfileViewHandle == profileViewId.Handle.Value;
        }

        /// <summary>
        /// Determines whether the provided alignment was used to store the XDATA for this entity.
        /// </summary>
        /// <param name="alignmentId">The provided alignment id.</param>
        /// <returns>true when the provided alignment is the one on XDATA, else false.</returns>
        internal bool IsXDataForAlignment(ObjectId alignmentId)
        {
            return HasAlignment && !alignmentId.Equals(ObjectId.Null) && AlignmentHandle == alignmentId.Handle.Value;
        }

        /// <summary>
        /// Matches only items stored against the alignment itself, not items stored against one of
        /// its profile views.
        /// </summary>
        internal bool IsXDataForAlignmentWithoutProfileView(ObjectId alignmentId)
        {
            return HasNoProfileView && !alignmentId.Equals(ObjectId.Null) && AlignmentHandle == alignmentId.Handle.Value;
        }

        /// <summary>
        /// Determines whether the provided entity was used to store the XDATA for this entity.
        /// </summary>
        /// <param name="entityId">The provided entity id.</param>
        /// <returns>true when the provided entity is the one on XDATA, else false.</returns>
        internal bool IsXDataForEntity(ObjectId entityId)
        {
            // Only the related handle is compared here; EntityHandle takes no part in the match.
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

            // XmlSerializer writes only public read/write properties, so the private Has* helpers
            // and NullHandle are not stored.
            xmlSerializer.Serialize(textWriter, this);

            return textWriter.ToString();
        }

        private static XmlSerializer GetXmlSerializer()
        {
            // A new serializer is built on each call; this constructor overload is cached by the
            // framework after the first build.
            return new XmlSerializer(typeof(SheetGeneratorEntityData));
        }

        /// <summary>
        /// Deserializes the specified string.
        /// </summary>
        /// <param name="value">The value as a string.</param>
        /// <returns>SheetGeneratorEntityData.</returns>
        internal static SheetGeneratorEntityData Deserialize(string value)
        {
            // Cheap check for this type's root element before parsing, so XDATA written by other
            // types returns null instead of throwing. Serialize writes the root with the
            // serializer's namespace attributes, so a root tag followed by a space matches too.
            if (value.Contains("<" + nameof(SheetGeneratorEntityData) + ">") || value.Contains("<" + nameof(SheetGeneratorEntityData) + " "))
            {
                XmlSerializer xmlSerializer = GetXmlSerializer();
                TextReader textReader = new StringReader(value);

                // Malformed XML that passes the tag check still throws from Deserialize.
                return xmlSerializer.Deserialize(textReader) as SheetGeneratorEntityData;
            }

            return null;
        }

        internal Civil3DAlignment GetAlignment(Database database)
        {
            // With no alignment recorded, the lookup is skipped and null is returned.
            if (AlignmentHandle != NullHandle)
            {
                return SheetGenerator.GetAlignment(database, AlignmentHandle);
            }

            return null;
        }
    }
}
