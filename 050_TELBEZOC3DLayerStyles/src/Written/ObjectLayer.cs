using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.Settings;
using TELBEZO.C3D.LayerStyles.Extensions;

namespace TELBEZO.C3D.LayerStyles
{
    /// <summary>
    /// The layer the drawing's settings make one kind of Civil 3D object on (its object layer).
    /// </summary>
    public class ObjectLayer : LayerResidentObject
    {
        public string LayerName { get; private set; }

        public SettingsObjectLayerType ObjectType { get; private set; }

        protected override string ReferenceName => "Object Layer";

        public ObjectLayer(SettingsObjectLayer setting, string typeName = null)
        {
            ObjectType = setting.ObjectType;
            LayerName = setting.LayerName;
            Name = setting.ObjectType.ToString().AddSpacesToName();
            TypeName = typeName ?? "Object Layer";
        }

        /// <summary>The object layer of each kind of Civil 3D object, in the order of the kinds.</summary>
        public static List<ObjectLayer> GetAllObjectLayers(Document acadDoc, CivilDocument civilDoc)
        {
            var result = new List<ObjectLayer>();
            using (acadDoc.LockDocument())
            using (Transaction tr = acadDoc.Database.TransactionManager.StartTransaction())
            {
                var settings = civilDoc.Settings.DrawingSettings.ObjectLayerSettings;
                foreach (SettingsObjectLayerType type in Enum.GetValues(typeof(SettingsObjectLayerType)))
                {
                    result.Add(new ObjectLayer(settings.GetObjectLayerSetting(type)));
                }
                tr.Abort();
            }
            return result;
        }

        /// <summary>Makes the replacement this kind's object layer, when it is made on the layer being replaced.</summary>
        public override void SwapLayer(Document acadDocument, string oldLayer, string newLayer)
        {
            if (string.IsNullOrWhiteSpace(oldLayer) || string.IsNullOrWhiteSpace(newLayer) ||
                !string.Equals(LayerName, oldLayer, StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            using (acadDocument.LockDocument())
            using (Transaction tr = acadDocument.Database.TransactionManager.StartTransaction())
            {
                var civilDoc = CivilDocument.GetCivilDocument(acadDocument.Database);
                civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(ObjectType).LayerName = newLayer;
                LayerName = newLayer;
                tr.Commit();
            }
        }

        // An object layer names a layer only: it has no linetype or plot style to swap.
        public override void SwapLineType(Document acadDocument, string oldLineType, string newLineType) { }

        public override void SwapPlotStyle(Document acadDocument, string oldPlotStyle, string newPlotStyle, bool isNamedBasedPlotStyle = true) { }
    }
}
