/*
 * Holds two serializable data classes. BlockReferenceData carries an entity handle and four
 * directional neighbour values as longs, and turns itself into an XML string and back, with
 * Serialize and FromString as inverse operations. CreateLayoutsSiteSettings adds layout-creation
 * options with defaults to SiteLayoutsSettings. It validates them after the base settings and
 * stops at the first failed check.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;

using BlockReference = Autodesk.AutoCAD.DatabaseServices.BlockReference;
using Circle = Autodesk.AutoCAD.DatabaseServices.Circle;
using DbText = Autodesk.AutoCAD.DatabaseServices.DBText;
using Exception = System.Exception;
using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Polyline3d = Autodesk.AutoCAD.DatabaseServices.Polyline3d;
using ResultBuffer = Autodesk.AutoCAD.DatabaseServices.ResultBuffer;
using Table = Autodesk.AutoCAD.DatabaseServices.Table;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    [Serializable]
    public class BlockReferenceData : ISheetGeneratorXData
    {
        /// <summary>
        /// All five values are plain longs. XmlSerializer writes each public read/write property as
        /// its own element.
        /// </summary>
        public long EntityHandle
        {
            get;
            set;
        }

        public long UpBlock
        {
            get;
            set;
        }

        public long RightBlock
        {
            get;
            set;
        }

        public long DownBlock
        {
            get;
            set;
        }

        public long LeftBlock
        {
            get;
            set;
        }

        /// <summary>
        /// Writes this instance as an XML document into a string that FromString can parse back.
        /// </summary>
        public string Serialize()
        {
            XmlSerializer serializer = GetSerializer();
            TextWriter writer = new StringWriter();
            serializer.Serialize(writer, this);
            return writer.ToString();
        }

        /// <summary>
        /// XmlSerializer's Type-only constructor reuses its generated serializer for a given type,
        /// so creating one per call does not repeat code generation.
        /// </summary>
        private static XmlSerializer GetSerializer()
        {
            return new XmlSerializer(typeof(BlockReferenceData));
        }

        /// <summary>
        /// Deserialize throws on malformed XML, and that is not caught here. The cast yields null
        /// only if the result is not a BlockReferenceData.
        /// </summary>
        internal static BlockReferenceData FromString(string serializedData)
        {
            XmlSerializer serializer = GetSerializer();
            TextReader reader = new StringReader(serializedData);
            return serializer.Deserialize(reader) as BlockReferenceData;
        }
    }

    [Serializable]
    public class CreateLayoutsSiteSettings : SiteLayoutsSettings
    {
        public string LayoutName
        {
            get;
            set;
        } = "Layout";

        public int NumberOfLayoutsPerDrawing
        {
            get;
            set;
        } = 10;

        /// <summary>
        /// Format fills the three placeholders in order, giving "&lt;DrawingName&gt; &lt;Number&gt;
        /// (&lt;PlanGroupName&gt;)". The angle-bracket parts are the auto fields named in the
        /// validation message.
        /// </summary>
        public string DrawingNameTemplate
        {
            get;
            set;
        } = string.Format("{0} {1} ({2})", "<DrawingName>", "<Number>", "<PlanGroupName>");

        /// <summary>
        /// Base settings are checked first. Then the first failing check passes its message and
        /// showMessages to Common.ShowError and returns false. The template checks apply only when
        /// layouts are stored as a drawing sheet set, so a blank template passes in any other mode.
        /// For example, NumberOfLayoutsPerDrawing 0 fails before the template is looked at.
        /// </summary>
        internal override bool Validate(SiteSettings siteSettings, bool showMessages)
        {
            if (base.Validate(siteSettings, showMessages))
            {
                if (string.IsNullOrWhiteSpace(LayoutName))
                {
                    Common.ShowError("No layout has been selected.", showMessages);
                }
                else if (NumberOfLayoutsPerDrawing < 1)
                {
                    Common.ShowError("The number of layouts per drawing is invalid.", showMessages);
                }
                else if (siteSettings.LayoutStorageMode == ENUMS.LayoutStorageType.DrawingSheetSet && string.IsNullOrWhiteSpace(DrawingNameTemplate))
                {
                    Common.ShowError("No drawing name template is empty.", showMessages);
                }
                else if (siteSettings.LayoutStorageMode == ENUMS.LayoutStorageType.DrawingSheetSet && !SiteLayouts.IsFileNameTemplateValid(DrawingNameTemplate, true))
                {
                    Common.ShowError("The layout name template is invalid. In addition to valid characters, you may use the following auto fields:" +
                                     Environment.NewLine +
                                     Environment.NewLine +
                                     "<DrawingName>" +
                                     Environment.NewLine +
                                     "<LayoutName>" +
                                     Environment.NewLine +
                                     "<Number>" +
                                     Environment.NewLine +
                                     "<PlanGroupName>" +
                                     Environment.NewLine +
                                     "<PrintAreaBlockSheetNumber>",
                                     showMessages);
                }
                else
                {
                    return true;
                }
            }

            return false;
        }
    }
}
