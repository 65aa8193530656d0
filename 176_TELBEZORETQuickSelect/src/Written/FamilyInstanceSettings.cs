using Autodesk.Revit.DB;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>What an element's node in the selection-set tree carries: the element and the search it came from.</summary>
    internal class FamilyInstanceSettings
    {
        internal Element Element { get; private set; }

        internal SettingsDS Settings { get; set; }

        internal void SetElement(Element element) { Element = element; }
    }
}
