/*
 * Hosts a local HTTP API for a Revit session using OWIN self-hosting and ASP.NET Web API. Start
 * computes a port, starts the server on localhost at that port, and records the port and Revit
 * version in the instances file. OWIN creates this class and calls Configuration, which sets up
 * attribute routing, the API-key filter, a global exception handler and camel-case, indented JSON.
 * Stop removes the recorded entry using the port that Start stored, so Start must run first.
 * Unhandled controller exceptions become JSON error responses whose status code comes from the
 * exception type.
 */
using TELBEZO.RET.BIMAutomation.Shared.BIMAutomationApi;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Owin;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using TELBEZO.Client.Shared.Models;
using TELBEZO.RET.BIMAutomation.Api.Attributes;
using TELBEZO.Revit.Shared;

namespace TELBEZO.RET.BIMAutomation.Api
{
	public class BIMAutomationApi
	{
		/// <summary>
		/// Static so that Start and Stop share it. It stays at 5557 until Start assigns the built
		/// port.
		/// </summary>
		private static int PortNumber { get; set; } = 5557;

		#region Methods
		internal static void Start( RevitAddIn revitAddIn, BimAutomationApiPortBuilder portBuilder,
			BimAutomationApiInstancesLogger bimAutomationApiInstancesLogger )
		{
			if ( revitAddIn == null )
				throw new ArgumentNullException( nameof( revitAddIn ) );

			// The port is built outside the try, so an exception from Build reaches the caller
			// instead of being logged.
			PortNumber = portBuilder.Build();

			try
			{
				revitAddIn.FileLogger.LogInfo( $"[Revit {revitAddIn.AutodeskEnvironment.VersionNumber}] " +
					$"Starting the BIM Automation API on port `{PortNumber}` for Revit {revitAddIn.RevitEnvironment.VersionNumber}..." );
				// Makes OWIN create an instance of this class and call Configuration. A failure
				// here, such as the port already being bound, is logged below.
				WebApp.Start<BIMAutomationApi>( $"http://localhost:{PortNumber}" );
				revitAddIn.FileLogger.LogInfo( $"[Revit {revitAddIn.AutodeskEnvironment.VersionNumber}] " +
					$"Successfully started the BIM Automation API on port `{PortNumber}` for Revit {revitAddIn.RevitEnvironment.VersionNumber}" );
			}
			catch ( Exception exception )
			{
				revitAddIn.FileLogger.LogError( $"[Revit {revitAddIn.AutodeskEnvironment.VersionNumber}] " +
					$"Error starting the BIM Automation API on port '{PortNumber}' " +
					$"for Revit {revitAddIn.RevitEnvironment.VersionNumber} - {exception}" );
				// Returning here keeps a server that failed to start out of the instances file.
				return;
			}

			// A separate try keeps a failure to write the instances file from being reported as a
			// start failure. The server stays up.
			try
			{
				var apiEntry =
					new BIMAutomationApiInstance( PortNumber, revitAddIn.RevitEnvironment.VersionNumber );
				bimAutomationApiInstancesLogger.Add( apiEntry );
			}
			catch ( Exception exception )
			{
				revitAddIn.FileLogger.LogError( $"[Revit {revitAddIn.AutodeskEnvironment.VersionNumber}] " +
					$"Error logging the BIM Automation API start on port '{PortNumber}' " +
					$"for Revit {revitAddIn.RevitEnvironment.VersionNumber} - {exception}" );
			}
		}

