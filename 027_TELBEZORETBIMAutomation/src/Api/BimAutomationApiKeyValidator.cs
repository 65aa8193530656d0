/*
 * Checks an API key with a remote validation service: the key is escaped into the query string of
 * a GET request, and a success status code counts as a valid key. A blank key returns false
 * without any request. Any failure, whether a non-success status or a network error, is logged and
 * reported as false instead of being thrown.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.BIMAutomation.Api;

/// <summary>
/// ApiKeyValidator for BIM Automation
/// </summary>
public class BimAutomationApiKeyValidator
{
    private const string Url =
        "https://api.vendor.example/accounts/v1/organizations/validate-access-key";

    private readonly IFileLogger _logger;

    private readonly HttpClient _httpClient = new();

    public BimAutomationApiKeyValidator(IFileLogger logger)
    {
        _logger = logger;
    }

    public async Task<bool> IsValidAsync(string apiKey)
    {
        if (string.IsNullOrWhiteSpace(apiKey))
        {
            return false;
        }

        try
        {
            _logger.LogInfo(
                "Validating the BIM Automation API key with the service...");

            // Escaping keeps characters such as & or = in the key from splitting or altering the
            // query string.
            var requestUrl = Url + "?accessKey=" + Uri.EscapeDataString(apiKey);

            var response = await _httpClient.GetAsync(requestUrl);
            // A non-success status throws here, and the catch below turns that into false.
            response.EnsureSuccessStatusCode();

            _logger.LogInfo(
                "Successfully validated the BIM Automation API key.");

            return true;
        }
        catch (Exception ex)
        {
            _logger.LogError(
                $"Error validating the BIM Automation API key - {ex}");

            return false;
        }
    }
}
