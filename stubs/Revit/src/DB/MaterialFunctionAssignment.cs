// Stand-in for Revit's Autodesk.Revit.DB.MaterialFunctionAssignment: the function of a layer of a compound structure.
namespace Autodesk.Revit.DB
{
    public enum MaterialFunctionAssignment
    {
        None,
        Structure,
        Substrate,
        Insulation,
        Finish1,
        Finish2,
        Membrane,
        StructuralDeck
    }
}
