namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// The field labels need a data column for (written from its caller, CheckLabelColumns).
    /// </summary>
    internal enum DataTransform
    {
        AEN
    }
}
