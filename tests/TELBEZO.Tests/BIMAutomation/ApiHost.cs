using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TELBEZO.RET.BIMAutomation;
using TELBEZO.RET.BIMAutomation.Api;
using TELBEZO.Revit.Shared;
using TELBEZO.Revit.Shared.Handlers;
using TELBEZO.Revit.Shared.Tasks;
using TELBEZO.Stubs.Services;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.Logging;
using Xunit;

namespace TELBEZO.Tests.BIMAutomation
{
    [CollectionDefinition("BIMAutomation", DisableParallelization = true)]
    public class BimAutomationCollection : ICollectionFixture<ApiHost>
    {
    }

    /// <summary>
    /// The API as App.OnStartup starts it, once the add-in's environment is made and the user signed in: the add-in
    /// (its environment left unmade: its product data refuses the key), Revit's context for its tasks (given Revit
    /// Shared's own key) and the API on loopback, its keys checked by the accounts service replacement, which the
    /// setting TELBEZO_ACCOUNTS_API_URL points at. Revit idles while a test waits for an answer.
    /// </summary>
    public class ApiHost : IDisposable
    {
        internal const string Key = "6c1f2d3e-4b5a-4c6d-8e7f-9a0b1c2d3e4f";

        internal readonly string Folder = Path.Combine(Path.GetTempPath(), "bimautomation_" + Guid.NewGuid().ToString("N"));
        internal readonly UIApplication Revit = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
        internal readonly RevitAddIn AddIn;
        private readonly AccountsService _accounts;
        private readonly HttpClient _http = new HttpClient();
        private readonly string _url;

        public ApiHost()
        {
            Directory.CreateDirectory(Folder);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "BIMAutomation")))
            {
                File.WriteAllText(Path.Combine(Folder, Path.GetFileName(file)), File.ReadAllText(file).Replace("%FOLDER%", Folder));
            }
            // Where the API's instances file goes (%LOCALAPPDATA%).
            Environment.SetEnvironmentVariable("LOCALAPPDATA", Folder);
            _accounts = (AccountsService)new AccountsService(JObject.FromObject(new
            {
                organizations = new[] { new { Id = Guid.NewGuid(), Name = "Example Org", AccessKeys = new[] { Key } } }
            })).Start();
            Environment.SetEnvironmentVariable("TELBEZO_ACCOUNTS_API_URL", _accounts.Url + "api/");

            Open("Project.json");
            AddIn = MakeAddIn(new UIControlledApplication(Revit), Folder);
            typeof(App).GetProperty("RevitAddIn", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, AddIn);
            RevitTask.SetRevitContext("UiApp_SetRevitContext", AddIn.RevitEnvironment.UiApplication);
            var portBuilder = new BimAutomationApiPortBuilder();
            BIMAutomationApi.Start(AddIn, portBuilder, new BimAutomationApiInstancesLogger(AddIn));
            _url = $"http://localhost:{portBuilder.Build()}/api/v1/";
        }

        /// <summary>
        /// The add-in as App.InitializeAddIn makes it, over an environment left unmade whose user settings (and log)
        /// are in the folder.
        /// </summary>
        internal static RevitAddIn MakeAddIn(UIControlledApplication application, string folder)
        {
            var environment = (AddInEnvironment)FormatterServices.GetUninitializedObject(typeof(AddInEnvironment));
            typeof(AddInEnvironment).GetField("userDataFolder", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(environment, folder);
            typeof(AddInEnvironment).GetField("applicationDisplayName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(environment, "BIM Automation");
            var revitEnvironment = new RevitEnvironment(application);
            var logger = new AddInFileLogger(environment);
            return new RevitAddIn(environment, revitEnvironment, new AddInExceptionHandler(environment, revitEnvironment, logger), logger,
                new RevitExternalEventHandler(new RevitCommandHandler(), environment), new[] { RevitAddInCanRun.InProject });
        }

        /// <summary>A fresh copy of a data file, made the active document.</summary>
        internal Document Open(string name)
        {
            string copy = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(Folder, name), copy);
            return Revit.OpenAndActivateDocument(copy).Document;
        }

        internal Document Active => Revit.ActiveUIDocument.Document;

        /// <summary>Calls the API (with the access key, or the query given) and waits, Revit idling, for its answer.</summary>
        internal (HttpStatusCode Status, JToken Body) Call(HttpMethod method, string path, object body = null, string query = "apiKey=" + Key)
        {
            var request = new HttpRequestMessage(method, _url + path + (path.Contains("?") ? "&" : "?") + query);
            if (body != null) request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            Task<HttpResponseMessage> answer = _http.SendAsync(request);
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!answer.Wait(10))
            {
                if (DateTime.Now > until) throw new TimeoutException(method + " " + path);
                Revit.DoIdle();
            }
            string text = answer.Result.Content.ReadAsStringAsync().Result;
            return (answer.Result.StatusCode, string.IsNullOrEmpty(text) ? null : JToken.Parse(text));
        }

        internal JToken Get(string path) => Ok(Call(HttpMethod.Get, path));

        internal JToken Post(string path, object body = null) => Ok(Call(HttpMethod.Post, path, body ?? new { }));

        internal JToken Put(string path, object body = null) => Ok(Call(HttpMethod.Put, path, body ?? new { }));

        internal JToken Delete(string path) => Ok(Call(HttpMethod.Delete, path));

        private static JToken Ok((HttpStatusCode Status, JToken Body) answer)
        {
            Assert.True(answer.Status == HttpStatusCode.OK, answer.Status + ": " + answer.Body);
            return answer.Body;
        }

        public void Dispose()
        {
            _accounts.Dispose();
            Environment.SetEnvironmentVariable("TELBEZO_ACCOUNTS_API_URL", null);
            Environment.SetEnvironmentVariable("LOCALAPPDATA", null);
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
