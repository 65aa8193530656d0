/*
 * Copies a drawing layer's display and plot settings, and the name of its linetype, into plain
 * fields when the object is built, so they can be read later without reopening the layer record.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.DataWizard
{
    internal class AutoCADLayer : DWDBObject
    {
        internal string Name;

        internal string Description;

        internal bool Frozen;

        internal bool Locked;

        internal bool NoPlot;

        internal bool Off;

        internal string LinetypeName;

        internal Color Color;

        internal LineWeight LineWeight;

        /// <summary>
        /// The base class receives the layer's ObjectId, which links this snapshot back to its
        /// database record.
        /// </summary>
        internal AutoCADLayer(DatabaseInfo databaseInfo, LayerTableRecord layerTableRecord)
            : base(databaseInfo, layerTableRecord.Id)
        {
            Name = layerTableRecord.Name;
            Description = layerTableRecord.Description;
            Frozen = layerTableRecord.IsFrozen;
            Locked = layerTableRecord.IsLocked;
            // The layer record reports whether it plots, so the value is inverted to match this
            // field.
            NoPlot = !layerTableRecord.IsPlottable;
            Off = layerTableRecord.IsOff;
            using LinetypeTableRecord linetypeTableRecord = layerTableRecord.LinetypeObjectId.GetObject(OpenMode.ForRead) as LinetypeTableRecord;
            // The linetype record is opened read-only and disposed when the constructor ends, so
            // only its name is kept.
            LinetypeName = linetypeTableRecord.Name;
            Color = layerTableRecord.Color;
            LineWeight = layerTableRecord.LineWeight;
        }
    }
}
