/*
 * Wraps a generated WCF proxy for the Project Snapshot service so callers can get its version,
 * check its database connection, read and save its settings, and send project data for saving.
 * Each public call builds and opens a fresh proxy from the stored address and timeouts, makes one
 * service call, and closes the proxy in a finally block. Apart from GetServiceVersion, the methods
 * do not throw. They record progress and failures as events in an EventLoggingDS, merge in the
 * event log XML that the service returns, and hand that data set back to the caller. Both
 * constructors end in InitializeFields, which resolves the address and calls GetServiceVersion, so
 * creating an instance already contacts the service and fails if it cannot be reached or its
 * version is below 1.
 */
using System;
using System.ServiceModel;
using System.Reflection;
using System.IO;

using TELBEZO.ProjectSnapshotServiceClient.ProjectSnapshotService;
using TELBEZO.Util;
using TELBEZO.Util.LoggingTools;
using System.Threading.Tasks;

namespace TELBEZO.ProjectSnapshotServiceClient
{
    /// <summary>
    /// Holds the connection settings that every call needs; no proxy is kept between calls, and
    /// each method opens and closes its own.
    /// </summary>
    public class ProjectSnapshotServiceClient
    {
        #region Public properties
        /// <summary>
        /// The address exactly as the caller passed it, which may be null or blank when only a
        /// computer name was given.
        /// </summary>
        public string ServiceAddressProvided
        {
            get { return ProvidedServiceAddress; }
        }

        /// <summary>
        /// The address that proxies actually connect to: either the provided address or one built
        /// from the computer name.
        /// </summary>
        public string ServiceAddressUsed
        {
            get { return UsedServiceAddress; }
        }

        /// <summary>
        /// The computer name exactly as passed, kept even when a provided address made it
        /// unnecessary.
        /// </summary>
        public string WindowsServiceComputerNameProvided
        {
            get { return ProvidedComputerName; }
        }

        #endregion

        #region Constructors
        public ProjectSnapshotServiceClient(
          string authorizationKey,
          string serviceAddress,
          string windowsServiceComputerName,
          string connectionTimeoutsFileName)
        {
            ProvidedServiceAddress = string.Empty;
            UsedServiceAddress = string.Empty;
            ProvidedComputerName = string.Empty;

            // InitializeFields later overwrites these four values with the ones read from the
            // timeouts file.
            openTimeoutInSeconds = 60;
            sendTimeoutInSeconds = 3600;
            receiveTimeoutInSeconds = 3600;
            closeTimeoutInSeconds = 600;

            // Both checks run before the file is loaded, so a blank or missing file name fails
            // here, before any attempt to reach the service.
            if (string.IsNullOrWhiteSpace(connectionTimeoutsFileName))
            {
                throw new ArgumentNullException(
                  "Connection timeouts file name was not specified.");
            }

            if (!File.Exists(connectionTimeoutsFileName))
            {
                throw new FileNotFoundException(
                  string.Format("File \"{0}\" does not exist.", 
                    connectionTimeoutsFileName),
                    connectionTimeoutsFileName);
            }

            // The file's four timeout values feed InitializeFields in the same order as the second
            // constructor's parameters.
            ConnectionTimeouts connectionTimeouts =
              ConnectionTimeouts.Load(connectionTimeoutsFileName);

            InitializeFields(
              authorizationKey,
              serviceAddress,
              windowsServiceComputerName,
              connectionTimeouts.OpenTimeoutInSeconds,
              connectionTimeouts.SendTimeoutInSeconds,
              connectionTimeouts.ReceiveTimeoutInSeconds,
              connectionTimeouts.CloseTimeoutInSeconds);
        }

