using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Shared.Views
{
    public class ViewDto : ElementInstanceDto
    {
        public string Title { get; set; }

        public string ViewTypeName { get; set; }
    }

    public class CreateFloorPlanViewRequest
    {
        public string Name { get; set; }

        public long LevelId { get; set; }

        public long? ViewTemplateId { get; set; }

        public long? ScopeBoxId { get; set; }
    }

    public class Create3DViewRequest
    {
        public string Name { get; set; }

        public long? ViewTemplateId { get; set; }

        public long? ScopeBoxId { get; set; }
    }

    public class UpdateViewRequest
    {
        public string Name { get; set; }

        public long? ViewTemplateId { get; set; }
    }
}
