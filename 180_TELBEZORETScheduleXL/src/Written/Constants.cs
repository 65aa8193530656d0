namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>The schema that ties each element a table draws to its view: its name and its two fields.</summary>
    internal static class Constants
    {
        internal const string SCHEMA = "ScheduleXLElementData";
        internal const string FIELD_ELEMENT = "Element";
        internal const string FIELD_VIEW = "View";
    }
}
