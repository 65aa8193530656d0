// Part of the stand-in for Autodesk.Civil.DatabaseServices.Alignment: making one by the names of its site, layer,
// style and label set; its entities, reference station (its start's), design speeds and design criteria.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Alignment
    {
        [JsonProperty] internal List<AlignmentEntity> EntityList = new List<AlignmentEntity>();

        [JsonIgnore] public AlignmentEntityCollection Entities => new AlignmentEntityCollection(this);

        /// <summary>The station of the alignment's start point, its reference point.</summary>
        [JsonIgnore]
        public double ReferencePointStation { get => StartingStation; set { Database?.Touch(this); StartingStation = value; } }

        public DesignSpeedCollection DesignSpeeds { get; set; } = new DesignSpeedCollection();
        public bool UseDesignSpeed { get; set; }
        public bool UseDesignCriteriaFile { get; set; }
        public string CriteriaFileName { get; set; } = string.Empty;
        public bool UseDesignCheckSet { get; set; }
        public ObjectId DesignCheckSetId { get; set; }
        [JsonProperty] internal ObjectId LabelSetId;

        /// <summary>
        /// A new alignment without entities in model space. An empty site name makes it siteless; the site, layer,
        /// style and label set must be the drawing's, and no other alignment may have its name.
        /// </summary>
        public static ObjectId Create(CivilDocument document, string alignmentName, string siteName, string layerName, string styleName, string labelSetName)
        {
            Database db = document.Database;
            if (string.IsNullOrEmpty(alignmentName) || CivilData.Objects<Alignment>(db).Any(a => a.Name == alignmentName))
                throw new ArgumentException("The alignment name is empty or taken: " + alignmentName);
            ObjectId siteId = ObjectId.Null;
            if (!string.IsNullOrEmpty(siteName))
                siteId = CivilData.Objects<Site>(db).FirstOrDefault(s => s.Name == siteName)?.ObjectId ?? throw new ArgumentException("No site named " + siteName);
            using (var t = db.TransactionManager.StartTransaction())
            {
                var layers = (LayerTable)t.GetObject(db.LayerTableId, OpenMode.ForRead);
                if (layerName == null || !layers.Has(layerName)) throw new ArgumentException("No layer named " + layerName);
                var alignment = new Alignment
                {
                    Name = alignmentName,
                    Layer = layerName,
                    SiteId = siteId,
                    StyleId = document.Styles.AlignmentStyles[styleName],
                    LabelSetId = document.Styles.LabelSetStyles.AlignmentLabelSetStyles[labelSetName]
                };
                var bt = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead);
                var ms = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                ObjectId id = ms.AppendEntity(alignment);
                t.Commit();
                return id;
            }
        }
    }
}
