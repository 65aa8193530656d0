/*
 * Builds an async retry policy for HTTP calls once, in the static constructor, before the first
 * access; it repeats a call on any exception or a 500 response.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Polly;

namespace TELBEZO.CloudSharedLicensing.Client
{
    internal static class PollyPolicies
    {
        internal static IAsyncPolicy<HttpResponseMessage> RetryPolicy;
        private static readonly int RetryCount;
        private static readonly int SleepDurationSeconds;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PollyPolicies()
        {
            RetryCount = 3;
            SleepDurationSeconds = 2;

            // Three retries after a fixed two-second wait give at most four attempts and six
            // seconds of waiting; other statuses such as 404 return at once.
            RetryPolicy =
                Policy.Handle<Exception>()
                    .OrResult<HttpResponseMessage>(r => r.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                    .WaitAndRetryAsync(RetryCount, ts => TimeSpan.FromSeconds(SleepDurationSeconds));
        }
    }
}
