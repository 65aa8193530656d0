/*
 * Wraps an HTTP web API that reads and writes logging, license, schema and company data, and also
 * runs a local license check. Each endpoint built here starts with _url, then the endpoint name,
 * then the encrypted company guid stored by the constructor. Reads go through _CallProxyGet or
 * inline GET blocks. These turn failures into empty lists, null, 0, -1 or empty strings rather
 * than throwing. Most writes go through _CallProxyPost, which sends the payload as JSON and
 * returns the server's Result flag. Before most Add and Update calls, OldPayLoad decides whether
 * the data slot of a two-element [request info, data] payload must first be converted from an
 * older DTO shape by the matching upgrader.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.WebApi;

namespace TELBEZO.PAL.WebAPIClient
{
    /// <summary>
    /// Instances keep only the base URL and the encrypted guid between calls. Every request method
    /// creates and disposes its own HttpClient inside a using block, so no connection state is
    /// shared between calls.
    /// </summary>
    public class PAL_API_Proxy
    {
        /// <summary>
        /// The url and the encrypted guid are stored exactly as passed. A null url concatenates as
        /// an empty string, so endpoints would then start with the bare endpoint name.
        /// </summary>
        public PAL_API_Proxy(String encryptedCompanyGuid, string url, bool isBehindFirewall)
        {
            _url = url;
            _giuEncryptedCompanyGuid = encryptedCompanyGuid;
            // Version is a get-only auto-property, so this constructor assignment is the only
            // place it can be set.
            Version = 1;
            // Stays empty until IsLicenseValid runs, because that is the only method that writes
            // it.
            LicenseStatusMessage = string.Empty;
        }

        /// <summary>
        /// Endpoint names such as "GetSchemaVersion?guid=" are appended directly to this value, so
        /// it must already end with the path separator. For example, a base of ".../api/" gives
        /// ".../api/GetSchemaVersion?guid=G".
        /// </summary>
        private string _url;        
        /// <summary>
        /// Inserted verbatim as the guid query value in every endpoint and never escaped here, so
        /// it has to be usable in a query string as given.
        /// </summary>
        private string _giuEncryptedCompanyGuid;          

        /// <summary>
        /// A fixed value of 4. For comparison, GetSchemaVer reports the server's number, or 0 or -1
        /// when the request fails.
        /// </summary>
        public int MinimumSchemaVersion
        {
            get
            {
                return 4;
            }
        }

        public int Version
        {
            get;
        }


        /// <summary>
        /// The setter is private and only IsLicenseValid assigns it. It holds "Is Valid: True" or
        /// "Is Valid: False", optionally followed by a newline and the license manager's message.
        /// </summary>
        public string LicenseStatusMessage
        {
            get;
            private set;
        }


        #region Local PAL Functions

        /// <summary>
        /// Builds a license manager from Common.GetLookupString(), asks it whether the license is
        /// valid for the given period, and records a readable status in LicenseStatusMessage.
        /// Exceptions are caught and reported as invalid, never rethrown.
        /// </summary>
        private bool IsLicenseValid(decimal period)
        {
            // The BooleanMethodResult is used here only as a holder for the bool. It starts as
            // false, so any path that does not reach the check reports invalid.
            BooleanMethodResult result = new BooleanMethodResult();

            result.Result = false;
            string message = string.Empty;
            try
            {
                TELBEZO.PALServerLicensing.LicenseManager lm = new PALServerLicensing.LicenseManager(TELBEZO.PAL.WebAPIClient.Common.GetLookupString());
                
                // The manager can fill message through the ref parameter even when it returns
                // true. That text is appended to the status below.
                result.Result = lm.IsLicenseValid(period, ref message);
            }
            catch (Exception ex)
            {
                result.Result = false;
                if (!string.IsNullOrWhiteSpace(message))
                {
                    // If the manager had already written a message before throwing, the exception
                    // text is added on a new line after ".  ". For example, "expired" plus an
                    // exception "x" gives "expired", a newline, then ".  x".
                    message = message + Environment.NewLine + ".  " + ex.Message;
                }
                else
                {
                    message = ex.Message;
                }
            }
            // The bool is formatted by string.Format, so the first line reads "Is Valid: True" or
            // "Is Valid: False".
            LicenseStatusMessage = string.Format("Is Valid: {0}", result.Result);
            if (message != string.Empty)
            {
                // For example, a false result with message "expired" leaves LicenseStatusMessage
                // as "Is Valid: False", a newline, then "expired".
                LicenseStatusMessage = LicenseStatusMessage + Environment.NewLine + message;
            }

            return (result.Result);
        }

        #endregion Local PAL Functions

        #region WEbAPI Functions
        /// <summary>
        /// Shared sender for the Add and Update methods. It serializes palData with Json.NET, sends
        /// it by POST or PUT, and returns the Result field of the ApiMethodResult in the reply. It
        /// returns false when the status is not successful or when anything throws, so callers
        /// cannot tell a server refusal from a network failure.
        /// </summary>
        private async Task<bool> _CallProxyPost(String method, object palData, HttpMethod httpMethod)
        {
            // ServicePointManager.SecurityProtocol is process-wide. OR-ing in TLS 1.2 adds it to
            // the protocols already enabled without removing any, and repeating this on each call
            // has no further effect.
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            // Callers pass a method string that already carries "?guid=", so the final query holds
            // the guid twice. For example, "AddEvent?guid=G" becomes _url +
            // "AddEvent?guid=G&guid=G".
            var endpoint = _url + method + "&guid=" + _giuEncryptedCompanyGuid;

            var json = JsonConvert.SerializeObject(palData);

            bool success = false;
            using (var client = new HttpClient())
            {
                try
                {
                    // The timeout is set before the request is sent. A reply slower than 25
                    // seconds makes the await throw, which the catch turns into false.
                    client.Timeout = TimeSpan.FromSeconds(25);

                    HttpResponseMessage response;
                    // Only HttpMethod.Post sends a POST. Any other value, not just Put, falls
                    // through to PutAsync.
                    if (httpMethod == HttpMethod.Post)
                    {
                        response = await client.PostAsync(endpoint, new StringContent(json, System.Text.Encoding.UTF8, "application/json"));
                    }
                    else
                    {
                        response = await client.PutAsync(endpoint, new StringContent(json, System.Text.Encoding.UTF8, "application/json"));
                    }
                    if (response.IsSuccessStatusCode == true)
                    {
                        var methodResult = JsonConvert.DeserializeObject<ApiMethodResult>(await response.Content.ReadAsStringAsync());
                        // A body that deserializes to null makes this line throw. The exception is
                        // caught and success stays false.
                        success = methodResult.Result;
                    }
                }
                catch
                {
                    // Runs for any exception, including a timeout or a JSON parse error, and
                    // leaves success at its initial false.
                    client.CancelPendingRequests();
                }
            }
            return success;
        }

        /// <summary>
        /// GETs the full url it is given and unwraps the List field of a ListMethodResult&lt;T&gt;.
        /// A failure status or any exception yields a new empty list instead of an error, so an
        /// empty result can mean either no data or a failed call.
        /// </summary>
        public async Task<List<T>> _CallProxyGet<T>(String url)
        {
            List<T> returnValue;

            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            using (var client = new HttpClient())
            {
                try
                {
                    // Reads are allowed 45 seconds, longer than the 25 seconds used for writes.
                    client.Timeout = TimeSpan.FromSeconds(45);
                    var response = await client.GetAsync(url);
                    if (response.IsSuccessStatusCode == true)
                    {
                        var content = await response.Content.ReadAsStringAsync();
                        var cResult = JsonConvert.DeserializeObject<ListMethodResult<T>>(content);
                        // The list is returned as the server sent it, so its contents and order
                        // come straight from the response body.
                        returnValue = cResult.List;
                    }
                    else
                    {
                        returnValue = new List<T>();
                    }
                }
                catch
                {
                    client.CancelPendingRequests();
                    // Any exception, including a timeout or malformed JSON, ends here and the
                    // caller receives an empty list.
                    returnValue = new List<T>();
                }
            }
            return returnValue;
        }
        #endregion WEbAPI Functions

        #region License Function

        /// <summary>
        /// Fetches license text from the server. The text comes from the ExceptionMessage field of
        /// the ApiMethodResult, not from Result. If the status is not successful or the request
        /// fails, it returns an empty string.
        /// </summary>
        public async Task<string> GetLicense(bool isPAL)
        {
            string strResult;
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            // The bool is formatted as "True" or "False". For example, isPAL = true gives _url +
            // "GetLicense2?guid=G&isPAK=True".
            var endpoint = string.Format(_url + "GetLicense2?guid={0}&isPAK={1}", _giuEncryptedCompanyGuid, isPAL);

            strResult = string.Empty;
            try
            {
                using (var client = new HttpClient())
                {
                    try
                    {
                        // No timeout is set on this client, so HttpClient's default of 100 seconds
                        // applies.
                        var response = await client.GetAsync(endpoint, HttpCompletionOption.ResponseContentRead);
                        if (response.IsSuccessStatusCode == true)
                        {
                            var methodResult = JsonConvert.DeserializeObject<ApiMethodResult>(await response.Content.ReadAsStringAsync());
                            // The license payload travels in the ExceptionMessage field, so an
                            // empty value here is passed back unchanged.
                            strResult = methodResult.ExceptionMessage;
                        }
                    }
                    catch
                    {
                        client.CancelPendingRequests();
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                // Here the result is the HttpRequestException message rather than license text.
                strResult = ex.Message;
            }
            return strResult;
        }
        #endregion

        #region Schema Function

        /// <summary>
        /// Returns the server's schema number from ApiIntMethodResult.Value. A failure status or
        /// any exception inside the request block gives 0. The outer HttpRequestException handler
        /// gives -1.
        /// </summary>
        public async Task<int> GetSchemaVer()
        {
            int serviceResult;
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            var endpoint = _url + "GetSchemaVersion?guid=" + _giuEncryptedCompanyGuid;

            try
            {
                using (var client = new HttpClient())
                {
                    try
                    {
                        var response = await client.GetAsync(endpoint, HttpCompletionOption.ResponseContentRead);
                        if (response.IsSuccessStatusCode == true)
                        {
                            var methodResult = JsonConvert.DeserializeObject<ApiIntMethodResult>(await response.Content.ReadAsStringAsync());
                            // This value is not checked here. Callers receive the server's number
                            // even if it is lower than MinimumSchemaVersion.
                            serviceResult = methodResult.Value;
                        }
                        else
                        {
                            // A non-success status maps to 0, the same value used when the request
                            // throws.
                            serviceResult = 0;
                        }
                    }
                    catch
                    {
                        client.CancelPendingRequests();
                        serviceResult = 0;
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                ex.InnerException.ToString();
                // -1 marks failure in the outer handler, as distinct from the 0 returned by the
                // inner paths.
                serviceResult = -1;
            }
            return serviceResult;
        }
        #endregion Schema Function

        #region Get Functions

        /// <summary>
        /// Asks GetCompanyName for the company tied to the stored encrypted guid and returns
        /// Item.Name from the reply. The request URL is built only from _giuEncryptedCompanyGuid.
        /// An empty string is returned on any failure.
        /// </summary>
        public async Task<String> GetCompanyID(Guid guid)
        {
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            var endpoint = _url + "GetCompanyName?guid=" + _giuEncryptedCompanyGuid;

            string companyCode = string.Empty;
            try
            {
                using (var client = new HttpClient())
                {
                    try
                    {
                        var response = await client.GetAsync(endpoint, HttpCompletionOption.ResponseContentRead);
                        if (response.IsSuccessStatusCode == true)
                        {
                            var result = JsonConvert.DeserializeObject<ItemMethodResult<NamedItemDTO>>(await response.Content.ReadAsStringAsync());
                            // A reply with no Item throws here. The inner catch absorbs it, so
                            // companyCode stays empty.
                            companyCode = result.Item.Name;

                        }
                    }
                    catch
                    {
                        client.CancelPendingRequests();
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                ex.InnerException.ToString();
            }
            return companyCode;
        }

        /// <summary>
        /// Returns the subscription record for the stored company guid, or null when the status is
        /// not successful or the request throws. Callers must check for null before use.
        /// </summary>
        public async Task<QrySubscriptionDTO> GetSubscription(Guid guid)
        {
            QrySubscriptionDTO subscription = null;
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            var endpoint = _url + "GetSubscription?guid=" + _giuEncryptedCompanyGuid;

            try
            {
                using (var client = new HttpClient())
                {
                    try
                    {
                        var response = await client.GetAsync(endpoint, HttpCompletionOption.ResponseContentRead);
                        if (response.IsSuccessStatusCode == true)
                        {
                            var methodResult = JsonConvert.DeserializeObject<ItemMethodResult<QrySubscriptionDTO>>(await response.Content.ReadAsStringAsync());
                            subscription = methodResult.Item;
                        }
                        else
                        {
                            subscription = null;
                        }
                    }
                    catch
                    {
                        client.CancelPendingRequests();
                        subscription = null;
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                ex.InnerException.ToString();
                subscription = null;
            }
            return subscription;
        }

        /// <summary>
        /// Returns the company's LogSettingDTO, or null on failure. Unlike the other GET methods it
        /// has only one try level, and no timeout is set, so the 100-second default applies.
        /// </summary>
        public async Task<LogSettingDTO> GetCompanySettings()
        {
            LogSettingDTO settings = null;
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            var endpoint = _url + "GetCompanySettings?guid=" + _giuEncryptedCompanyGuid;

            using (var client = new HttpClient())
            {
                try
                {
                    var response = await client.GetAsync(endpoint, HttpCompletionOption.ResponseContentRead);
                    if (response.IsSuccessStatusCode == true)
                    {
                        var result = JsonConvert.DeserializeObject<ItemMethodResult<LogSettingDTO>>(await response.Content.ReadAsStringAsync());
                        settings = result.Item;
                    }
                    else
                    {
                        settings = null;
                    }
                }
                catch
                {
                    client.CancelPendingRequests();
                    settings = null;
                }
            }
            return settings;
        }

        /// <summary>
        /// A thin wrapper: it builds the endpoint and delegates to _CallProxyGet. An empty list
        /// therefore also covers failed requests.
        /// </summary>
        public async Task<List<ProjectPathDTO>> GetProjectPaths()
        {
            List<ProjectPathDTO> result;

            string companyPath = _url + "GetProjectPaths?guid=" + _giuEncryptedCompanyGuid;

            result = await _CallProxyGet<ProjectPathDTO>(companyPath);
            return result;
        }

        /// <summary>
        /// Same pattern as GetProjectPaths, returning project number rows. A failed call gives an
        /// empty list.
        /// </summary>
        public async Task<List<QryProjectNumberDTO>> GetProjectNumbers()
        {
            List<QryProjectNumberDTO> result;

            string companyPath = _url + "GetProjectNumbers?guid=" + _giuEncryptedCompanyGuid;

            result = await _CallProxyGet<QryProjectNumberDTO>(companyPath);
            return result;
        }

        /// <summary>
        /// daterange is appended to the query as passed, with no formatting or escaping here. Its
        /// format is whatever the GetLiveSessions endpoint accepts.
        /// </summary>
        public async Task<List<LogDocSessionShortDTO>> GetLiveLogDocSessions(string daterange)
        {
            List<LogDocSessionShortDTO> result;

            string companyPath = _url + "GetLiveSessions?guid=" + _giuEncryptedCompanyGuid + "&daterange=" + daterange;

            result = await _CallProxyGet<LogDocSessionShortDTO>(companyPath);
            return result;
        }

        /// <summary>
        /// The query uses the GetSTCs2 endpoint. daterange is appended unchanged, and failures give
        /// an empty list through _CallProxyGet.
        /// </summary>
        public async Task<List<LogEventShortDTO>> GetSTCs(string daterange)
        {
            List<LogEventShortDTO> result;
            string companyPath = _url + "GetSTCs2?guid=" + _giuEncryptedCompanyGuid + "&daterange=" + daterange;

            result = await _CallProxyGet<LogEventShortDTO>(companyPath);
            return result;
        }

        public async Task<List<LogElementDTO>> GetElementsByDocSessionID(int id)
        {
            List<LogElementDTO> result; 
            // The id is formatted with string.Format, so 42 gives _url +
            // "GetElementsDocSessionID?guid=G&id=42".
            string companyPath = string.Format(_url + "GetElementsDocSessionID?guid={0}&id={1}", _giuEncryptedCompanyGuid, id);  

            result = await _CallProxyGet<LogElementDTO>(companyPath);
            return result;
        }

        /// <summary>
        /// Like GetElementsByDocSessionID, but filtered by a date range string instead of a session
        /// id. The result shape is the same LogElementDTO list.
        /// </summary>
        public async Task<List<LogElementDTO>> GetElementsByDateRange(string daterange)
        {
            List<LogElementDTO> result;
            string companyPath = _url + "GetElements?guid=" + _giuEncryptedCompanyGuid + "&daterange=" + daterange;

            result = await _CallProxyGet<LogElementDTO>(companyPath);
            return result;
        }
        /// <summary>
        /// Returns add-in rows for the date range through the shared GET helper. Failures give an
        /// empty list.
        /// </summary>
        public async Task<List<LogAddInDTO>> GetAddInsByDateRange(string daterange)
        {
            List<LogAddInDTO> result;
            string companyPath = _url + "GetAddIns?guid=" + _giuEncryptedCompanyGuid + "&daterange=" + daterange;

            result = await _CallProxyGet<LogAddInDTO>(companyPath);
            return result;
        }

        #endregion Get Functions

        #region Add/Update Functions
        /// <summary>
        /// Decides whether a payload is used as is (true) or must be upgraded (false). It
        /// serializes the payload, takes element 1 as text, and finds the first "GUID". It then
        /// tries to parse the 36 characters that start six positions after that match. Any
        /// exception, such as fewer than two elements or a string too short for Substring, leaves
        /// success true, and the payload is then sent unchanged.
        /// </summary>
        private bool OldPayLoad(object payload)
        {
            bool success = true;
            try
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                // Element 1 is the data slot of the [request info, data] list built by
                // BuildPayload. The request info in slot 0 is not examined here.
                string strRequestInfo = jsonPayLoad[1].ToString();
                 
                int index = strRequestInfo.IndexOf(@"GUID");
                // A Guid in its standard hyphenated form is exactly 36 characters, which is why
                // the substring length is 36.
                string strGUID = strRequestInfo.Substring(index + 6, 36);
                Guid guidGUID = Guid.Empty;

                // TryParse does not throw. A string that does not parse returns false, which
                // routes the caller into the upgrade branch.
                success = Guid.TryParse(strGUID, out guidGUID);
            }
            catch { }
            return success;
        }

        /// <summary>
        /// Lower-cases the user name and upper-cases the machine name. Values such as "JSmith" on
        /// "pc01" are therefore always sent as "jsmith" and "PC01".
        /// </summary>
        internal static RequestInfoDTO CreateRequestInfo(Guid guid)
        {
            return new RequestInfoDTO() { GUID = guid, UserName = Environment.UserName.ToLower(), MachineName = Environment.MachineName.ToUpper() };
        }

        /// <summary>
        /// Produces the two-element shape the Add and Update methods index into: request info at
        /// position 0 and the data at position 1.
        /// </summary>
        internal static List<object> BuildPayload(Guid guid, object payload)
        {
            return new List<object>() { CreateRequestInfo(guid), payload };
        }

        #region Add
        /// <summary>
        /// This payload has no upgrade step. It is posted exactly as given.
        /// </summary>
        public async Task<bool> AddLogSetting(object payload)
        {
            bool success = false;

            success = await _CallProxyPost("AddLogSetting?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post); 

            return success;
        }

        /// <summary>
        /// This is the pattern shared by most Add methods. If OldPayLoad returns false, slot 0 is
        /// read back as RequestInfoDTO. Slot 1 is parsed as a list of old add-in DTOs, converted
        /// with the request GUID, and written back into slot 1. The payload is then posted. The
        /// upgrade steps are not inside a try, so a malformed payload throws to the caller.
        /// </summary>
        public async Task<bool> AddAddIns(object payload)
        {
            bool success = false;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                // The GUID from the request info is passed to the upgrader, so each converted row
                // is tied to that request.
                var requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());

                var oldAddIns = JsonConvert.DeserializeObject<List<LogAddInOldDTO>>(jsonPayLoad[1].ToString());
                var addIns = LogAddInUpgrader.Upgrade(oldAddIns, requestInfo.GUID);
                var payload2 = JToken.FromObject(addIns);

                jsonPayLoad[1] = payload2;
                // From here on payload is the JToken array, which Json.NET serializes back to the
                // same JSON array shape.
                payload = jsonPayLoad;
            }

            success = await _CallProxyPost("AddAddIns?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post);

            return success;
       }

        /// <summary>
        /// Same upgrade pattern as AddAddIns, except that slot 1 holds a single crash object rather
        /// than a list.
        /// </summary>
        public async Task<bool> AddCrash(object payload)
        {
            bool success = false;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                var requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());

                var oldCrashes = JsonConvert.DeserializeObject<LogCrashOldDTO>(jsonPayLoad[1].ToString());
                var crashes = LogCrashUpgrader.Upgrade(oldCrashes, requestInfo.GUID);
                var payload2 = JToken.FromObject(crashes);

                jsonPayLoad[1] = payload2;
                payload = jsonPayLoad;
            }

            success = await _CallProxyPost("AddCrash?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post);

            return success;

        }


        /// <summary>
        /// Posts a document session and returns the integer Value from the reply, or -1. Unlike the
        /// bool Add methods, it builds the request itself instead of using _CallProxyPost.
        /// </summary>
        public async Task<int> AddDocument(object payload)
        {
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            var endpoint = _url + "AddDocSession?guid=" + _giuEncryptedCompanyGuid;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                var requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());
                var oldDocSessions = JsonConvert.DeserializeObject<LogDocSessionOldDTO>(jsonPayLoad[1].ToString());
                var docSessions = LogDocSessionUpgrader.Upgrade(oldDocSessions, requestInfo.GUID);
                var payload2 = JToken.FromObject(docSessions);

                jsonPayLoad[1] = payload2;
                payload = jsonPayLoad;
            }

            // Serialized after the optional upgrade, so the posted JSON contains the converted
            // session.
            string json = JsonConvert.SerializeObject(payload);

            // -1 is kept if sending, reading or parsing throws. The inner and outer catches both
            // leave it in place.
            int guid = -1;
            try
            {
                using (var client = new HttpClient())
                {
                    try
                    {
                        client.Timeout = TimeSpan.FromSeconds(25);
                        var response = await client.PostAsync(endpoint, new StringContent(json, System.Text.Encoding.UTF8, "application/json"));
                        // The status code is not checked here. The body is parsed whatever the
                        // status, so -1 remains only if something throws, for example when Value
                        // is read from a null result.
                        string responseStatus = await response.Content.ReadAsStringAsync();
                        var methodResult = JsonConvert.DeserializeObject<ApiIntMethodResult>(responseStatus);
                        guid = methodResult.Value;
                    }
                    catch
                    {
                        client.CancelPendingRequests();
                    }
                }
            }
            catch
            {
            }
            return guid;
        }

        /// <summary>
        /// Same upgrade pattern with a list of element DTOs. Here the upgraded list is written into
        /// slot 1 directly, without a temporary variable.
        /// </summary>
        public async Task<bool> AddElements(object payload)
        {
            bool success = false;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                var requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());

                var oldElements = JsonConvert.DeserializeObject<List<LogElementOldDTO>>(jsonPayLoad[1].ToString());
                var elements = LogElementUpgrader.Upgrade(oldElements, requestInfo.GUID);
                jsonPayLoad[1] = JToken.FromObject(elements);
                payload = jsonPayLoad;
            }

            success = await _CallProxyPost("AddElements?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post);

            return success;
        }

        /// <summary>
        /// Same upgrade pattern for a single event object, then posted to AddEvent.
        /// </summary>
        public async Task<bool> AddEvent(object payload)
        {
            bool success = false;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                var requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());

                var oldEvent = JsonConvert.DeserializeObject<LogEventOldDTO>(jsonPayLoad[1].ToString());
                var logEvent = LogEventUpgrader.Upgrade(oldEvent, requestInfo.GUID);
                var payload2 = JToken.FromObject(logEvent);

                jsonPayLoad[1] = payload2;
                payload = jsonPayLoad;
            }

            success = await _CallProxyPost("AddEvent?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post); 

            return success;
        }

        /// <summary>
        /// Same upgrade pattern for a list of link DTOs.
        /// </summary>
        public async Task<bool> AddLinks(object payload)
        {
            bool success = false;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                var requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());

                var oldLinks = JsonConvert.DeserializeObject<List<LogLinkOldDTO>>(jsonPayLoad[1].ToString());
                var links = LogLinkUpgrader.Upgrade(oldLinks, requestInfo.GUID);
                var payload2 = JToken.FromObject(links);

                jsonPayLoad[1] = payload2;
                payload = jsonPayLoad;
            }

            success = await _CallProxyPost("AddLinks?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post); 

            return success;

        }

        /// <summary>
        /// The locals are declared up front but assigned only in the upgrade branch. The flow is
        /// otherwise the same as the other Add methods, with a single machine object in slot 1.
        /// </summary>
        public async Task<bool> AddMachine(object payload)
        {
            bool success;
            JToken jsonPayLoad;
            RequestInfoDTO requestInfo;
            LogMachineDTO machine;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                jsonPayLoad = JToken.FromObject(payload);
                requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());

                var oldMachines = JsonConvert.DeserializeObject<LogMachineOldDTO>(jsonPayLoad[1].ToString());
                machine = LogMachineUpgrader.Upgrade(oldMachines, requestInfo.GUID);
                jsonPayLoad[1] = JToken.FromObject(machine);
                payload = jsonPayLoad;
            }

            success = await _CallProxyPost("AddMachine?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post); 

            return success;
        }


        /// <summary>
        /// Same upgrade pattern for a single print record.
        /// </summary>
        public async Task<bool> AddPrint(object payload)
        {
            bool success = false;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                var requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());

                var oldPrint = JsonConvert.DeserializeObject<LogPrintOldDTO>(jsonPayLoad[1].ToString());
                var print = LogPrintUpgrader.Upgrade(oldPrint, requestInfo.GUID);
                var payload2 = JToken.FromObject(print);

                jsonPayLoad[1] = payload2;
                payload = jsonPayLoad;
            }

            success = await _CallProxyPost("AddPrint?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post); 

            return success;
        }

        /// <summary>
        /// No upgrade step. The payload is posted as given and the server's Result flag is
        /// returned.
        /// </summary>
        public async Task<bool> AddProjectPath(object payload)
        {
            bool success = false;

            success = await _CallProxyPost("AddProjectPath?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post); 

            return success;
        }

        /// <summary>
        /// Same upgrade pattern for a single summary object. The variable is named in the plural,
        /// but it is parsed as one LogSummaryOldDTO.
        /// </summary>
        public async Task<bool> AddSummary(object payload)
        {
            bool success = false;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                var requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());

                var oldSummaries = JsonConvert.DeserializeObject<LogSummaryOldDTO>(jsonPayLoad[1].ToString());
                var summaries = LogSummaryUpgrader.Upgrade(oldSummaries, requestInfo.GUID);
                var payload2 = JToken.FromObject(summaries);

                jsonPayLoad[1] = payload2;
                payload = jsonPayLoad;
            }

            success = await _CallProxyPost("AddSummary?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post);

            return success;
        }

        /// <summary>
        /// No upgrade step. A new session payload is posted unchanged.
        /// </summary>
        public async Task<bool> AddSession(object payload)
        {
            bool success = false;

            success = await _CallProxyPost("AddSession?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post); 

            return success;
        }

        /// <summary>
        /// Same upgrade pattern for a list of view type DTOs.
        /// </summary>
        public async Task<bool> AddViewTypes(object payload)
        {
            bool success = false;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                var requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());

                var oldViewTypes = JsonConvert.DeserializeObject<List<LogViewTypeOldDTO>>(jsonPayLoad[1].ToString());
                var viewTypes = LogViewTypeUpgrader.Upgrade(oldViewTypes, requestInfo.GUID);
                var payload2 = JToken.FromObject(viewTypes);

                jsonPayLoad[1] = payload2;
                payload = jsonPayLoad;
            }

            success = await _CallProxyPost("AddViewTypes?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post);

            return success;
        }

        /// <summary>
        /// Same upgrade pattern for a list of warning DTOs.
        /// </summary>
        public async Task<bool> AddWarnings(object payload)
        {
            bool success = false;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                var requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());

                var oldWarnings = JsonConvert.DeserializeObject<List<LogWarningOldDTO>>(jsonPayLoad[1].ToString());
                var warnings = LogWarningUpgrader.Upgrade(oldWarnings, requestInfo.GUID);
                var payload2 = JToken.FromObject(warnings);

                jsonPayLoad[1] = payload2;
                payload = jsonPayLoad;
            }

            success = await _CallProxyPost("AddWarnings?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post);

            return success;

        }


        /// <summary>
        /// Same upgrade pattern for a list of warning summary DTOs.
        /// </summary>
        public async Task<bool> AddWarningSummaries(object payload)
        {
            bool success = false;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                var requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());

                var oldWarnSummaries = JsonConvert.DeserializeObject<List<LogWarningSummaryOldDTO>>(jsonPayLoad[1].ToString());
                var warnSummaries = LogWarningSummaryUpgrader.Upgrade(oldWarnSummaries, requestInfo.GUID);
                var payload2 = JToken.FromObject(warnSummaries);

                jsonPayLoad[1] = payload2;
                payload = jsonPayLoad;
            }

            success = await _CallProxyPost("AddWarningSummaries?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Post);

            return success;
        }

        #endregion Add


        /// <summary>
        /// Applies the same document session upgrade as AddDocument, but sends a PUT through
        /// _CallProxyPost and returns only the bool Result, not an id.
        /// </summary>
        public async Task<bool> UpdateDocument(object payload)
        {
            bool success = false;

            bool plOldPayload = OldPayLoad(payload);

            if (!plOldPayload)
            {
                JToken jsonPayLoad = JToken.FromObject(payload);
                var requestInfo = JsonConvert.DeserializeObject<RequestInfoDTO>(jsonPayLoad[0].ToString());

                var oldDocSession = JsonConvert.DeserializeObject<LogDocSessionOldDTO>(jsonPayLoad[1].ToString());
                var docSession = LogDocSessionUpgrader.Upgrade(oldDocSession, requestInfo.GUID);
                var payload2 = JToken.FromObject(docSession);

                jsonPayLoad[1] = payload2;
                payload = jsonPayLoad;
            }

            success = await _CallProxyPost("UpdateDocSession?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Put); 

            return success;
        }

        /// <summary>
        /// POSTs the payload to getDocSessionID, with user and machine added unescaped to the
        /// query. It returns the integer Value on a successful status and -1 otherwise or on any
        /// exception. No upgrade step is applied to this payload.
        /// </summary>
        public async Task<int> UpdateDocumentByUserAndMachine(String user, String machine, object payload)
        {
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            var endpoint = _url + "getDocSessionID?guid=" + _giuEncryptedCompanyGuid + "&username=" + user + "&machinename=" + machine;

            var json = JsonConvert.SerializeObject(payload);

            int success = -1;
            using (var client = new HttpClient())
            {
                try
                {
                    client.Timeout = TimeSpan.FromSeconds(25);
                    var response = await client.PostAsync(endpoint, new StringContent(json, System.Text.Encoding.UTF8, "application/json"));
                    if (response.IsSuccessStatusCode == true)
                    {
                        string responseStatus = await response.Content.ReadAsStringAsync();
                        var methodResult = JsonConvert.DeserializeObject<ApiIntMethodResult>(responseStatus);
                        success = methodResult.Value;
                    }
                }
                catch
                {
                    client.CancelPendingRequests();
                }
            }
            return success;
        }

        public async Task<int> UpdateDocumentByGUID(Guid guid, String user, String machine)
        {
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            // For example, a session guid S gives _url + "getDocSessionID?guid=G&sessionGUID=S",
            // with the Guid in its default hyphenated form.
            var endpoint = string.Format(_url + "getDocSessionID?guid={0}&sessionGUID={1}", _giuEncryptedCompanyGuid, guid);

            // The body carries the same session guid plus the caller's user and machine. These
            // names are sent as given, not lower-cased or upper-cased as in CreateRequestInfo.
            RequestInfoDTO parms = new RequestInfoDTO();
            parms.GUID = guid;
            parms.UserName = user;
            parms.MachineName = machine;

            int success = -1;
            var json = JsonConvert.SerializeObject(parms);

            using (var client = new HttpClient())
            {
                try
                {
                    client.Timeout = TimeSpan.FromSeconds(25);
                    var response = await client.PostAsync(endpoint, new StringContent(json, System.Text.Encoding.UTF8, "application/json"));
                    if (response.IsSuccessStatusCode == true)
                    {
                        string responseStatus = await response.Content.ReadAsStringAsync();
                        var methodResult = JsonConvert.DeserializeObject<ApiIntMethodResult>(responseStatus);
                        success = methodResult.Value;
                    }
                }
                catch
                {
                    client.CancelPendingRequests();
                }
            }
            return success;
        }

        /// <summary>
        /// Sends the payload by PUT to UpdateSession with no upgrade step.
        /// </summary>
        public async Task<bool> UpdateSession(object payload)
        {
            bool success = false;

            // _CallProxyPost absorbs network and parse failures, so this await completes normally
            // even when the request fails.
            await _CallProxyPost("UpdateSession?guid=" + _giuEncryptedCompanyGuid, payload, HttpMethod.Put); 
            success = true;

            return success;
        }


        /// <summary>
        /// Closes a session by id and end time with a PUT to closeSession. It returns the reply's
        /// Result flag, or false on a failure status or any exception.
        /// </summary>
        public async Task<bool> UpdateSession(Guid id, DateTime dt)
        {
            bool success = false;

            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            // dt is formatted by string.Format with the current culture's default DateTime
            // pattern. The enddate text therefore depends on the machine's culture settings.
            var endpoint = string.Format(_url + "closeSession?guid={0}&id={1}&enddate={2}", _giuEncryptedCompanyGuid, id, dt);

            var dtoInfo = new RequestInfoDTO();

            dtoInfo.GUID = id;
            dtoInfo.UserName = "";
            // The body repeats the session id as GUID. The user and machine names are sent as
            // empty strings.
            dtoInfo.MachineName = "";

            success = false;
            var json = JsonConvert.SerializeObject(dtoInfo);

            using (var client = new HttpClient())
            {
                try
                {
                    client.Timeout = TimeSpan.FromSeconds(25);
                    var response = await client.PutAsync(endpoint, new StringContent(json, System.Text.Encoding.UTF8, "application/json"));
                    if (response.IsSuccessStatusCode == true)
                    {
                        var methodResult = JsonConvert.DeserializeObject<ApiMethodResult>(await response.Content.ReadAsStringAsync());
                        success = methodResult.Result;
                    }
                }
                catch
                {
                    client.CancelPendingRequests();
                }
            }
            return success;
        }

        #endregion Add/Update Functions

    }
}
