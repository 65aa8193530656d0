/*
 * Stores one viewport's X/Y extents and station range, and turns them to and from XML text with
 * XmlSerializer. Serialize writes the public properties to a string, and FromString rebuilds an
 * instance from such a string.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
    [Serializable()]
    public class ViewportGeometry : ISheetGeneratorXData
    {
        public Int64 EntityHandle { get; set; }
        public double MinX { get; set; }
        public double MaxX { get; set; }
        public double MinY { get; set; }
        public double MaxY { get; set; }
        public double StationStart { get; set; }
        public double StationEnd { get; set; }

        public string Serialize()
        {
            var serializer = GetSerializer();
            // Because a StringWriter is used, the XML declaration names utf-16 as the encoding.
            using (TextWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, this);
                return writer.ToString();
            }
        }

        static XmlSerializer GetSerializer()
        {
            return new XmlSerializer(typeof(ViewportGeometry));
        }

        internal static ViewportGeometry FromString(string serializedData)
        {
            var serializer = GetSerializer();
            using (TextReader tr = new StringReader(serializedData))
            {
                // The "as" cast gives null rather than throwing if the result is not a
                // ViewportGeometry, while malformed XML makes Deserialize throw
                // InvalidOperationException.
                return serializer.Deserialize(tr) as ViewportGeometry;
            }
        }
    }
}
