// Stand-in for Revit's Autodesk.Revit.DB.ExternalResourceType and ExternalResourceTypes: the kinds of external resources.
namespace Autodesk.Revit.DB
{
    public class ExternalResourceType
    {
        internal ExternalResourceType(string name) { Name = name; }

        public string Name { get; }
    }

    public static class ExternalResourceTypes
    {
        public static class BuiltInExternalResourceTypes
        {
            public static ExternalResourceType KeynoteTable { get; } = new ExternalResourceType("KeynoteTable");
        }
    }
}
