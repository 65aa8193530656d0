// Stand-in for Revit's Autodesk.Revit.DB.FillPatternElement (members the BIM Automation API calls): the document's
// fill pattern element of a name and target.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FillPatternElement
    {
        /// <summary>The document's fill pattern element with that target and name, or null when it has none.</summary>
        public static FillPatternElement GetFillPatternElementByName(Document document, FillPatternTarget target, string name) =>
            document.Elements.OfType<FillPatternElement>().FirstOrDefault(p => p.PatternTarget == target && p.Name == name);
    }
}
