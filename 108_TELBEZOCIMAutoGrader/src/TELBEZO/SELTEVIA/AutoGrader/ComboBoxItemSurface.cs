namespace TELBEZO.SELTEVIA.AutoGrader
{
    /// <SUMMARY>
    /// This is our little helper class to hold surface names/handles in combobox items
    /// </SUMMARY>
    public class ComboBoxItemSurface
    {
        /// <SUMMARY>
        /// the surface name
        /// </SUMMARY>
        public string SurfaceName { get; set; }

        /// <SUMMARY>
        /// the surface handle
        /// </SUMMARY>
        public Autodesk.AutoCAD.DatabaseServices.Handle SurfaceHandle { get; set; }

        /// <SUMMARY>
        /// normal constructor
        /// </SUMMARY>
        public ComboBoxItemSurface() { }
    }
}
