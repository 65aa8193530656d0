namespace TELBEZO.Forge.Client
{
    /// <summary>
    /// Settings the API classes read: the service's base address and the signed-in user's token.
    /// </summary>
    public class Configuration
    {
        public static Configuration Default { get; set; } = new Configuration();

        public string BasePath { get; set; } = "https://developer.api.example";

        public string AccessToken { get; set; }
    }

    /// <summary>
    /// What every API class offers: the settings it reads.
    /// </summary>
    public interface IApiAccessor
    {
        Configuration Configuration { get; set; }
    }
}
