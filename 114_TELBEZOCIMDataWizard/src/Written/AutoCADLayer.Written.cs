using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>A drawing layer's settings, read from its record (written from its caller, DataWizard.GetObjects).</summary>
    internal partial class AutoCADLayer
    {
        internal AutoCADLayer(DatabaseInfo databaseInfo, LayerTableRecord layer)
            : base(databaseInfo, layer.ObjectId)
        {
            Name = layer.Name;
            Description = layer.Description;
            Frozen = layer.IsFrozen;
            Locked = layer.IsLocked;
            IsPlottable = layer.IsPlottable;
            Off = layer.IsOff;
            Color = layer.Color;
            LineWeight = layer.LineWeight;
            LinetypeName = layer.LinetypeObjectId.IsNull ? "Continuous" : ((SymbolTableRecord)layer.LinetypeObjectId.GetObject(OpenMode.ForRead)).Name;
        }
    }
}
