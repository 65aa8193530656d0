namespace TELBEZO.CIM.PointFileConverter
{
    /// <summary>Where converted point files are saved (stored as a number in the settings).</summary>
    internal enum SaveConvertedFilesTo
    {
        SameFolder = 0,
        SpecifiedFolder = 1
    }
}
