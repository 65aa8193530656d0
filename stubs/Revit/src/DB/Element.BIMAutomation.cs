// Stand-in for Revit's Autodesk.Revit.DB.Element (members the BIM Automation API calls): the built-in parameters some
// elements always carry (a view's name, template and scope box, a level's name and elevation), read from the element's
// properties when the document file doesn't list them.

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        /// <summary>A built-in parameter the element has though its file lists it not; its value is the element's property.</summary>
        internal Parameter IntrinsicParameter(BuiltInParameter id)
        {
            switch (id)
            {
                case BuiltInParameter.VIEW_NAME when this is View && !(this is ViewSheet):
                    return Intrinsic(id, "View Name", StorageType.String, Name);
                case BuiltInParameter.VIEW_TEMPLATE when this is View view:
                    return Intrinsic(id, "View Template", StorageType.ElementId, view.ViewTemplateId.Value);
                case BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP when this is View view:
                    return Intrinsic(id, "Scope Box", StorageType.ElementId, view.ScopeBoxId.Value);
                case BuiltInParameter.DATUM_TEXT when this is Level:
                    return Intrinsic(id, "Name", StorageType.String, Name);
                case BuiltInParameter.LEVEL_ELEV when this is Level level:
                    return Intrinsic(id, "Elevation", StorageType.Double, level.Elevation);
                default:
                    return null;
            }
        }

        private Parameter Intrinsic(BuiltInParameter id, string name, StorageType storageType, object value) =>
            new Parameter { Name = name, BuiltIn = id, StorageType = storageType, Value = value, Element = this };
    }
}
