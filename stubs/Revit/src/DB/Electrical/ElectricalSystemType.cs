// Stand-in for Revit's Autodesk.Revit.DB.Electrical.ElectricalSystemType: the system type of an electrical connector.
namespace Autodesk.Revit.DB.Electrical
{
    public enum ElectricalSystemType
    {
        UndefinedSystemType,
        Data,
        PowerCircuit,
        PowerBalanced,
        PowerUnBalanced,
        Telephone,
        Communication
    }
}
