// Stand-in for Revit's Autodesk.Revit.DB.APIObject: the base of the API's objects; whether the object is read-only.
namespace Autodesk.Revit.DB
{
    public class APIObject
    {
        public virtual bool IsReadOnly { get; set; }
    }
}
