// Part of the stand-in for Autodesk.Civil.DatabaseServices.Profile: a layout profile, kept as its PVIs (station,
// elevation) in order of station; made by ids or by names, its tangents added end to end.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Profile
    {
        [JsonProperty] internal List<Point2d> Vertices = new List<Point2d>();
        [JsonProperty] internal ObjectId LabelSetId;

        [JsonIgnore] public ProfileEntityCollection Entities => new ProfileEntityCollection(this);
        [JsonIgnore] public ProfilePVICollection PVIs => new ProfilePVICollection(this);

        /// <summary>A new layout profile without PVIs of the alignment, in model space, on the layer, with the style and label set.</summary>
        public static ObjectId CreateByLayout(string profileName, ObjectId alignmentId, ObjectId layerId, ObjectId styleId, ObjectId labelSetId)
        {
            Database db = alignmentId.Database;
            using (var t = db.TransactionManager.StartTransaction())
            {
                if (!(t.GetObject(alignmentId, OpenMode.ForRead) is Alignment)) throw new ArgumentException("The profile's alignment is no alignment.");
                var layer = (LayerTableRecord)t.GetObject(layerId, OpenMode.ForRead);
                if (!(t.GetObject(styleId, OpenMode.ForRead) is Styles.ProfileStyle)) throw new ArgumentException("The profile's style is no profile style.");
                if (!(t.GetObject(labelSetId, OpenMode.ForRead) is Styles.ProfileLabelSetStyle)) throw new ArgumentException("The profile's label set is no profile label set.");
                var profile = new Profile { Name = profileName, AlignmentId = alignmentId, Layer = layer.Name, StyleId = styleId, LabelSetId = labelSetId };
                var bt = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead);
                var ms = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                ObjectId id = ms.AppendEntity(profile);
                t.Commit();
                return id;
            }
        }

        /// <summary>The same by the names of the drawing's alignment, layer, profile style and profile label set.</summary>
        public static ObjectId CreateByLayout(string profileName, CivilDocument document, string alignmentName, string layerName, string styleName, string labelSetName)
        {
            Database db = document.Database;
            ObjectId alignmentId = CivilData.Objects<Alignment>(db).FirstOrDefault(a => a.Name == alignmentName)?.ObjectId ?? throw new ArgumentException("No alignment named " + alignmentName);
            ObjectId layerId;
            using (var t = db.TransactionManager.StartOpenCloseTransaction())
            {
                var layers = (LayerTable)t.GetObject(db.LayerTableId, OpenMode.ForRead);
                if (layerName == null || !layers.Has(layerName)) throw new ArgumentException("No layer named " + layerName);
                layerId = layers[layerName];
            }
            return CreateByLayout(profileName, alignmentId, layerId, document.Styles.ProfileStyles[styleName], document.Styles.LabelSetStyles.ProfileLabelSetStyles[labelSetName]);
        }
    }
}
