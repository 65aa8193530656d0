namespace TELBEZO.Analytics.Clients
{
    /// <summary>
    /// Reports when an add-in's working session starts and ends.
    /// </summary>
    public interface IAppSessionAnalyticsClient
    {
        void StartSession();

        void EndSession();
    }
}
