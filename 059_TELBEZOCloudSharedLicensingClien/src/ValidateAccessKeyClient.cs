/*
 * Sends an access-key validation request as a JSON-serialized POST to the Cloud Shared Licensing
 * service and returns the raw HTTP response, which callers check and deserialize themselves. The
 * constructor builds one HttpClient per instance. It takes its base URL from the environment and
 * adds the access key as an authorization header, so every later request carries it. The
 * synchronous and asynchronous methods send the same body and route any failure through
 * HandleSocketException before rethrowing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Net.Http;
using System.Threading.Tasks;
using TELBEZO.Client.Shared;
using TELBEZO.CloudSharedLicensing.Shared.Constants;
using TELBEZO.CloudSharedLicensing.Shared.Requests;
using Newtonsoft.Json;

namespace TELBEZO.CloudSharedLicensing.Client
{
    public class ValidateAccessKeyClient : ServiceBase
    {
        private readonly TelbezoEnvironment _environment;
        private readonly HttpClient _httpClient;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ValidateAccessKeyClient(TelbezoEnvironment environment, Guid accessKey)
        {
            if (accessKey == Guid.Empty)
            {
                throw new ArgumentNullException(ExceptionMessages.NullOrEmptyAccessKey);
            }

            // _environment must be assigned before CreateHttpClient runs, because that method
            // switches on the field; with the order swapped it would see the field's default value
            // instead of the given environment.
            this._environment = environment;
            _httpClient = CreateHttpClient();
            // The header value comes from formatting the constructor's access key into
            // HeaderConstants.AccessKeyValue; this key is separate from the one each call places
            // in the request body.
            _httpClient.DefaultRequestHeaders.Add(HeaderConstants.Authorization,
                                                  string.Format(HeaderConstants.AccessKeyValue, accessKey));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal async Task<HttpResponseMessage> ValidateAccessKeyAsync(Guid accessKey)
        {
            var body = new AccessKeyValidationRequest
            {
                AccessKey = accessKey
            };

            try
            {
                var serializedBody = JsonConvert.SerializeObject(body);

                // StringContent is created without a media type, so it carries its default
                // text/plain type. A non-success status code does not throw here; the response is
                // returned as is.
                var response = await _httpClient.PostAsync(CommonPaths.ValidatedAccessKeyUrl,
                                                           new StringContent(serializedBody));

                return response;
            }
            catch (Exception e)
            {
                HandleSocketException(e);
                // If HandleSocketException returns without throwing, the original exception is
                // thrown again.
                throw e;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal HttpResponseMessage ValidateAccessKey(Guid accessKey)
        {
            var body = new AccessKeyValidationRequest
            {
                AccessKey = accessKey
            };

            try
            {
                var serializedBody = JsonConvert.SerializeObject(body);
                // Wait blocks the calling thread until the POST completes, and any failure reaches
                // the catch wrapped in an AggregateException.
                var task = Task.Run(() => _httpClient.PostAsync(CommonPaths.ValidatedAccessKeyUrl,
                                                                new StringContent(serializedBody)));
                task.Wait();
                return task.Result;
            }
            catch (Exception e)
            {
                HandleSocketException(e);
                throw e;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private HttpClient CreateHttpClient()
        {
            Uri uri = null;

            // Any value other than these three environments throws, so no client is built without
            // a base address.
            switch (_environment)
            {
                case TelbezoEnvironment.Development:
                    uri = new Uri(EnvironmentConstants.DevelopmentCloudSharedLicensingBaseUrl);
                    break;
                case TelbezoEnvironment.Production:
                    uri = new Uri(EnvironmentConstants.ProductionCloudSharedLicensingBaseUrl);
                    break;
                case TelbezoEnvironment.Sandbox:
                    uri = new Uri(EnvironmentConstants.SandboxCloudSharedLicensingBaseUrl);
                    break;
                default:
                    throw new TELBEZO.CloudSharedLicensing.Shared.Exceptions.CloudSharedLicenseException(
                        ExceptionMessages.UnknownTelbezoEnvironment);
            }

            return new HttpClient
            {
                BaseAddress = uri,
                DefaultRequestHeaders =
                {
                    Accept = {new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(HeaderConstants.ApplicationType)}
                }
            };
        }
    }
}