		/// <summary>
		/// Uses App.RevitAddIn instead of Start's argument because OWIN calls this method on its
		/// own instance. Any exception is logged and swallowed, so the host can come up without the
		/// Web API middleware.
		/// </summary>
		public void Configuration( IAppBuilder appBuilder )
		{
			try
			{
				var config = new HttpConfiguration();
				// Enables the RoutePrefix and Route attributes on the controllers. Convention
				// routes are not mapped.
				config.MapHttpAttributeRoutes();
				// Replaces the default handler so unhandled exceptions are turned into
				// status-coded JSON bodies by BIMAutomationApiExceptionHandler.
				config.Services.Replace( typeof( System.Web.Http.ExceptionHandling.IExceptionHandler ),
					new BIMAutomationApiExceptionHandler() );
				// Registered as a global filter, so the API-key check runs for every action on
				// every controller.
				config.Filters.Add(
					new ValidateApiKeyFilterAttribute( new BimAutomationApiKeyValidator( App.RevitAddIn.FileLogger ) ) );

				var serializerSettings = config.Formatters.JsonFormatter.SerializerSettings;
				// Force Newtonsoft.Json to serialize/deserialize camel-case JSON
				serializerSettings.ContractResolver = new CamelCasePropertyNamesContractResolver();
				//  Force Newtonsoft.Json to return indented JSON string
				serializerSettings.Formatting = Formatting.Indented;

				appBuilder.UseWebApi( config );
			}
			catch ( Exception exception )
			{
				App.RevitAddIn.FileLogger.LogException( exception );
			}
		}

		/// <summary>
		/// Looks up the entry by the static PortNumber, so the entry Start added is the one
		/// removed.
		/// </summary>
		internal static void Stop( RevitAddIn revitAddIn,
			BimAutomationApiInstancesLogger bimAutomationApiInstancesLogger )
		{
			revitAddIn.FileLogger.LogInfo( $"[Revit {revitAddIn.AutodeskEnvironment.VersionNumber}] " +
				$"Stopping the BIM Automation API on port `{PortNumber}` for Revit {revitAddIn.RevitEnvironment.VersionNumber}..." );
			bimAutomationApiInstancesLogger.Remove( PortNumber );
			revitAddIn.FileLogger.LogInfo( $"[Revit {revitAddIn.AutodeskEnvironment.VersionNumber}] " +
				$"Successfully stopped the BIM Automation API on port `{PortNumber}` for Revit {revitAddIn.RevitEnvironment.VersionNumber}" );
		}
		#endregion
	}

	/// <summary>
	/// Global exception handling is enabled to catch exceptions that can occur when
	/// communicating with the Revit API like 'Access Denied' or 'NullReferenceException'.
	/// </summary>
	internal class BIMAutomationApiExceptionHandler : System.Web.Http.ExceptionHandling.ExceptionHandler
	{
		/// <summary>
		/// Matches exception types exactly with GetType, so a subclass of either listed type still
		/// gets 500. For example, an ArgumentNullException gives 400 and an ArgumentException gives
		/// 500.
		/// </summary>
		public override async Task HandleAsync(
			System.Web.Http.ExceptionHandling.ExceptionHandlerContext context,
			CancellationToken cancellationToken )
		{
			// Leaving context.Result unset lets the default Web API handling produce the response.
			if ( context.Exception == null )
				return;

			// Default to `Internal Server Error`.
			var statusCode = HttpStatusCode.InternalServerError;

			// Change status code only when dealing with a specific exceptions.
			if ( context.Exception.GetType() == typeof( BIMAutomationApiNotFoundException ) )
				statusCode = HttpStatusCode.NotFound;

			// Detect when an empty value is passed to a parameter.
			if ( context.Exception.GetType() == typeof( ArgumentNullException ) )
				statusCode = HttpStatusCode.BadRequest;

			var error = new TelbezoApiError( context.Exception );
			// The error body goes through the request's formatters, so it uses the camel-case JSON
			// settings from Configuration.
			HttpResponseMessage msg = context.Request.CreateResponse( statusCode, error );
			// Setting Result is what replaces the default error response with this one.
			context.Result = new System.Web.Http.Results.ResponseMessageResult( msg );

			string message = $"An error occurred when calling `{context.Request.RequestUri.AbsoluteUri}` endpoint - {context.Exception}";

			App.RevitAddIn.FileLogger.LogError( message );
		}
	}
}
