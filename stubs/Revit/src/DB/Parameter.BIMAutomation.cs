// Stand-in for Revit's Autodesk.Revit.DB.Parameter (members the BIM Automation API calls): setting a value from the
// text a user types, and what setting some built-in parameters does to their element: a view's or level's name, a
// level's elevation, a view's template and scope box; a sheet number another sheet has is refused.
using System;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Parameter
    {
        /// <summary>The text as a number (in the document's units, which the stand-in keeps as its internal ones), an
        /// element id number or text, as the parameter stores it.</summary>
        public bool SetValueString(string valueString)
        {
            switch (StorageType)
            {
                case StorageType.Double:
                    return double.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) && Set(number);
                case StorageType.Integer:
                    return int.TryParse(valueString, NumberStyles.Integer, CultureInfo.InvariantCulture, out int whole) && Set(whole);
                case StorageType.String:
                    return Set(valueString);
                default:
                    return false;
            }
        }

        private void OnStored()
        {
            switch (BuiltIn)
            {
                case BuiltInParameter.VIEW_NAME when Element is View:
                case BuiltInParameter.DATUM_TEXT when Element is Level:
                    Element.Name = AsString();
                    break;
                case BuiltInParameter.LEVEL_ELEV when Element is Level level:
                    level.Elevation = AsDouble();
                    break;
                case BuiltInParameter.VIEW_TEMPLATE when Element is View view:
                    view.ViewTemplateId = AsElementId();
                    break;
                case BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP when Element is View view:
                    view.ScopeBoxId = AsElementId();
                    break;
                case BuiltInParameter.SHEET_NUMBER when Element is ViewSheet sheet:
                    if (Element.Document != null && Element.Document.Elements.OfType<ViewSheet>().Any(s => s != sheet && s.SheetNumber == AsString()))
                        throw new Exceptions.ArgumentException("The sheet number " + AsString() + " is already in use.");
                    break;
            }
        }
    }
}
