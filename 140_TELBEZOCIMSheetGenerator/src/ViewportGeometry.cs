using System;
using System.Xml.Serialization;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Represents the geometry data of a viewport on a sheet.
    /// </summary>
    [Serializable]
    public class ViewportGeometry : ISheetGeneratorXData
    {
        /// <summary>
        /// Gets or sets the entity handle for the viewport.
        /// </summary>
        public long EntityHandle { get; set; }

        /// <summary>
        /// Gets or sets the minimum X coordinate of the viewport bounds.
        /// </summary>
        public double MinX { get; set; }

        /// <summary>
        /// Gets or sets the maximum X coordinate of the viewport bounds.
        /// </summary>
        public double MaxX { get; set; }

        /// <summary>
        /// Gets or sets the minimum Y coordinate of the viewport bounds.
        /// </summary>
        public double MinY { get; set; }

        /// <summary>
        /// Gets or sets the maximum Y coordinate of the viewport bounds.
        /// </summary>
        public double MaxY { get; set; }

        /// <summary>
        /// Gets or sets the start station value for the viewport.
        /// </summary>
        public double StationStart { get; set; }

        /// <summary>
        /// Gets or sets the end station value for the viewport.
        /// </summary>
        public double StationEnd { get; set; }

        /// <summary>
        /// Serializes the ViewportGeometry object to an XML string.
        /// </summary>
        /// <returns>XML string representation of this object.</returns>
        public string Serialize()
        {
            XmlSerializer serializer = GetSerializer();
            // StringWriter reports UTF-16, so the XML declaration in the returned text names
            // utf-16 as its encoding.
            System.IO.TextWriter writer = new System.IO.StringWriter();
            serializer.Serialize(writer, this);
            return writer.ToString();
        }

        private static XmlSerializer GetSerializer()
        {
            // This constructor overload reuses the serializer assembly that the framework
            // generates and caches per type, so creating a new instance on each call stays cheap.
            // Every public read/write property is written and read, so adding one changes the
            // stored XML.
            return new XmlSerializer(typeof(ViewportGeometry));
        }

        /// <summary>
        /// Deserializes an XML string to a ViewportGeometry object.
        /// </summary>
        /// <param name="xml">XML string to deserialize.</param>
        /// <returns>ViewportGeometry instance.</returns>
        internal static ViewportGeometry Deserialize(string xml)
        {
            XmlSerializer serializer = GetSerializer();
            System.IO.TextReader reader = new System.IO.StringReader(xml);
            // Malformed XML or a root element that does not match makes XmlSerializer throw
            // InvalidOperationException rather than return null. A null string throws
            // ArgumentNullException when the StringReader is created.
            return serializer.Deserialize(reader) as ViewportGeometry;
        }
    }
}
