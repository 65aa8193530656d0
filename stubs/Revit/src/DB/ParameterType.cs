// Stand-in for Revit's Autodesk.Revit.DB.ParameterType (the legacy parameter types before Revit 2022; those called,
// with the measurable ones a filter test needs).
namespace Autodesk.Revit.DB
{
    public enum ParameterType
    {
        Invalid = 0,
        Text = 1,
        Integer = 2,
        Number = 3,
        Length = 4,
        Area = 5,
        Volume = 6,
        Angle = 7,
        URL = 8,
        Material = 9,
        YesNo = 10,
        NumberOfPoles = 15,
        FixtureUnit = 16,
        FamilyType = 17,
        LoadClassification = 18,
        Image = 19,
        MultilineText = 20
    }
}
