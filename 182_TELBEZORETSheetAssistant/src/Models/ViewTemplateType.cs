/*
 * Holds a display name paired with a Revit element id; ToString returns the name.
 */
namespace TELBEZO.RET.SheetAssistant.Models;

using Autodesk.Revit.DB;

public class ViewTemplateType
{
    string _name;
    ElementId _viewElementId;

    public string Name { get => _name; set => _name = value; }
    public ElementId ViewElementID { get => _viewElementId; set => _viewElementId = value; }

    /// <summary>
    /// List and combo controls show items by ToString, so they display Name.
    /// </summary>
    public override string ToString()
    {
        return Name;
    }
}
