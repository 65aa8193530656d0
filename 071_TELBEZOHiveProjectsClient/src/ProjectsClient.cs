using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Net.WebSockets;

using TELBEZO.Client.Shared;
using TELBEZO.Client.Shared.Models;
using TELBEZO.HIVE.Projects.Shared;

using Newtonsoft.Json;

namespace TELBEZO.Hive.Projects.Client
{

	/// <summary>
	/// Each instance owns a single HttpClient bound to one environment's host.
	/// </summary>
	public class ProjectsClient : IProjectsClient
	{
		private readonly string _projectsAuthorized;

		private readonly string _paths;

		private readonly string _projectNames;


		private HttpClient _client;

		public ProjectsClient(TelbezoEnvironment environment, string accessToken)
		{

			_projectsAuthorized = "/api/Projects/Authorized";

			_paths = "/api/Paths";

			_projectNames = "/api/Projects/Names";


			// A blank token is rejected before any HttpClient is created, so a constructed
			// instance always carries an Authorization header.
			if (String.IsNullOrWhiteSpace(accessToken))
			{
				throw new ArgumentNullException("accessToken");
			}

			_client = GetHttpClient(environment);
			// The bearer header is added once per instance and sent with every request; a new
			// token needs a new ProjectsClient.
			_client.DefaultRequestHeaders.Add("Authorization", "Bearer " + accessToken);
		}

		/// <summary>
		/// Check if the passed in project number has permission to view. Return True or False.
		/// </summary>
		/// <param name="ProjectNumber">[in] Project Number</param>
		/// <returns></returns>
		public async Task<bool> HasAccess(string ProjectNumber)
		{
			var parameters = new Dictionary<string, string>
			{
				{ "ProjectNumber", ProjectNumber },
			};

			return await SendAsync<bool>(_projectsAuthorized, "", parameters);
		}

		/// <summary>
		/// Get list of Project Permissions.
		/// </summary>
		/// <param name="ProjectId">[in] Project ID</param>
		/// <returns></returns>
		public async Task<IEnumerable<ProjectPermission>> ProjectPermissionsAsync(Guid ProjectId)
		{
			var parameters = new Dictionary<string, string>
			{
				{"ProjectId", ProjectId.ToString()}
			};

			return await SendAsync<IEnumerable<ProjectPermission>>(_projectsAuthorized, "", parameters);
		}



		/// <summary>
		/// Returns all the project paths for the given Organization.
		/// </summary>
		/// <param name="OrganizationId"></param>
		/// <returns></returns>
		public async Task<IEnumerable<ProjectPath>> GetProjectPathsAsync(Guid OrganizationId)
		{
			var parameters = new Dictionary<string, string>
			{
				{ "OrganizationId", OrganizationId.ToString() },
			};

			return await SendAsync<IEnumerable<ProjectPath>>(_paths, "", parameters);
		}

		/// <summary>
		/// Returns all the project paths for the given Organization and Project.
		/// </summary>
		/// <param name="OrganizationId"></param>
		/// <param name="ProjectId"></param>
		/// <returns></returns>
		public async Task<IEnumerable<ProjectPath>> GetProjectPathsByProjectAsync(Guid OrganizationId, Guid ProjectId)
		{
			var parameters = new Dictionary<string, string>
			{
				{ "OrganizationId", OrganizationId.ToString() },
				{ "ProjectId", ProjectId.ToString() },
			};

			return await SendAsync<IEnumerable<ProjectPath>>(_paths, "/ByProject", parameters);
		}

		/// <summary>
		/// Get the Id of the Project for a given Central File 
		/// </summary>
		/// <param name="CentralFilePath"></param>
		/// <returns></returns>
		public async Task<Guid> GetProjectIDAsync(Guid OrganizationId, string CentralFilePath)
		{
			var parameters = new Dictionary<string, string>
			{
				{ "OrganizationId", OrganizationId.ToString() },
				{ "CentralFilePath", CentralFilePath },
			};

			// Uses the "/FilePath" route; GetProjectIdNoCheckAsync uses "/ByFilePath" with the
			// same parameters.
			return await SendAsync<Guid>(_paths, "/FilePath", parameters);
		}


		/// <summary>
		/// Get the Id of the Project for a given Central File, without checks against the user.
		/// </summary>
		/// <param name="OrganizationId"></param>
		/// <param name="CentralFilePath"></param>
		/// <returns></returns>
		public async Task<Guid> GetProjectIdNoCheckAsync(Guid OrganizationId, string CentralFilePath)
		{
			var parameters = new Dictionary<string, string>
			{
				{ "OrganizationId", OrganizationId.ToString() },
				{ "CentralFilePath", CentralFilePath },
			};

			return await SendAsync<Guid>(_paths, "/ByFilePath", parameters);
		}

