/*
 * Hosts a local ASP.NET Core web API inside Revit and records each started instance in a shared
 * file. Start gets the port from the given builder and stores it in the static PortNumber. It then
 * configures Kestrel, controllers guarded by an API key filter, an exception-handling middleware
 * and, when an XML documentation file sits beside the assembly, Swagger. Finally it launches the
 * host and registers the port through BimAutomationApiInstancesLogger. Stop reads the same static
 * PortNumber, so it refers to the port set by the last Start and is meant to follow it.
 */
using TELBEZO.RET.BIMAutomation.Api.Attributes;
using TELBEZO.RET.BIMAutomation.Shared.BIMAutomationApi;
using TELBEZO.RET.BimAutomation.Api;
using TELBEZO.Revit.Shared;
using TELBEZO.Util.LoggingTools;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;

namespace TELBEZO.RET.BIMAutomation.Api
{
    public class BIMAutomationApi
    {
        internal static void Start(RevitAddIn revitAddIn, BimAutomationApiPortBuilder portBuilder, BimAutomationApiInstancesLogger bimAutomationApiInstancesLogger)
        {
            PortNumber = portBuilder.Build();

            revitAddIn.FileLogger.LogInfo($"[Revit {revitAddIn.AutodeskEnvironment.VersionNumber}] Starting the BIM Automation API on port `{PortNumber}` for Revit {revitAddIn.RevitEnvironment.VersionNumber}...");

            bool useSwagger = false;
            // Swagger is enabled only when an XML documentation file named after the assembly
            // exists in the assembly's folder; the same path is later passed to
            // IncludeXmlComments, so Swagger is never set up without the file it reads.
            string thisAssembly = Assembly.GetExecutingAssembly().Location;
            string xmlFilename = Path.Combine(Path.GetDirectoryName(thisAssembly), Assembly.GetExecutingAssembly().GetName().Name + ".xml");
            useSwagger = File.Exists(xmlFilename);

            IWebHost bimAutomationApiHost = WebHost.CreateDefaultBuilder()
                .UseKestrel(options =>
                {
                    // Endpoints configured through Listen take precedence over the UseUrls
                    // addresses below, so Kestrel binds only to the loopback address on this port.
                    options.Listen(IPAddress.Parse("127.0.0.1"), PortNumber);
                })
                .UseUrls($"http://0.0.0.0:{PortNumber}", $"http://*:{PortNumber}")
                .UseContentRoot(Directory.GetCurrentDirectory())
                .ConfigureServices(services =>
                {
                    services.AddMemoryCache();
                    // The add-in and its file logger are registered as singletons so controllers,
                    // filters and middleware can receive them through constructor injection.
                    services.AddSingleton(App.RevitAddIn);
                    services.AddSingleton<IFileLogger>(App.RevitAddIn.FileLogger);
                    services.AddSingleton<BimAutomationApiKeyValidator>();
                    services.AddControllers(options =>
                    {
                        // Added as a global filter, the API key check applies to every controller
                        // action.
                        options.Filters.Add<ValidateApiKeyFilterAttribute>();
                    });

                    if (useSwagger)
                    {
                        services.AddSwaggerGen(options =>
                        {
                            options.SwaggerDoc("v1", new OpenApiInfo { Version = "v1", Title = "BIM Automation API", Description = "BIM Automation API" });

                            options.IncludeXmlComments(xmlFilename, includeControllerXmlComments: false);
                        });
                    }
                }).
                Configure(app =>
                {
                    // Registered before routing so it wraps route matching and endpoint execution
                    // and sees the exceptions they throw.
                    app.UseMiddleware<BimAutomationApiExceptionHandlerMiddleware>();
                    app.UseRouting();
                    app.UseEndpoints(endpoints =>
                    {
                        endpoints.MapControllers();
                    });

                    if (useSwagger)
                    {
                        app.UseSwagger();
                        app.UseSwaggerUI(options =>
                        {
                            options.SwaggerEndpoint("/swagger/v1/swagger.json", "v1");
                        });
                    }
                }).Build();

            try
            {
                // The returned task is not awaited, so Start returns while the host keeps serving
                // in the background; the catch below sees only exceptions thrown before the task
                // is returned.
                bimAutomationApiHost.RunAsync();
                revitAddIn.FileLogger.LogInfo($"[Revit {revitAddIn.AutodeskEnvironment.VersionNumber}] Successfully started the BIM Automation API on port `{PortNumber}` for Revit {revitAddIn.RevitEnvironment.VersionNumber}");
            }
            catch (Exception ex)
            {
                revitAddIn.FileLogger.LogError($"[Revit {revitAddIn.AutodeskEnvironment.VersionNumber}] Error starting the BIM Automation API on port '{PortNumber}' for Revit {revitAddIn.RevitEnvironment.VersionNumber} - {ex}");
            }

            try
            {
                // Registration has its own try block, so a failure to write the instances file is
                // logged without affecting the host that was just started.
                BIMAutomationApiInstance bimAutomationApiInstance = new BIMAutomationApiInstance(PortNumber, revitAddIn.RevitEnvironment.VersionNumber);
                bimAutomationApiInstancesLogger.Add(bimAutomationApiInstance);
            }
            catch (Exception ex)
            {
                revitAddIn.FileLogger.LogError($"[Revit {revitAddIn.AutodeskEnvironment.VersionNumber}] Error logging the BIM Automation API that started on port '{PortNumber}' for Revit {revitAddIn.RevitEnvironment.VersionNumber} - {ex}");
            }
        }

        internal static void Stop(RevitAddIn revitAddIn, BimAutomationApiInstancesLogger bimAutomationApiInstancesLogger)
        {
            revitAddIn.FileLogger.LogInfo($"[Revit {revitAddIn.AutodeskEnvironment.VersionNumber}] Stopping the BIM Automation API on port `{PortNumber}` for Revit {revitAddIn.RevitEnvironment.VersionNumber}...");
            // Removes the entry for the current PortNumber from the instances file; when the file
            // or the entry is missing, the call changes nothing.
            bimAutomationApiInstancesLogger.Remove(PortNumber);
            revitAddIn.FileLogger.LogInfo($"[Revit {revitAddIn.AutodeskEnvironment.VersionNumber}] Successfully stopped the BIM Automation API on port `{PortNumber}` for Revit {revitAddIn.RevitEnvironment.VersionNumber}");
        }

        /// <summary>
        /// Default value until Start overwrites it with the builder's port; a Stop called before
        /// any Start would use 5557.
        /// </summary>
        private static int PortNumber = 5557;
    }
}
