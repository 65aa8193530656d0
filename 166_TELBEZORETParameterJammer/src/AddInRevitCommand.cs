namespace TELBEZO.RET.ParameterJammer
{
    /// <summary>
    /// A list of possible commands to issue in the Revit addin
    /// </summary>
    internal enum AddInRevitCommand
    {
         /// <summary>
         /// Values are powers of two, so commands can combine as bit flags; None is zero.
         /// </summary>
         None = 0,
         AutoMapParameters = 1,
         ManualSwapParameters = 2,
         RefreshProjectData = 4,
         UpdateAvailableFamilies = 8,
         ExtractHostData = 16
    }
}
