/*
 * Checks an API key by sending a GET request to an accounts service endpoint with the key as a
 * query value. A success status code means the key is valid. Any other status or any exception is
 * logged and gives false.
 */
using TELBEZO.Util.LoggingTools;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace TELBEZO.RET.BIMAutomation.Api
{
	public class BimAutomationApiKeyValidator
	{
		private readonly IFileLogger _logger;
		/// <summary>
		/// The accounts service's address is a setting, TELBEZO_ACCOUNTS_API_URL (as the accounts client reads it).
		/// </summary>
		private static readonly string Url = ( Environment.GetEnvironmentVariable( "TELBEZO_ACCOUNTS_API_URL" )
			?? "https://api.torbero.com/accounts/v1/" ) + "organizations/validate-access-key";

		private readonly HttpClient _httpClient = new HttpClient();

		#region Constructor
		public BimAutomationApiKeyValidator( IFileLogger logger )
		{
			_logger = logger;
		}
		#endregion

		#region Methods
		public async Task<bool> IsValidAsync( string apiKey )
		{
			// Null, empty or whitespace keys are rejected without a network call.
			if ( string.IsNullOrWhiteSpace( apiKey ) )
				return false;

			try
			{
				_logger.LogInfo( $"Validating the BIM Automation API key with the service..." );
				var requestUrl = $"{Url}?accessKey=" + apiKey;

				var response = await _httpClient.GetAsync( requestUrl );
				// Throws for any non-2xx status. The catch below turns that into false.
				response.EnsureSuccessStatusCode();
				_logger.LogInfo( "Successfully validated the BIM Automation API key." );

				return true;
			}
			catch ( Exception exception )
			{
				_logger.LogError( $"Error validating the BIM Automation API key - {exception}" );
				return false;
			}
		}
		#endregion
	}
}
