using Autodesk.Revit.DB;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// An element a filter found, as the filters and the processing steps describe it: its id, the group and type it
    /// is listed under, its name, a detail (e.g. the sheet number) and whether it is a style (line style, line or fill
    /// pattern). Written from its callers.
    /// </summary>
    public class ElementInfo
    {
        internal ElementInfo(ElementId id, string group, string type, string name, string detail, bool isStyle = false)
        {
            Id = id;
            Group = group;
            Type = type;
            Name = name;
            Detail = detail;
            IsStyle = isStyle;
        }

        public ElementId Id { get; }

        public string Group { get; }

        public string Type { get; }

        public string Name { get; }

        public string Detail { get; }

        public bool IsStyle { get; }

        public override string ToString() => Group + ": " + Name;
    }
}
