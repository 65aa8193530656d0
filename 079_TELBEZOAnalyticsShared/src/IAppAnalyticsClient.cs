/*
 * Declares a contract to start and end a session, synchronously or asynchronously, and expose an
 * optional session Guid.
 */
using System;
using System.Threading.Tasks;

namespace TELBEZO.Analytics.Shared
{
    public interface IAppAnalyticsClient
    {
        Guid? SessionId { get; }

        void EndSession();

        Task EndSessionAsync();

        void StartSession();

        Task StartSessionAsync();
    }
}
