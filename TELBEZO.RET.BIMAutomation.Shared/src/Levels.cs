using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Shared.Levels
{
    public class LevelDto : ElementInstanceDto
    {
    }

    /// <summary>
    /// A new level: its name and elevation in Revit's internal units.
    /// </summary>
    public class CreateLevelRequest
    {
        public string Name { get; set; }

        public double Elevation { get; set; }
    }

    /// <summary>
    /// A level's new name and elevation (the text as the user would type it); a blank one is left as it is.
    /// </summary>
    public class UpdateLevelRequest
    {
        public string Name { get; set; }

        public string Elevation { get; set; }
    }
}