        public ProjectSnapshotServiceClient(
          string authorizationKey,
          string serviceAddress,
          string windowsServiceComputerName,
          int openTimeoutInSeconds,
          int sendTimeoutInSeconds,
          int receiveTimeoutInSeconds,
          int closeTimeoutInSeconds)
        {
            ProvidedServiceAddress = string.Empty;
            UsedServiceAddress = string.Empty;
            ProvidedComputerName = string.Empty;

            // The this. prefix is needed because the parameters share the field names; without it
            // these lines would assign the parameters and leave the fields at zero.
            this.openTimeoutInSeconds = 60;
            this.sendTimeoutInSeconds = 3600;
            this.receiveTimeoutInSeconds = 3600;
            this.closeTimeoutInSeconds = 600;

            // The values passed in replace the defaults above; InitializeFields does not check
            // that they are positive.
            InitializeFields(authorizationKey, serviceAddress,
              windowsServiceComputerName,
              openTimeoutInSeconds, sendTimeoutInSeconds,
              receiveTimeoutInSeconds, closeTimeoutInSeconds);
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Unlike the other public methods, this one throws on failure, and InitializeFields relies
        /// on that to stop construction when the service is unreachable.
        /// </summary>
        public int GetServiceVersion()
        {
            // This call sits outside the try, so a failure to create or open the proxy propagates
            // unchanged, without the friendlier endpoint message and without a close.
            ProjectSnapshotService.ProjectSnapshotServiceClient client =
              GetSaveProjectDataToSQLServiceClient();
            int iVersion = -1;
            try
            {
                iVersion = client.GetServiceVersion();
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                // Only an unreachable endpoint is rewrapped, with the address in use and the
                // original exception kept as the inner exception; anything else is rethrown as is.
                throw new Exception(
                  string.Format(
                    "The connection to the Save Project Data to SQL Windows Service\r\nat address \"{0}\" could not be completed.\r\nMake sure you are connected to the network and\r\nthe service address is correct.\r\n\r\nOriginal error message:\r\n\r\n{1}",
                    UsedServiceAddress, ex.Message),
                      ex);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on success and on both failure paths, so the opened proxy is released even
                // when the exception is rethrown.
                SafelyCloseClient(ref client);
            }
            return iVersion;
        }

        public EventLoggingDS ValidateDatabaseConnection()
        {
            // Retrieve the method name using reflection
            EventLoggingDSFunctions events =
              new EventLoggingDSFunctions(Common.GetDescriptionText(), true, false, false);

            string strEvent;
            // Yields "ValidateDatabaseConnection", which tags every event this method adds.
            string methodName = MethodBase.GetCurrentMethod().Name;
            strEvent = string.Format("Calling service method \"{0}\".",
              methodName);
            events.AddEvent(SeverityLevel.Info, strEvent, methodName);

            // Starts as null so it is definitely assigned for the later try and for
            // SafelyCloseClient.
            ProjectSnapshotService.ProjectSnapshotServiceClient client = null;
            try
            {
                events.AddEvent(SeverityLevel.Info, "Getting service client.",
                  methodName);
                client = GetSaveProjectDataToSQLServiceClient();

                events.AddEvent(SeverityLevel.Info, "Service client obtained.",
                  methodName);
            }
            catch (Exception ex)
            {
                strEvent = string.Format("Service client was not obtained. {0}",
                  ex.Message);
                events.AddEvent(SeverityLevel.Error, strEvent, methodName);

                strEvent = string.Format("Done with {0}.", methodName);
                events.AddEvent(SeverityLevel.Info, strEvent, methodName);

                // Returns early with the error logged, so a caller always gets a data set back
                // rather than an exception.
                return events.EventLoggingDS;
            }
            try
            {
                strEvent = "Calling service ValidateDatabaseConnection method.";
                events.AddEvent(SeverityLevel.Info, strEvent, methodName);

                VoidMethodResults results = client.ValidateDatabaseConnection();
                // Folds the service's own event log into the local one, so the caller sees the
                // client-side and service-side events in a single data set.
                events.EventLoggingDS.FromXML(results.EventLogXML, false);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                strEvent = string.Format(
                  "The connection to the Save Project Data to SQL Windows Service\r\nat address \"{0}\" could not be completed.\r\nMake sure you are connected to the network and\r\nthe service address is correct.\r\n\r\nOriginal error message:\r\n\r\n{1}",
                    UsedServiceAddress, ex.Message);

                events.AddEvent(SeverityLevel.Error, strEvent, methodName);
            }
            catch (Exception ex)
            {
                strEvent = string.Format(
                  "The following exception was raised: {0}",
                  ex.ToString());

                events.AddEvent(SeverityLevel.Error, strEvent, methodName);
            }
            finally
            {
                SafelyCloseClient(ref client);
            }

            // The closing "Done" event is added whether the service call succeeded or failed.
            strEvent = string.Format("Done with {0}.", methodName);
            events.AddEvent(SeverityLevel.Info, strEvent, methodName);

            return events.EventLoggingDS;
        }

        public EventLoggingDS GetServiceSettings(out ProjectSnapshotServiceSettings serviceSettings)
        {
            // An out parameter must be assigned on every path; it stays null whenever the client
            // cannot be obtained or the call or merge fails.
            serviceSettings = null;
            // Retrieve the method name using reflection
            EventLoggingDSFunctions events =
              new EventLoggingDSFunctions(Common.GetDescriptionText(), true, false, false);

            string strEvent;
            string methodName = MethodBase.GetCurrentMethod().Name;
            strEvent = string.Format("Calling service method \"{0}\".",
              methodName);
            events.AddEvent(SeverityLevel.Info, strEvent, methodName);

            ProjectSnapshotService.ProjectSnapshotServiceClient client = null;
            try
            {
                events.AddEvent(SeverityLevel.Info, "Getting service client.",
                  methodName);
                client = GetSaveProjectDataToSQLServiceClient();

                events.AddEvent(SeverityLevel.Info, "Service client obtained.",
                  methodName);
            }
            catch (Exception ex)
            {
                strEvent = string.Format("Service client was not obtained. {0}",
                  ex.Message);
                events.AddEvent(SeverityLevel.Error, strEvent, methodName);

                strEvent = string.Format("Done with {0}.", methodName);
                events.AddEvent(SeverityLevel.Info, strEvent, methodName);

                return events.EventLoggingDS;
            }
            GetServiceSettingsMethodResults results = null;
            try
            {
                strEvent = "Calling service GetServiceSettings method.";
                events.AddEvent(SeverityLevel.Info, strEvent, methodName);

                results = client.GetServiceSettings();
                events.EventLoggingDS.FromXML(results.EventLogXML, false);
                // Assigned only after the log merge succeeds, so a failure in FromXML leaves the
                // settings null even though the service answered.
                serviceSettings = results.RevitProjectServiceSettings;
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                strEvent = string.Format(
                  "The connection to the Save Project Data to SQL Windows Service\r\nat address \"{0}\" could not be completed.\r\nMake sure you are connected to the network and\r\nthe service address is correct.\r\n\r\nOriginal error message:\r\n\r\n{1}",
                    UsedServiceAddress, ex.Message);

                events.AddEvent(SeverityLevel.Error, strEvent, methodName);
            }
            catch (Exception ex)
            {
                strEvent = string.Format(
                  "The following exception was raised: {0}",
                  ex.ToString());

                events.AddEvent(SeverityLevel.Error, strEvent, methodName);
            }
            finally
            {
                SafelyCloseClient(ref client);
            }

            strEvent = string.Format("Done with {0}.", methodName);
            events.AddEvent(SeverityLevel.Info, strEvent, methodName);

            return events.EventLoggingDS;
        }

        public EventLoggingDS SaveServiceSettings(ProjectSnapshotServiceSettings serviceSettings)
        {
            // Retrieve the method name using reflection
            EventLoggingDSFunctions events =
              new EventLoggingDSFunctions(Common.GetDescriptionText(), true, false, false);

            string strEvent;
            string methodName = MethodBase.GetCurrentMethod().Name;
            strEvent = string.Format("Calling service method \"{0}\".",
              methodName);
            events.AddEvent(SeverityLevel.Info, strEvent, methodName);

            ProjectSnapshotService.ProjectSnapshotServiceClient client = null;
            try
            {
                events.AddEvent(SeverityLevel.Info, "Getting service client.",
                  methodName);
                client = GetSaveProjectDataToSQLServiceClient();

                events.AddEvent(SeverityLevel.Info, "Service client obtained.",
                  methodName);
            }
            catch (Exception ex)
            {
                strEvent = string.Format("Service client was not obtained. {0}",
                  ex.Message);
                events.AddEvent(SeverityLevel.Error, strEvent, methodName);

                strEvent = string.Format("Done with {0}.", methodName);
                events.AddEvent(SeverityLevel.Info, strEvent, methodName);

                return events.EventLoggingDS;
            }
            VoidMethodResults results = null;
            try
            {
                strEvent = "Calling service SaveServiceSettings method.";
                events.AddEvent(SeverityLevel.Info, strEvent, methodName);

                // The settings are passed through unchecked; a null value reaches the service as
                // is.
                results = client.SaveServiceSettings(serviceSettings);
                events.EventLoggingDS.FromXML(results.EventLogXML, false);
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                strEvent = string.Format(
                  "The connection to the Save Project Data to SQL Windows Service\r\nat address \"{0}\" could not be completed.\r\nMake sure you are connected to the network and\r\nthe service address is correct.\r\n\r\nOriginal error message:\r\n\r\n{1}",
                    UsedServiceAddress, ex.Message);

                events.AddEvent(SeverityLevel.Error, strEvent, methodName);
            }
            catch (Exception ex)
            {
                strEvent = string.Format(
                  "The following exception was raised: {0}",
                  ex.ToString());

                events.AddEvent(SeverityLevel.Error, strEvent, methodName);
            }
            finally
            {
                SafelyCloseClient(ref client);
            }

            strEvent = string.Format("Done with {0}.", methodName);
            events.AddEvent(SeverityLevel.Info, strEvent, methodName);

            return events.EventLoggingDS;
        }
        /// <summary>
        /// Asynchronously tell the service to save the Revit project data to a SQL
        /// Server database.
        /// </summary>
        /// <param name="saveProjectDataParameters">The Revit project data dashboard file and model compare
        /// file as a byte array.</param>
        public async Task<EventLoggingDS> SaveSnapshotDataToSQLServerAsync(
          SaveProjectDataParameters saveProjectDataParameters)
        {
            // Retrieve the method name
            EventLoggingDSFunctions events =
              new EventLoggingDSFunctions(Common.GetDescriptionText(),
                true, false, false);

            string strEvent = string.Empty;
            // nameof gives a fixed name at build time; reflection on the current method inside an
            // async method does not reliably return this name.
            string methodName =
              nameof(SaveSnapshotDataToSQLServerAsync);

            strEvent = string.Format("Calling service method \"{0}\".",
              methodName);
            events.AddEvent(SeverityLevel.Info, strEvent, methodName);

            // Rejects a call only when the parameters are null or all three payloads are null. For
            // example, passing only ModelCompareFileBytes lets the call go ahead.
            if (saveProjectDataParameters == null
              || (saveProjectDataParameters.DashboardDSJSON == null
              && saveProjectDataParameters.DashboardDSJSONZipFileBytes == null
              && saveProjectDataParameters.ModelCompareFileBytes == null))
            {
                strEvent = "No data was passed to the service.";
                events.AddEvent(SeverityLevel.Error, strEvent, methodName);

                strEvent = string.Format("Done with {0}.", methodName);
                events.AddEvent(SeverityLevel.Info, strEvent, methodName);

                // Returns before any proxy is created, so invalid input never opens a connection.
                return events.EventLoggingDS;
            }

            ProjectSnapshotService.ProjectSnapshotServiceClient client = null;
            SaveProjectDataMethodResults results = null;
            try
            {
                events.AddEvent(SeverityLevel.Info, "Getting service client.",
                  methodName);
                client = GetSaveProjectDataToSQLServiceClient();

                events.AddEvent(SeverityLevel.Info, "Service client obtained.",
                  methodName);
            }
            catch (Exception ex)
            {
                strEvent = string.Format("Service client was not obtained. {0}",
                  ex.Message);
                events.AddEvent(SeverityLevel.Error, strEvent, methodName);

                strEvent = string.Format("Done with {0}.", methodName);
                events.AddEvent(SeverityLevel.Info, strEvent, methodName);

                return events.EventLoggingDS;
            }
            try
            {
                try
                {
                    events.AddEvent(SeverityLevel.Info,
                      "Calling service SaveProjectDataToMSSQLServer method.",
                      methodName);

                    // The finally below runs only after this awaited call completes, so the proxy
                    // stays open for the whole request. The stored authorization key goes with
                    // every save request.
                    results = await client.SaveProjectDataToMSSQLServerAsync(
                      AuthorizationKey, saveProjectDataParameters);

                    // Merged only when the await returns; an exception skips the merge and is
                    // logged by the handlers below.
                    events.EventLoggingDS.FromXML(results.EventLogXML, false);
                }
                catch (System.ServiceModel.EndpointNotFoundException ex)
                {
                    strEvent = string.Format(
                      "The connection to the Save Project Data to SQL Windows Service\r\nat address \"{0}\" could not be completed.\r\nMake sure you are connected to the network and\r\nthe service address is correct.\r\n\r\nOriginal error message:\r\n\r\n{1}",
                        UsedServiceAddress, ex.Message);

                    events.AddEvent(SeverityLevel.Error, strEvent, methodName);
                }
                catch (Exception ex)
                {
                    strEvent = string.Format(
                      "The following exception was raised: {0}",
                      ex.ToString());

                    events.AddEvent(SeverityLevel.Error, strEvent, methodName);
                }
            }
            catch (Exception ex)
            {
                strEvent = string.Format(
                  "Failed to get service client: {0}",
                  ex.Message);

                events.AddEvent(SeverityLevel.Error, strEvent, methodName);
            }
            finally
            {
                SafelyCloseClient(ref client);
            }

            strEvent = string.Format("Done with {0}.", methodName);
            events.AddEvent(SeverityLevel.Info, strEvent, methodName);

            return events.EventLoggingDS;
        }
        #endregion
        #region Private methods and methods

        /// <summary>
        /// Stores the inputs, resolves the address, and then checks the service version. The order
        /// matters because GetServiceVersion reads UsedServiceAddress, the timeouts and
        /// ConnectionHelper; moving the check earlier would build a proxy from unset values.
        /// </summary>
        private void InitializeFields(
            string authorizationKey,
            string serviceAddress,
            string windowsServiceComputerName,
            int openTimeoutInSeconds,
            int sendTimeoutInSeconds,
            int receiveTimeoutInSeconds,
            int closeTimeoutInSeconds)
        {
            // The provided values are stored as passed, including null or blank ones, before any
            // validation.
            ProvidedServiceAddress = serviceAddress;
            ProvidedComputerName = windowsServiceComputerName;
            AuthorizationKey = authorizationKey;
            if (string.IsNullOrWhiteSpace(serviceAddress))
            {
                // A computer name is required only when no address is given; an address that is
                // given wins and the name is not used to build it.
                if (string.IsNullOrWhiteSpace(windowsServiceComputerName))
                {
                    throw new Exception(
                      "Service address and Windows Service computer name were not provided.");
                }

                serviceAddress = @"net.tcp://" + windowsServiceComputerName + @"/ProjectSnapshotService";
            }

            this.openTimeoutInSeconds = openTimeoutInSeconds;
            this.sendTimeoutInSeconds = sendTimeoutInSeconds;
            this.receiveTimeoutInSeconds = receiveTimeoutInSeconds;
            this.closeTimeoutInSeconds = closeTimeoutInSeconds;

            UsedServiceAddress = serviceAddress;

            ConnectionHelper = new ConnectionUtils();

            // Makes a real round trip to the service, so construction blocks for up to the open,
            // send and receive timeouts and throws if the endpoint is unreachable.
            int iServiceVersion = GetServiceVersion();
            const int iClientVersion = 1;
            // The service must be at least this client's version: a service reporting 0 is
            // rejected, while 1 or any higher value is accepted.
            if (iServiceVersion < iClientVersion)
            {
                throw new Exception(
                  string.Format("The service version, {0}, of the Project Snapshot Windows Service is not compatible with this client ({1}).",
                  iServiceVersion, iClientVersion));
            }
        }

        /// <summary>
        /// Returns a new opened proxy on every call; the caller owns it and must release it, as
        /// every caller here does through SafelyCloseClient.
        /// </summary>
        private ProjectSnapshotService.ProjectSnapshotServiceClient GetSaveProjectDataToSQLServiceClient()
        {
            // The address and four timeouts come from fields set by InitializeFields, which must
            // have run first.
            ProjectSnapshotService.ProjectSnapshotServiceClient client = ConnectionHelper.CreateClient(
              UsedServiceAddress,
              openTimeoutInSeconds,
              sendTimeoutInSeconds,
              receiveTimeoutInSeconds,
              closeTimeoutInSeconds);
#pragma warning disable 612
            // Warning 612 flags use of an obsolete member; it is silenced only around this Open
            // call.
            client.Open();
#pragma warning restore 612
            return client;
        }

        /// <summary>
        /// Never throws, so calling it from a finally block cannot replace an exception already in
        /// flight.
        /// </summary>
        private void SafelyCloseClient(ref ProjectSnapshotService.ProjectSnapshotServiceClient client)
        {
            if (client != null)
            {
                try
                {
                    // Close can throw, for example on a faulted channel; the catch then falls back
                    // to Abort, which tears the channel down without a graceful close.
                    client.Close();
                }
                catch
                {
                    try
                    {
                        // Any failure of Abort itself is swallowed, since nothing further can be
                        // done with the proxy.
                        client.Abort();
                    }
                    catch
                    {

                    }
                }
                finally
                {
                    // Passing by ref clears the caller's variable, so a second call on the same
                    // variable does nothing.
                    client = null;
                }
            }
        }
        #endregion
        #region Fields
        internal string ProvidedServiceAddress;
        /// <summary>
        /// Read when each proxy is built and quoted in the unreachable-endpoint messages.
        /// </summary>
        internal string UsedServiceAddress;
        internal string ProvidedComputerName;
        // The key the service checks before it saves project data.
        internal string AuthorizationKey;

        /// <summary>
        /// All four timeouts are in seconds and are handed to ConnectionUtils.CreateClient each
        /// time a proxy is built.
        /// </summary>
        int openTimeoutInSeconds;
        int sendTimeoutInSeconds;
        int receiveTimeoutInSeconds;
        int closeTimeoutInSeconds;

        /// <summary>
        /// Created in InitializeFields just before the version check; it is null until then.
        /// </summary>
        internal ConnectionUtils ConnectionHelper;
        #endregion

    }
}
