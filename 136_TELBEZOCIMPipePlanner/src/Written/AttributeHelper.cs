namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// Words in attribute names that mark the dynamic attributes (written from their callers).
    /// </summary>
    internal static class AttributeHelper
    {
        internal const string SENSOR_POINT_TOKEN = "SENSOR_POINT";
        internal const string PipeInOut_TOKEN = "_PIPE ";
    }
}
