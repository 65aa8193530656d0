/*
 * An empty response type with no properties and only a parameterless constructor.
 */
namespace TELBEZO.Hive.Cms.Shared.Acad.Responses
{
    public class DownloadAcadBlockResponse
    {
        public DownloadAcadBlockResponse()
        {
        }
    }
}
