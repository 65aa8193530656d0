// Stand-in for Autodesk.AutoCAD.DatabaseServices.FieldEvaluationOptions: when a field is evaluated.
namespace Autodesk.AutoCAD.DatabaseServices
{
    [System.Flags]
    public enum FieldEvaluationOptions { Disable = 0, OnOpen = 1, OnSave = 2, OnPlot = 4, OnEtransmit = 8, OnRegen = 16, OnDemand = 32, Automatic = 63 }
}
