using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Shared.ScopeBoxes
{
    public class ScopeBoxDto : ElementInstanceDto
    {
        public XYZDto Min { get; set; }

        public XYZDto Max { get; set; }
    }

    /// <summary>
    /// The offset of the copy from the scope box, in Revit's internal units.
    /// </summary>
    public class CopyScopeBoxRequest
    {
        public XYZDto Translation { get; set; }
    }
}
