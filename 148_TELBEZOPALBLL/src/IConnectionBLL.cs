namespace TELBEZO.PAL.BLL
{
    /// <summary>
    /// Interface to connection business logic calls
    /// </summary>
    public interface IConnectionBLL
    {
        /// <summary>
        /// Gets the required schema version.
        /// </summary>
        /// <returns></returns>
        int GetRequiredSchemaVersion();

        /// <summary>
        /// Tests the connection incl. Database and Schema Version.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        string TestConnection(string connectionString);

        /// <summary>
        /// Gives back the Connection string out of the DAL assembly.
        /// </summary>
        /// <returns></returns>
        string GetDefaultConnectionString();
    }
}
