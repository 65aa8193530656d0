namespace TELBEZO.Revit.DashboardDALFile
{
    /// <summary>
    /// Reads and writes dashboard snapshot files. Made with the key (or folder) its caller owns.
    /// </summary>
    public class DashboardDALFileFunctions
    {
        private readonly string key;

        public DashboardDALFileFunctions(string key)
        {
            this.key = key;
        }
    }
}
