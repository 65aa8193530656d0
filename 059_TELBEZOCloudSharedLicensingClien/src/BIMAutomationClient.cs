using TELBEZO.Client.Shared;
using TELBEZO.CloudSharedLicensing.Shared.Constants;
using System;
using System.Runtime.CompilerServices;
using System.Net.Http;
using System.Net.WebSockets;
using System.Threading.Tasks;

namespace TELBEZO.CloudSharedLicensing.Client
{
    /// <summary>
    /// The Cloud Shared Licensing BIMA Client, responsible for handling the validation of an
    /// access key for the BIM Automation.
    /// </summary>
    public class BIMAutomationClient : IBIMAutomationClient
    {
        /// <summary>
        /// Kept alongside the validation client, which owns its own copy of the environment and
        /// builds the HTTP client from it.
        /// </summary>
        private readonly TelbezoEnvironment _environment;
        private readonly ValidateAccessKeyClient _validateAccessKeyClient;

        /// <summary>
        /// Creates a new instance of the BIM Automation Client.
        /// </summary>
        /// <param name="environment">The TELBEZO Environment.</param>
        /// <param name="accessKey">The unique subscriber access key.</param>
        public BIMAutomationClient(TelbezoEnvironment environment, Guid accessKey)
        {
            // Only Guid.Empty is rejected here; the key passed to each validation call is a
            // separate argument and is not checked.
            if (accessKey == Guid.Empty)
            {
                throw new ArgumentNullException(ExceptionMessages.NullOrEmptyAccessKey);
            }

            _environment = environment;
            _validateAccessKeyClient = new ValidateAccessKeyClient(environment, accessKey);
        }
        
        /// <summary>
        /// Checks to see if the given subscriber access key is valid.
        /// </summary>
        /// <param name="accessKey">The subscriber access key to check against.</param>
        /// <returns>A boolean, true if the access key is valid and belongs to the subscriber,
        /// false otherwise.</returns>
        public bool IsAccessKeyValid(Guid accessKey)
        {
            try
            {
                var response = _validateAccessKeyClient.ValidateAccessKey(accessKey);
                // Failure replies are turned into typed exceptions before the body is read, so a
                // non-success status never reaches deserialization.
                Task.Run(() => response.HandleFailureResponses()).Wait();
                // Task.Wait wraps any thrown exception in an AggregateException; the catch below
                // unwraps it.
                var task = Task.Run(() => response.DeserializeResponse<bool>());
                task.Wait();
                return task.Result;
            }
            catch (Exception e)
            {
                // This always throws, so the return after the catch is reached only if that stops
                // being true.
                e.HandleSocketExceptionWithGenericExceptionThrow();
            }

            return false;
        }

        /// <summary>
        /// Checks to see if the given subscriber access key is valid.
        /// </summary>
        /// <param name="accessKey">The subscriber access key to check against.</param>
        /// <returns>A boolean, true if the access key is valid and belongs to the subscriber,
        /// false otherwise.</returns>
        public async Task<bool> IsAccessKeyValidAsync(Guid accessKey)
        {
            try
            {
                // The async path awaits directly, so exceptions arrive unwrapped rather than
                // inside an AggregateException.
                var response = await _validateAccessKeyClient.ValidateAccessKeyAsync(accessKey);
                await response.HandleFailureResponses();
                return await response.DeserializeResponse<bool>();
            }
            catch (Exception e)
            {
                e.HandleSocketExceptionWithGenericExceptionThrow();
            }

            return false;
        }
    }
}
