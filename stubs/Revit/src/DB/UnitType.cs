// Stand-in for Revit's Autodesk.Revit.DB.UnitType (the unit kinds before Revit 2021; those called).
namespace Autodesk.Revit.DB
{
    public enum UnitType
    {
        UT_Undefined = -2,
        UT_Custom = -1,
        UT_Length = 0,
        UT_Area = 1,
        UT_Volume = 2,
        UT_Angle = 3,
        UT_Number = 4
    }
}
