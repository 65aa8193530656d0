namespace TELBEZO.RET.BIMAutomation.Shared.Worksets
{
    public class WorksetDto
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public bool IsDefaultWorkset { get; set; }

        public bool IsVisibleByDefault { get; set; }

        public bool IsEditable { get; set; }

        public bool IsOpen { get; set; }
    }

    public class CreateWorksetRequest
    {
        public string Name { get; set; }
    }

    public class UpdateWorksetRequest
    {
        public string Name { get; set; }

        public bool IsVisible { get; set; }
    }
}
