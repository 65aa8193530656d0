namespace TELBEZO.CIM.PipeDesigner
{
    /// <summary>
    /// The names of the pipe rule numbers that the sheet checks pipes against.
    /// </summary>
    internal static class ConstantVariables
    {
        internal const string LOWERLIMITSLOPE = "Minimum Slope";
        internal const string UPPERLIMITSLOPE = "Maximum Slope";
        internal const string LOWERLIMITCOVER = "Minimum Cover";
        internal const string UPPERLIMITCOVER = "Maximum Cover";
        internal const string LOWERLIMITLENGTH = "Minimum Pipe Length";
        internal const string UPPERLIMITLENGTH = "Maximum Pipe Length";
    }
}