		public async Task<IEnumerable<ProjectNameandNumber>> GetProjectNamesAsync(Guid OrganizationId)
		{
			var parameters = new Dictionary<string, string>
			{
				{"OrganizationId", OrganizationId.ToString() }
			};

			return await SendAsync<IEnumerable<ProjectNameandNumber>>(_projectNames, "", parameters);
		}

		public async Task<IEnumerable<ProjectNameandNumber>> GetProjectsAsync(Guid OrganizationId)
		{
			var paremeters = new Dictionary<string, string>
			{
				{ "OrganizationId", OrganizationId.ToString() }
			};

			return await SendAsync<IEnumerable<ProjectNameandNumber>>(_projectNames, "", paremeters);
		}

		//send Request via Http Async
		private async Task<T> SendAsync<T>(string _prefix, string uri, IDictionary<string, string> parameters = null)
		{
			HttpResponseMessage response;

			//create URI and then query based on the ending function
			var request = CreateQueryString(_prefix, uri, parameters);

			try
			{
				response = await _client.GetAsync(request);
				return await HandleResponse<T>(response);
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}

			return default(T);
		}

		//handle the response for the Http client
		private async Task<T> HandleResponse<T>(HttpResponseMessage response)
		{
			var content = await response.Content.ReadAsStringAsync();
			// Only a success status is read as the expected JSON; a body of "null" deserializes to
			// the default of T, such as Guid.Empty or null.
			if (response.IsSuccessStatusCode)
			{
				return JsonConvert.DeserializeObject<T>(content);
			}

			// HandleErrorRepsonse always throws, so the default return after it is not reached.
			HandleErrorRepsonse(response, content);

			return default(T);
		}

		//Return an HTTP client based on the specified Environment
		private HttpClient GetHttpClient(TelbezoEnvironment environment)
		{
			string apiHost = String.Empty;
			switch (environment)
			{
				// Development has no server of its own and uses the staging host.
				case TelbezoEnvironment.Development:
				case TelbezoEnvironment.Staging:
					apiHost = "https://staging.projects-api.example/projects/v4.0";
					break;
				case TelbezoEnvironment.Sandbox:
					apiHost = "https://sandbox.projects-api.example/projects/v4.0";
					break;
				case TelbezoEnvironment.Production:
					apiHost = "https://production.projects-api.example/projects/v4.0";
					break;
				default:
					// An environment value outside these cases fails here, before any header is
					// set.
					throw new Exception("Unknown");
			}

			// A setting of this machine (environment variable) may point the client at another service.
			apiHost = Environment.GetEnvironmentVariable("TELBEZO_HIVE_PROJECTS_API_URL") ?? apiHost;

			// Every request made with this client asks for JSON, which HandleResponse then
			// deserializes.
			return new HttpClient()
			{
				BaseAddress = new Uri(apiHost),
				DefaultRequestHeaders =
				{
					Accept = { new MediaTypeWithQualityHeaderValue("application/json") }
				}
			};
		}

		//return a string secured for the URI encoding
		private string CreateQueryString(string _prefix, string uri, IDictionary<string, string> parameters)
		{
			// The prefix, a slash and the suffix are joined as they are: "/api/Projects/Names"
			// with "" gives "/api/Projects/Names/".
			uri = _prefix + "/" + uri;

			// With no parameters the path is returned without a "?".
			if (parameters == null || !parameters.Any())
			{
				return uri;
			}

			var sb = new StringBuilder();

			foreach (var kvp in parameters)
			{
				// Only values are escaped; keys are written as given. A null value is sent as an
				// empty value, so "CentralFilePath" with null becomes "CentralFilePath=&".
				sb.Append(kvp.Key + "=" + Uri.EscapeDataString(kvp.Value ?? String.Empty) + "&");
			}

			// Each pair ends with "&", so one parameter gives "?OrganizationId=<guid>&", with a
			// trailing ampersand.
			return String.Format("{0}?{1}", uri, sb);
		}

		//parse errors in the response
		private void HandleErrorRepsonse(HttpResponseMessage response, string content)
		{
			if (response == null)
			{
				throw new ArgumentNullException("response");
			}
			// An error status with an empty body throws ArgumentNullException instead of
			// ProjectsException.
			if (String.IsNullOrWhiteSpace(content))
			{
				throw new ArgumentNullException("content");
			}

			var error = JsonConvert.DeserializeObject<TelbezoApiError>(content);

			// The server's error message is passed to the caller through ProjectsException.
			throw new ProjectsException(error.Message);
		}

		//handle the connection exceptions
		private void HandleException(Exception ex)
		{
			// A WebSocketException is wrapped in a new one with a fixed message, and the original
			// is kept as the inner exception; every other exception is rethrown.
			if (ex is WebSocketException)
			{
				throw new WebSocketException("Unable to connect to Synchronization Server.", ex);
			}
			throw ex;
		}

	}
}
