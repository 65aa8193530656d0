/*
 * Declares a synchronous lookup of the schema version reached through a connection string.
 */
namespace TELBEZO.PAL.BLL
{
    public interface ISchemaDataBLL
    {
        int GetSchemaVersion(string connectionString);
    }
}
