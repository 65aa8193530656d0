namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// What units is the application using in the DWG
    /// </summary>
    internal enum ApplicationUnits
    {
        /// <summary>
        /// The Autocad document is set to use Imperial units (inches, or feet/inches)
        /// </summary>
        Imperial,
        /// <summary>
        /// The Autocad document is set to use Metric Units (mm, or m/mm)
        /// </summary>
        Metric
    }
}
