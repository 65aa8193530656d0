/*
 * Manages cloud-shared product licenses for the process through one lazily created manager. It
 * tracks three things: the licensing session GUID for each product, the products holding a
 * server-issued floating license along with the tool session ids sharing each one, and borrowed
 * licenses kept in a local cache. CheckOutLicense prefers a borrowed license, then shares an
 * in-use license, and otherwise requests a floating license and starts a heartbeat timer;
 * ReleaseLicense and CheckinLicense return the license once the last tool session lets go.
 * FetchNewLicense and ReleaseBorrowedLicense borrow and return licenses for offline use, and
 * IsLicenseStillValidEx reports validity either from the last heartbeat or from a direct server
 * query, depending on a flag read from a settings file. Every server call goes through
 * GetLicensingClient, and the timer handler sends heartbeats and raises LicenseLostEvent for each
 * product whose heartbeat fails.
 */
#region Using statements
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using TELBEZO.Products.Data;
using TELBEZO.Products.Shared;
using TELBEZO.CloudSharedLicensing.Client;
using TELBEZO.CloudSharedLicensing.Shared;
using TELBEZO.CloudSharedLicensing.Shared.Requests;
using TELBEZO.CloudSharedLicensing.Shared.Responses;
using TELBEZO.CloudSharedLicensing.Shared.Enums;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Util.LoggingTools;
#endregion

namespace TELBEZO.Licensing.Client
{
    internal partial class CloudSharedLicensingManager : IDisposable
    {
        #region Private fields
        /// <summary>
        /// Set by GetManager on the call that finds it null; every later call to GetManager returns
        /// this same object, so all callers share the session, in-use and borrowed-license state
        /// held below.
        /// </summary>
        private static CloudSharedLicensingManager _Instance = null;
        /// <summary>
        /// Maps a product Id to the CloudSharedSession holding the licensing session GUID sent to
        /// the server for that product. Entries are created on demand by GetLicensingSessionId, and
        /// the heartbeat handler indexes this map by the ProductId of every in-use product.
        /// </summary>
        private Dictionary<Guid, CloudSharedSession> _Sessions = null;
        /// <summary>
        /// Products currently holding a floating license from the server, each carrying the list of
        /// tool session ids that share it. The heartbeat handler walks this collection by index,
        /// and several methods stop the timer once it becomes empty.
        /// </summary>
        private CloudProductsInUse _CloudProductsInUse = null;
        /// <summary>
        /// Borrowed licenses mirrored from a local cache. When a product has an entry here,
        /// checkout, release and validity checks use it and skip the server and the in-use list.
        /// </summary>
        private CloudSharedBorrowedLicenses _BorrowedLicenses = null;
        /// <summary>
        /// Heartbeat timer whose interval comes from the server's heartbeat period minus a margin;
        /// CheckOutLicense starts it, and the check-in and heartbeat paths stop it when no cloud
        /// products remain in use.
        /// </summary>
        internal System.Timers.Timer _ConnectionLostTimer = null;
        /// <summary>
        /// Created by GetLicensingClient on its first successful call and reused afterwards, so
        /// only the environment info passed on that first call is used to build it.
        /// </summary>
        private TELBEZO.Authentication.AddIns.IAddInAuthentication _AddInAuthentication = null;
        /// <summary>
        /// Environment info kept for the timer handler, because the Elapsed event carries no
        /// environment argument. CheckOutLicense overwrites it each time it starts the timer or
        /// shortens its interval.
        /// </summary>
        private static EnvironmentInfo _EnvironmentInfo = null;
        /// <summary>
        /// Set from the settings file by GetBorrowingMode and true when the file gives no value.
        /// When true, IsLicenseStillValidEx answers from the flag written by the last heartbeat;
        /// when false, it queries the server on each call.
        /// </summary>
        internal static bool IsBorrowingAccessible = true;
        /// <summary>
        /// Per-product cache of the maximum borrow days reported by the server, filled by
        /// GetCurrentMaxBorrowDays. Although static, the constructor replaces it with an empty
        /// dictionary, so values cached earlier do not carry over to a newly constructed manager.
        /// </summary>
        internal static Dictionary<Guid, int> _MaxBorrowDays = null;
        #endregion

        #region Event handlers
        /// <summary>
        /// Backing delegate for LicenseLostEvent, read through a local copy in
        /// RaiseLicenseLostEvent.
        /// </summary>
        private EventHandler<LicenseLostEventArgs> _LicenseLostEvent = null;
        /// <summary>
        /// Raised by the heartbeat handler once for each product whose license is dropped. When
        /// raised from a timer tick it runs on the thread that System.Timers.Timer uses for
        /// Elapsed, which is a thread-pool thread unless a SynchronizingObject is set.
        /// </summary>
        internal event EventHandler<LicenseLostEventArgs> LicenseLostEvent
        {
            add { _LicenseLostEvent += value; }
            remove { _LicenseLostEvent -= value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Private so that instances come only from GetManager. The collections are created first
        /// because GetBorrowingMode and the cache load that follow, and any later timer tick, rely
        /// on them existing; the timer is created but not started.
        /// </summary>
        private CloudSharedLicensingManager()
        {
            _Sessions = new Dictionary<Guid, CloudSharedSession>();
            _CloudProductsInUse = new CloudProductsInUse();
            _BorrowedLicenses = new CloudSharedBorrowedLicenses();
            _ConnectionLostTimer = new System.Timers.Timer();

            Common.AddLogEntry("CloudSharedLicensingManager", "Entering", SeverityLevel.Verbose);

            // Reads the borrowing mode flag before any validity check can read
            // IsBorrowingAccessible; a missing or unreadable file leaves the default value.
            GetBorrowingMode();


            // Populates the borrowed-license list from the local cache, so a license borrowed in
            // an earlier run is found by the first CheckOutLicense without contacting the server.
            _BorrowedLicenses.LoadFromCache(true);

            // Wiring the handler here is enough because a newly constructed System.Timers.Timer is
            // disabled; it first fires only after CheckOutLicense sets an interval and starts it.
            _ConnectionLostTimer.Elapsed += _ConnectionLostTimer_Elapsed;

            // Resets the static max-borrow-days cache for this instance, so
            // GetCurrentMaxBorrowDays asks the server again the first time for each product.
            _MaxBorrowDays = new Dictionary<Guid, int>();

            Common.AddLogEntry("CloudSharedLicensingManager", "CloudSharedLicensingManager", SeverityLevel.Verbose);
        }

        /// <summary>
        /// Finalizer that runs Dispose, which stops the timer, detaches the Elapsed handler and
        /// clears the collections; Dispose logs its own exceptions instead of rethrowing them.
        /// </summary>
        ~CloudSharedLicensingManager()
        {
            Common.AddLogEntry("~CloudSharedLicensingManager", "Entering", SeverityLevel.Verbose);
            this.Dispose();
            Common.AddLogEntry("~CloudSharedLicensingManager", "Leaving", SeverityLevel.Verbose);
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// The singleton instance of the CloudSharedLicensingManager
        /// </summary>
        internal static CloudSharedLicensingManager GetManager()
        {
            // Common.AppLaunching runs only on the call that creates the instance, before the
            // constructor reads the settings file and the borrowed-license cache.
            if (_Instance == null)
            {
                Common.AppLaunching();

                _Instance = new CloudSharedLicensingManager();
            }

            return _Instance;
        }
        #endregion

        #region Install/Uninstall Licenses
        /// <summary>
        /// Reports failures other than bad arguments through ErrorInformation on the returned
        /// result rather than by throwing. The license comes from one of three sources, checked in
        /// order: a locally borrowed license, a floating license already held by another tool
        /// session in this process, or a new floating checkout from the server, which also starts
        /// or tightens the heartbeat timer and records the session as a client of the product.
        /// </summary>
        internal CloudSharedLicenseResult CheckOutLicense(Guid sessionId, string appVersion, ProductDeploymentData deploymentData, EnvironmentInfo envInfo)
        {
            if (sessionId == Guid.Empty)
            {
                throw new ArgumentNullException("sessionId");
            }

            if (String.IsNullOrWhiteSpace(appVersion))
            {
                throw new ArgumentNullException("appVersion");
            }

            if (deploymentData == null)
            {
                throw new ArgumentNullException("deploymentData");
            }

            // Looks up the name of the tool whose Id equals sessionId; it is used only in log text
            // and is an empty string when no tool matches.
            string toolName = GetToolName(sessionId, deploymentData);

            string methodName = "CheckOutLicense";

            Common.AddLogEntry(methodName, String.Format("{0}. Product: {1}. appVersion: {2}.", toolName, deploymentData.Name, appVersion), SeverityLevel.Verbose);

            CloudSharedLicenseResult result = new CloudSharedLicenseResult();

            if (deploymentData != null)
            {
                // The product's supported licensing types are a flag set, and CloudShared must be
                // among them; otherwise the result carries only the error text and no license
                // state is changed.
                if (!deploymentData.SupportedLicensingTypes.HasFlag(Products.Enumerations.LicensingType.CloudShared))
                {
                    string errorMessage = String.Format("Product {0} does not support CloudShared licenses.", deploymentData.Name);
                    Common.AddLogEntry(methodName, "Error: " + errorMessage, SeverityLevel.Error);
                    result.ErrorInformation = errorMessage;
                    return result;
                }
            }

            // A borrowed license takes precedence: when one exists, no server call, in-use entry
            // or heartbeat is set up for this checkout.
            CloudSharedBorrowedLicense license = _BorrowedLicenses.Find(deploymentData.Id);

            TELBEZO.CloudSharedLicensing.Client.CloudSharedLicensingClient client = null;

            // The borrowed path fills the result from the borrowed license alone; the expiration
            // date reported is whatever GetExpirationDate returns.
            if (license != null)
            {
                result.LicenseType = LicenseType.CloudShared;
                result.IsBorrowed = true;
                result.BorrowedExpirationDate = license.GetExpirationDate();
                Common.AddLogEntry(methodName, "Using BorrowedLicense expiring on " + license.GetExpirationDate().ToString(), SeverityLevel.Verbose);
            }
            else
            {
                Common.AddLogEntry(methodName, "No BorrowedLicense found.", SeverityLevel.Verbose);

                //see if already in use by another tool in this session.
                CloudProductInUse license2 = _CloudProductsInUse.Get(deploymentData.Id);

                // Another tool session in this process already holds the product's floating
                // license, so this session joins it without contacting the server. The existing
                // heartbeat keeps that single license alive for every session in the list.
                if (license2 != null)
                {
                    Common.AddLogEntry(methodName, String.Format("Found {0} license in use by this session.", deploymentData.Name), SeverityLevel.Warning);

                    // Adding only when absent keeps each session id in the list once, so a single
                    // ReleaseLicense by that session removes it even if it checked out twice.
                    if (license2.ClientIdList.Contains(sessionId))
                    {
                        Common.AddLogEntry(methodName, String.Format("{0} already found in ClientId list.", toolName), SeverityLevel.Warning);
                    }
                    else
                    {
                        license2.ClientIdList.Add(sessionId);
                        Common.AddLogEntry(methodName, String.Format("Added {0} to ClientId list.", toolName), SeverityLevel.Verbose);
                    }

                    result.LicenseType = LicenseType.CloudShared;
                    result.IsBorrowed = false;

                    // Defaults for the shared path are CloudShared and not borrowed; they are
                    // replaced only when a cached status file for the product records a
                    // CloudShared or Trial license.
                    bool fileExists = false;
                    CachedLicenseStatus status = null;
                    try
                    {
                        // Any failure while reading the cached status is swallowed, leaving
                        // fileExists false and the defaults in place.
                        if (CachedLicenseStatus.CacheFileExists(deploymentData.Name))
                        {
                            status = CachedLicenseStatus.LoadFromCache(deploymentData.Name);
                            if (status != null)
                            {
                                if ((status.LicenseType == LicenseType.CloudShared) || (status.LicenseType == LicenseType.Trial))
                                {
                                    fileExists = true;
                                }
                            }
                        }
                    }
                    catch { ; }

                    // status is known to be non-null here because fileExists is set only after the
                    // null check above; the copied fields describe the original checkout that
                    // saved the file.
                    if (fileExists)
                    {
                        try
                        {
                            Common.AddLogEntry(methodName, "Found cached license info for " + deploymentData.Name + ".", SeverityLevel.Verbose);
                            result.LicenseType = status.LicenseType;
                            result.IsTrialLicense = status.IsTrial;
                            result.IsBorrowed = status.IsBorrowed;
                            // Copies the nullable dates across as they are, so a date absent from
                            // the cache also ends up absent from the result.
                            if (status.BorrowedExpirationDate.HasValue)
                            {
                                result.BorrowedExpirationDate = status.BorrowedExpirationDate;
                            }
                            else
                            {
                                result.BorrowedExpirationDate = null;
                            }
                            if (status.SubscriptionExpirationDateTimeUTC.HasValue)
                            {
                                result.SubscriptionExpirationDateUTC = status.SubscriptionExpirationDateTimeUTC;
                            }
                            else
                            {
                                result.SubscriptionExpirationDateUTC = null;
                            }
                        }
                        catch { ; }
                    }


                }
                else
                {
                    // No borrowed license and no in-use entry exist, so a floating license must be
                    // requested from the server.
                    Common.AddLogEntry(methodName, String.Format("No existing {0} license found.  Requesting one from the server.", deploymentData.Name), SeverityLevel.Verbose);

                    Common.AddLogEntry(methodName, "Getting license client", SeverityLevel.Verbose);
                    // Obtaining a client can need a sign-in; if that fails, the result carries the
                    // error and nothing has been recorded locally.
                    try
                    {
                        client = GetLicensingClient(envInfo);
                    }
                    catch (Exception ex)
                    {
                        result.ErrorInformation = "Failed to get license client: " + ex.Message;
                        Common.AddLogEntry(methodName, result.ErrorInformation, SeverityLevel.Error);
                        return result;
                    }

                    Common.AddLogEntry(methodName, "Requesting a license from server for " + deploymentData.Name, SeverityLevel.Verbose);

                    // Reuses the product's session GUID if one exists, otherwise creates and
                    // stores it. The same GUID is later used by the heartbeat handler and by
                    // CheckinLicense, so the server sees one session per product.
                    Guid LicensingSessionGuid = GetLicensingSessionId(deploymentData);

                    Common.AddLogEntry(methodName, "Passing LicensingSessionGuid: " + LicensingSessionGuid.ToString(), SeverityLevel.Verbose);

                    try
                    {
                        TELBEZO.CloudSharedLicensing.Shared.Requests.CheckoutLicenseRequest request = new CheckoutLicenseRequest();
                        request.SessionId = LicensingSessionGuid;
                        request.ProductId = deploymentData.Id;
                        // A floating checkout sends no borrowed-day count; the response tells the
                        // client how often it must send a heartbeat.
                        request.LicenseType = CheckoutLicenseType.Floating;
                        request.MachineName = System.Environment.MachineName;
                        request.AppVersion = appVersion;

                        Common.Leave();
                        Common.AddLogEntry(methodName, "Submitting license request to server" + Environment.NewLine
                            + String.Format("SessionId: {0}", LicensingSessionGuid.ToString()) + Environment.NewLine
                            + string.Format("ProductGuid: {0} ({1})", deploymentData.Id.ToString(), deploymentData.Name) + Environment.NewLine
                            + "LicenseType: CheckOut" + Environment.NewLine
                            + string.Format("Machine Name: {0}", System.Environment.MachineName) + Environment.NewLine
                            + string.Format("AppVersion: {0}", appVersion) + Environment.NewLine
                            , SeverityLevel.Verbose);
                        Common.Leave();

                        // Any exception from the request or from the processing below, up to the
                        // cache save, is caught by the handler after this block and turned into
                        // ErrorInformation.
                        CheckoutLicenseResponse response = client.CheckoutLicense(request);

                        // A null response is reported as an error before any result field, timer
                        // or in-use entry is touched.
                        if (response == null)
                        {
                            result.ErrorInformation = "Received empty response from server after license request.";

                            Common.AddLogEntry(methodName, "Error: " + result.ErrorInformation, SeverityLevel.Error);

                            return result;
                        }

                        Common.AddLogEntry(methodName, String.Format("Received license ({0}) with heartbeatInSec: {1}", response.CheckoutId.ToString(), response.HeartbeatInSec.ToString()), SeverityLevel.Verbose);

                        // Starts from CloudShared; the switch below changes it only for a Trial
                        // response, so Purchased and any other license kind stay CloudShared.
                        result.LicenseType = LicenseType.CloudShared;
                        result.IsBorrowed = false;

                        result.SubscriptionExpirationDateUTC = response.SubscriptionEndDate;
                        switch (response.LicenseType)
                        {
                            case TELBEZO.CloudSharedLicensing.Shared.Enums.LicenseType.Purchased:

                                break;
                            case TELBEZO.CloudSharedLicensing.Shared.Enums.LicenseType.Trial:
                                result.LicenseType = LicenseType.Trial;
                                result.IsTrialLicense = true;
                                break;
                        }

                        // A trial whose subscription end date is already past is rejected using a
                        // UTC comparison: an end date one hour ago UTC returns an error with no
                        // timer, cache file or in-use entry. A trial that has not expired, or has
                        // no end date, continues to the heartbeat setup below like a purchased
                        // license.
                        if (result.IsTrialLicense)
                        {
                            if (result.SubscriptionExpirationDateUTC.HasValue)
                            {
                                if (result.SubscriptionExpirationDateUTC < System.DateTime.Now.ToUniversalTime())
                                {
                                    result.ErrorInformation = "Evaluation license has expired.";

                                    Common.AddLogEntry(methodName, "Error: " + result.ErrorInformation, SeverityLevel.Error);
                                    return result;
                                }
                            }
                            Common.AddLogEntry(methodName, "The license is an evaluation license, so no need to set up a heartbeat.", SeverityLevel.Verbose);
                        }

                        // A heartbeat period of zero or less cannot drive the timer and is
                        // reported as an error.
                        if (response.HeartbeatInSec < 1)
                        {
                            result.ErrorInformation = String.Format("Invalid heartbeat time ({0}) received from server.  Heartbeat must be greater than 0.", response.HeartbeatInSec.ToString());

                            Common.AddLogEntry(methodName, "Error: " + result.ErrorInformation, SeverityLevel.Error);
                            return result;
                        }

                        // The timer fires five seconds before the server's heartbeat period,
                        // unless that would leave zero or less. For example, 60 seconds gives 55
                        // and an interval of 55000 ms; 5 seconds gives 0, so the full 5 seconds
                        // (5000 ms) is used; 3 seconds gives -2, so 3 seconds (3000 ms) is used.
                        int heartbeatSec = response.HeartbeatInSec - 5;

                        if (heartbeatSec <= 0)
                        {
                            heartbeatSec = response.HeartbeatInSec;
                        }
                        int heartbeatInMSec = (heartbeatSec * 1000);

                        // One timer serves every in-use product, so an already running timer is
                        // only ever made faster, never slower. Running at 55000 ms, a new product
                        // with a 30-second heartbeat (25000 ms) shortens it; one with a 120-second
                        // heartbeat (115000 ms) leaves it unchanged.
                        if (_ConnectionLostTimer.Enabled)
                        {
                            if (heartbeatInMSec < _ConnectionLostTimer.Interval)
                            {
                                Common.AddLogEntry(methodName, "Reducing existing timer frequency.", SeverityLevel.Warning);
                                _ConnectionLostTimer.Stop();
                                // Runs one heartbeat pass at once, on this thread, before the
                                // interval changes, so products already in use are not left
                                // waiting for the longer period. The handler ignores its
                                // arguments. It uses the previously stored environment info
                                // because _EnvironmentInfo is replaced only on the next line, and
                                // the product being checked out is not yet in the in-use list.
                                _ConnectionLostTimer_Elapsed(null, null);
                                Common.AddLogEntry(methodName, "Test completed.", SeverityLevel.Verbose);
                                // Stores this call's environment info for later timer ticks,
                                // replacing the value from any earlier checkout.
                                _EnvironmentInfo = envInfo;
                                _ConnectionLostTimer.Interval = heartbeatInMSec;
                                _ConnectionLostTimer.Start();
                            }
                        }
                        else
                        {
                            // First start of the timer for this manager, or a restart after it was
                            // stopped because no products remained in use.
                            Common.AddLogEntry(methodName, String.Format("Configuring license heartbeat override to occur every {0} seconds.", heartbeatSec.ToString()), SeverityLevel.Verbose);
                            _EnvironmentInfo = envInfo;
                            _ConnectionLostTimer.Interval = heartbeatInMSec;
                            _ConnectionLostTimer.Start();
                        }

                        // Records the license details in a per-product cache file, which later
                        // shared-path checkouts read to report trial, borrowed and subscription
                        // data without a server call.
                        CachedLicenseStatus status = new CachedLicenseStatus(deploymentData.Name);
                        status.LicenseType = result.LicenseType;
                        status.IsTrial = result.IsTrialLicense;
                        status.IsBorrowed = result.IsBorrowed;
                        if ( result.BorrowedExpirationDate.HasValue )
                        {
                            status.BorrowedExpirationDate = result.BorrowedExpirationDate;
                        }
                        if (result.SubscriptionExpirationDateUTC.HasValue )
                        {
                            status.SubscriptionExpirationDateTimeUTC = result.SubscriptionExpirationDateUTC;
                        }

                        // A failure to write the cache file is ignored, so the checkout still
                        // succeeds; later shared checkouts then fall back to the default result.
                        try
                        {
                            status.SaveToCache();
                        }
                        catch { ; }

                    }
                    catch (Exception ex)
                    {
                        // Server or processing failures end the checkout with an error result. If
                        // the timer was already started or adjusted above, it stays as it is, and
                        // no in-use entry is added for this product.
                        result.ErrorInformation = "Failed to check out license: " + ex.Message;

                        Common.AddLogEntry(methodName, result.ErrorInformation, SeverityLevel.Error);

                        return result;
                    }

                    Common.AddLogEntry(methodName, String.Format("Add new {0} license in use by this session for {1}.", deploymentData.Name, toolName), SeverityLevel.Verbose);

                    // Reached only when the in-use lookup earlier found nothing, so a new entry is
                    // created with the product Id, name and licensing session GUID and added to
                    // the in-use list that the heartbeat handler walks.
                    if (license2 == null)
                    {
                        license2 = new CloudProductInUse(deploymentData.Id, deploymentData.Name, LicensingSessionGuid);

                        _CloudProductsInUse.Add(license2);
                    }

                    // Registers the requesting session as a client, so ReleaseLicense can later
                    // count it down and check the license in when the list empties.
                    if (!license2.ClientIdList.Contains(sessionId))
                    {
                        license2.ClientIdList.Add(sessionId);
                    }

                    Common.AddLogEntry(methodName, "Found new license is able to be checked out from the server.", SeverityLevel.Verbose);
                }
            }

            // The result is logged on every path that reaches the end of the method; the early
            // returns above skip this log.
            Common.Leave();
            Common.AddLogEntry(methodName, "License result: " + Environment.NewLine + result.ToString(), SeverityLevel.Verbose);
            Common.Leave();

            Common.AddLogEntry(methodName, String.Format("{0}. Product: {1}.", toolName, deploymentData.Name), SeverityLevel.Verbose);

            return result;
        }

        /// <summary>
        /// Borrows a license for offline use for the given number of days and throws on any
        /// failure, wrapping the message with an "Error: " prefix. A product may have only one
        /// borrowed license at a time, and any floating license it holds is checked in first. The
        /// borrow uses its own new session GUID, kept with the borrowed license rather than in the
        /// session map.
        /// </summary>
        internal void FetchNewLicense(string appVersion, ProductDeploymentData deploymentData, int days, EnvironmentInfo envInfo)
        {
            if (String.IsNullOrWhiteSpace(appVersion))
            {
                throw new ArgumentNullException("appVersion");
            }

            if (deploymentData == null)
            {
                throw new ArgumentNullException("deploymentData");
            }

            // A borrow must cover at least one whole day; zero or negative values are rejected
            // before any state changes.
            if (days < 1)
            {
                throw new ArgumentOutOfRangeException("days", "FetchNewLicense can only borrow at least one day");
            }

            string toolName = "FetchNewLicense:";

            try
            {
                Common.AddLogEntry(toolName, string.Format("Product: {0}. appVersion: {1}.", deploymentData.Name, appVersion), SeverityLevel.Verbose);

                Common.AddLogEntry(toolName, String.Format("Confirming there are no existing borrowed licenses for product {0}", deploymentData.Name), SeverityLevel.Verbose);

                CloudSharedBorrowedLicense borrowedLicense = _BorrowedLicenses.Find(deploymentData.Id);

                // An existing borrowed license for the product stops the request before any server
                // call or local change.
                if (borrowedLicense != null)
                {
                    throw new Exception(String.Format(@"You already have an existing borrowed license for {0} which is borrowed until {1}, and resides on this computer.  Because no license server is available, you cannot check out another license right now.", deploymentData.Name, borrowedLicense.GetExpirationDate().ToString()));
                }

                Common.AddLogEntry(toolName, String.Format("Looking for an existing license for the product {0}", deploymentData.Name), SeverityLevel.Warning);

                CloudProductInUse license = _CloudProductsInUse.Get(deploymentData.Id);

                Common.AddLogEntry(toolName, String.Format("Looking for an existing license for the product {0}", deploymentData.Name), SeverityLevel.Verbose);

                // A floating license held for this product is returned to the server first;
                // CheckinLicense also removes the in-use entry and stops the timer when no
                // products remain.
                if (license != null)
                {
                    CheckinLicense(deploymentData, envInfo);
                }

                // GetLicensingSessionId creates an entry if none exists and the next line removes
                // it, so the product ends with no session entry and a later floating checkout
                // generates a fresh GUID.
                GetLicensingSessionId(deploymentData);
                _Sessions.Remove(deploymentData.Id);

                TELBEZO.CloudSharedLicensing.Client.CloudSharedLicensingClient client = null;

                Common.AddLogEntry(toolName, "Getting license client", SeverityLevel.Verbose);

                try
                {
                    client = GetLicensingClient(envInfo);
                }
                catch (Exception ex) 
                {
                    string message = "Failed to configure client: " + ex.Message;
                    Common.AddLogEntry(toolName, message, SeverityLevel.Error);
                    throw new Exception(message, ex);
                }



                // A fresh GUID identifies the borrowed checkout on the server;
                // ReleaseBorrowedLicense later passes the one stored with the borrowed license to
                // CheckinLicense.
                Guid newLicenseSessionId = System.Guid.NewGuid();

                TELBEZO.CloudSharedLicensing.Shared.Requests.CheckoutLicenseRequest checkoutRequest = new TELBEZO.CloudSharedLicensing.Shared.Requests.CheckoutLicenseRequest();
                checkoutRequest.SessionId = newLicenseSessionId;
                checkoutRequest.ProductId = deploymentData.Id;
                checkoutRequest.LicenseType = CheckoutLicenseType.Borrowed;
                checkoutRequest.BorrowedDays = days;
                checkoutRequest.MachineName = System.Environment.MachineName;
                checkoutRequest.AppVersion = appVersion;

                // The expiry is computed locally from the current local time plus the requested
                // days, then converted to UTC; for days = 7 it is exactly seven days from now. It
                // is not taken from the server response.
                DateTime tempTime = System.DateTime.Now;
                tempTime = tempTime.AddDays(days);
                DateTime borrowExpireTimeUTC = tempTime.ToUniversalTime();

                Common.Leave();
                Common.AddLogEntry(toolName, "Submitting license request to server" + Environment.NewLine
                    + String.Format("SessionId: {0}", newLicenseSessionId.ToString()) + Environment.NewLine
                    + string.Format("ProductGuid: {0} ({1})", deploymentData.Id.ToString(), deploymentData.Name) + Environment.NewLine
                    + "LicenseType: Borrow" + Environment.NewLine
                    + string.Format("BorrowedDays: {0}", days.ToString()) + Environment.NewLine
                    + string.Format("Machine Name: {0}", System.Environment.MachineName) + Environment.NewLine
                    + string.Format("AppVersion: {0}", appVersion) + Environment.NewLine
                    , SeverityLevel.Verbose);
                Common.Leave();


                TELBEZO.CloudSharedLicensing.Shared.Responses.CheckoutLicenseResponse response = client.CheckoutLicense(checkoutRequest);

                if (response == null)
                {
                    throw new Exception("Received empty response from server after licesne request.");
                }

                // Logging the checkout id is wrapped so that a problem building that log entry
                // cannot fail a borrow the server has already granted.
                try
                {
                    Common.AddLogEntry(toolName, string.Format("Received expiring heartbeat id: {0}", response.CheckoutId.ToString()), SeverityLevel.Verbose);
                }
                catch { ; }

                Common.AddLogEntry(toolName, string.Format("Checked out license for {0} via 'borrow'.", deploymentData.Name), SeverityLevel.Verbose);

                CloudSharedBorrowedLicense license2 = new CloudSharedBorrowedLicense(newLicenseSessionId, deploymentData.Id, borrowExpireTimeUTC);
                // The borrowed license is recorded only after the server accepted the request, so
                // any earlier failure leaves the local cache as it was.
                _BorrowedLicenses.LoadFromCache(true);
                _BorrowedLicenses.Add(license2);
                _BorrowedLicenses.SaveToCache();
            }
            catch (Exception ex)
            {
                // Every failure, including argument-free server errors and the existing-borrow
                // case, leaves this method as a new exception wrapping the original one.
                string message = "Error: " + ex.Message;
                Common.AddLogEntry(toolName, message, SeverityLevel.Error);
                throw new Exception(message, ex);
            }
            finally
            {
                Common.AddLogEntry(toolName, string.Format("Product: {0}. appVersion: {1}.", deploymentData.Name, appVersion), SeverityLevel.Verbose);
            }
        }

        /// <summary>
        /// Drops one tool session from the product's floating license and checks the license in
        /// with the server once no sessions remain. Free products and borrowed licenses are left
        /// alone. A session or product that is not found only produces a warning; other failures
        /// are rethrown with the product name in the message.
        /// </summary>
        internal void ReleaseLicense(Guid sessionId, ProductDeploymentData deploymentData, EnvironmentInfo envInfo )
        {
            if (sessionId == Guid.Empty)
            {
                throw new ArgumentNullException("sessionId");
            }

            if (deploymentData == null)
            {
                throw new ArgumentNullException("deploymentData");
            }

            string toolName = string.Empty;

            string methodName = "ReleaseLicense:";

            try
            {
                toolName = GetToolName(sessionId, deploymentData);

                Common.AddLogEntry(methodName, String.Format("{0} session. Product: {1}.", toolName, deploymentData.Name), SeverityLevel.Verbose);

                // When the deployment data reports the product as free for this session, no
                // license bookkeeping is done.
                if (deploymentData.IsFree(sessionId))
                {
                    Common.AddLogEntry(methodName, String.Format("{0} is free.", toolName), SeverityLevel.Verbose);
                }
                else
                {
                    //see if this is a borrowed license.
                    CloudSharedBorrowedLicense borrowedLicense = _BorrowedLicenses.Find(deploymentData.Id);

                    // A borrowed license stays on this computer after a tool closes; only
                    // ReleaseBorrowedLicense returns it.
                    if (borrowedLicense != null)
                    {
                        Common.AddLogEntry(methodName, "Not releasing license, because it is a BORROWED license.", SeverityLevel.Verbose);
                        return;
                    }

                    //find client in License list
                    CloudProductInUse license = _CloudProductsInUse.Get(deploymentData.Id);

                    // With no in-use entry there is nothing to release, and the method returns
                    // without an exception.
                    if (license == null)
                    {
                        Common.AddLogEntry(methodName, String.Format("Not releasing {0} license, because no license was found for this product (maybe this product is using a borrowed license).", deploymentData.Name), SeverityLevel.Warning);
                    }
                    else if (!license.ClientIdList.Contains(sessionId))
                    {
                        Common.AddLogEntry(methodName, String.Format("Not releasing license, because {0} was not found to have an existing license for this product", toolName), SeverityLevel.Warning);
                    }
                    else
                    {
                        //remove client from License list
                        Common.AddLogEntry(methodName, String.Format("Releasing {0} license for {1}.", deploymentData.Name, toolName), SeverityLevel.Verbose);
                        // Only this session's id is removed; other sessions sharing the product
                        // keep the license.
                        license.ClientIdList.Remove(sessionId);
                        Common.AddLogEntry(methodName, String.Format("Finished releasing license for {0}.", toolName), SeverityLevel.Verbose);

                        //if no more clients, release the license from the licensing server
                        if (license.ClientIdList.Count == 0)
                        {
                            Common.AddLogEntry(methodName, String.Format("{0} releasing the {1} license because the last ClientId was removed.", toolName, deploymentData.Name), SeverityLevel.Verbose);

                            CheckinLicense(deploymentData, envInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = String.Format("Failed to release {0} license: {1}", deploymentData.Name, ex.Message);
                Common.AddLogEntry(methodName, message, SeverityLevel.Error);
                throw new Exception(message, ex);
            }
            finally
            {
                Common.AddLogEntry(methodName, String.Format("{0}. Product: {1}.", toolName, deploymentData.Name), SeverityLevel.Verbose);
            }

        }

        /// <summary>
        /// Reloads the borrowed-license list from the local cache on every call before searching,
        /// and returns null when the product has no borrowed license.
        /// </summary>
        internal CloudSharedBorrowedLicense GetBorrowedLicenseInfo( ProductDeploymentData deploymentData )
        {
            string toolName = "GetBorrowedLicenseInfo:";

            Common.AddLogEntry(toolName, String.Format("Product: {0}.", deploymentData.Name), SeverityLevel.Verbose);

            if (deploymentData == null)
            {
                Common.AddLogEntry(toolName, "Error: Null productGuid specified.", SeverityLevel.Error);

                throw new ArgumentNullException("deploymentData");
            }

            //see if this is a borrowed license.
            _BorrowedLicenses.LoadFromCache(true);
            CloudSharedBorrowedLicense borrowedLicense = _BorrowedLicenses.Find(deploymentData.Id);
            if ( borrowedLicense == null )
            {
                Common.AddLogEntry(toolName, String.Format("BorrowedLicense not found for {0}.", deploymentData.Name), SeverityLevel.Verbose);
            }
            else
            {
                // The expiration is logged in local time, while ReleaseBorrowedLicense compares
                // the same value against the current UTC time.
                Common.AddLogEntry(toolName, String.Format("Found BorrowedLicense for {0} with expiration date of {1}.", deploymentData.Name, ( borrowedLicense.GetExpirationDate().ToLocalTime().ToString() )), SeverityLevel.Verbose);
            }

            Common.AddLogEntry(toolName, "Leaving", SeverityLevel.Verbose);

            return borrowedLicense;
        }

        /// <summary>
        /// Returns a borrowed license early, both to the server and from the local cache. When none
        /// exists only a warning is logged. An already expired borrowed license is also only
        /// logged: no server call is made and the cache entry is not removed here.
        /// </summary>
        internal void ReleaseBorrowedLicense(ProductDeploymentData deploymentData, EnvironmentInfo envInfo)
        {
            string toolName = "ReleaseBorrowedLicense:";

            Common.AddLogEntry(toolName, String.Format("Product: {0}.", deploymentData.Name), SeverityLevel.Verbose);

            if (deploymentData == null)
            {
                Common.AddLogEntry(toolName, "Error: Null productGuid specified.", SeverityLevel.Error);

                throw new ArgumentNullException("deploymentData");
            }

            try
            {
                CloudSharedBorrowedLicense borrowedLicense = GetBorrowedLicenseInfo(deploymentData);

                if (borrowedLicense == null)
                {
                    Common.AddLogEntry(toolName, string.Format("No borrowed license found for the product {0}.", deploymentData.Name), SeverityLevel.Warning);
                }
                else
                {
                    // The comparison is made in UTC; a license that expired one minute ago takes
                    // the logging branch.
                    if ( borrowedLicense.GetExpirationDate() < DateTime.Now.ToUniversalTime() )
                    {
                        Common.AddLogEntry(toolName, string.Format("This product's borrowed license has expired {0}", deploymentData.Name), SeverityLevel.Verbose);
                    }
                    else
                    {
                        // The server check-in uses the borrowed license's own session GUID and
                        // comes before the local removal, so if the server call throws, the cache
                        // entry remains and the return can be tried again.
                        CheckinLicense(deploymentData, envInfo, borrowedLicense.GetSessionId());
                        // Reloads before removing and saving, and removes the entry only if it is
                        // still found after the reload.
                        _BorrowedLicenses.LoadFromCache(true);
                        borrowedLicense = _BorrowedLicenses.Find(deploymentData.Id);
                        if (borrowedLicense != null)
                        {
                            _BorrowedLicenses.Remove(borrowedLicense);
                            _BorrowedLicenses.SaveToCache();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format("{0} Failed to release borrowed license: {1}", deploymentData.Name, ex.Message);
                Common.AddLogEntry(toolName, message, SeverityLevel.Error);
                throw new Exception(message, ex);
            }
            finally
            {
                Common.AddLogEntry(toolName, String.Format("Product: {0}.", deploymentData.Name), SeverityLevel.Verbose);
            }
        }

        /// <summary>
        /// Returns the server's maximum borrow period for a product, cached per product in
        /// _MaxBorrowDays for the lifetime of this manager. The first request for a product needs a
        /// client and a server call, and either failure is thrown as an exception rather than
        /// returning a default.
        /// </summary>
        internal int GetCurrentMaxBorrowDays(ProductDeploymentData deploymentData, EnvironmentInfo envInfo)
        {
            string toolName = "GetCurrentMaxBorrowDays:";
            int maxBorrowDays = 14;


            Common.AddLogEntry(toolName, toolName, SeverityLevel.Verbose);

            // A cached value, including one obtained from an earlier call, is returned without
            // contacting the server.
            if (_MaxBorrowDays.ContainsKey(deploymentData.Id))
            {
                maxBorrowDays = _MaxBorrowDays[deploymentData.Id];

                Common.AddLogEntry(toolName, "Returning cached max borrow days value: " + maxBorrowDays.ToString(), SeverityLevel.Verbose);
                return maxBorrowDays;
            }
            else
            {
                TELBEZO.CloudSharedLicensing.Client.CloudSharedLicensingClient client = null;

                Common.AddLogEntry(toolName, "Getting license client", SeverityLevel.Verbose);
                try
                {
                    client = GetLicensingClient(envInfo);
                }
                catch (Exception ex)
                {
                    string message = "Error: " + ex.Message;
                    Common.AddLogEntry(toolName, message, SeverityLevel.Error);
                    throw new Exception(message, ex);
                }

                try
                {
                    Common.AddLogEntry(toolName, "Getting max borrow days from server.", SeverityLevel.Verbose);
                    maxBorrowDays = client.GetMaxBorrowDays(deploymentData.Id);
                }
                catch (Exception ex)
                {
                    throw new Exception("Unable to get max borrow days.  The server is unavailable." + ex.Message, ex);
                }

                // Caches the server value under the product Id, so later calls for the same
                // product take the branch above.
                _MaxBorrowDays.Add(deploymentData.Id, maxBorrowDays);

                Common.AddLogEntry(toolName, "Returning max borrow days: " + maxBorrowDays.ToString(), SeverityLevel.Verbose);

                return maxBorrowDays;
            }
        }

        /// <summary>
        /// Decides whether a session may keep using the product. Free products and borrowed
        /// licenses count as valid, and a product with no in-use entry counts as invalid. Otherwise
        /// the answer comes from the last heartbeat when IsBorrowingAccessible is true, or from a
        /// direct server query when it is false. An invalid server answer removes the product's
        /// in-use entry, stops the timer if nothing remains and starts a server check-in.
        /// </summary>
        internal CloudSharedStillValidResult IsLicenseStillValidEx(Guid sessionId, ProductDeploymentData deploymentData, EnvironmentInfo envInfo)
        {
            string methodName = "IsLicenseStillValidEx:";
            string licenseSessionIdString = "";
            string toolName = "";
            // Becomes true only once execution gets past the free and borrowed cases; the catch
            // block below checks it before attempting a check-in.
            bool needToCheck = false;
            CloudProductInUse license = null;
            TELBEZO.CloudSharedLicensing.Client.CloudSharedLicensingClient client = null;
            // Stays empty unless the server-query branch obtained a session GUID; the catch block
            // skips the check-in while it is empty.
            Guid LicensingSessionGuid = System.Guid.Empty;

            CloudSharedStillValidResult stillValidResult = new CloudSharedStillValidResult();

            try
            {
                Common.AddLogEntry(methodName, "Entering", SeverityLevel.Verbose);

                toolName = GetToolName(sessionId, deploymentData);
                Common.AddLogEntry(methodName, string.Format("{0} checking license for {1}.", toolName, deploymentData.Name), SeverityLevel.Verbose);

                if (deploymentData.IsFree(sessionId))
                {
                    stillValidResult.LicenseIsValid = true;

                    Common.AddLogEntry(methodName, string.Format("{0} is free.", toolName), SeverityLevel.Verbose);
                }
                else
                {
                    //see if this is a borrowed license.
                    CloudSharedBorrowedLicense borrowedLicense = _BorrowedLicenses.Find(deploymentData.Id);
                    if (borrowedLicense != null)
                    {
                        Common.AddLogEntry(methodName, String.Format("Not checking {0} license, because it is a borrowed license.", deploymentData.Name), SeverityLevel.Verbose);
                        stillValidResult.LicenseIsValid = true;
                        stillValidResult.ErrorInformation = string.Empty;
                    }
                    else
                    {
                        needToCheck = true;

                        //find client in License list
                        license = _CloudProductsInUse.Get(deploymentData.Id);

                        string message;

                        if (license == null)
                        {
                            stillValidResult.LicenseIsValid = false;
                            message = string.Format("Not checking license, because this session does not have an existing license for product '{0}'.", deploymentData.Name);
                            stillValidResult.ErrorInformation = message;

                            Common.AddLogEntry(methodName, "Warning: " + message, SeverityLevel.Warning);
                        }
                        else if (IsBorrowingAccessible)
                        {
                            Common.AddLogEntry(methodName, "Using the license status from the last heartbeat.", SeverityLevel.Verbose);

                            stillValidResult.LicenseIsValid = license.GetIsStillValid();
                            stillValidResult.ErrorInformation = license.GetInvalidReason();

                            if (stillValidResult.LicenseIsValid)
                            {
                                Common.AddLogEntry(methodName, "License is still valid.", SeverityLevel.Verbose);
                            }
                            else
                            {
                                Common.AddLogEntry(methodName, "License is no longer valid: " + stillValidResult.ErrorInformation, SeverityLevel.Warning);
                            }
                        }
                        else
                        {
                            Common.AddLogEntry(methodName, "Time to ping the server.", SeverityLevel.Verbose);

                            Common.AddLogEntry(methodName, "Getting license client", SeverityLevel.Verbose);

                            // With IsBorrowingAccessible false, validity is decided by asking the
                            // server directly on each call instead of trusting the heartbeat flag.
                            bool isInformationCurrent = false;
                            try
                            {
                                // If no client can be built the result is invalid, but the in-use
                                // entry is kept and no check-in is attempted.
                                client = GetLicensingClient(envInfo);
                            }
                            catch (Exception ex)
                            {
                                message = "Failed to get license client: " + ex.Message;
                                Common.AddLogEntry(methodName, message, SeverityLevel.Error);
                                stillValidResult.LicenseIsValid = false;
                                stillValidResult.ErrorInformation = message;
                                Common.AddLogEntry(methodName, "Unable to confirm the license with the server.", SeverityLevel.Warning);
                                return stillValidResult;
                            }

                            Common.AddLogEntry(methodName, "Getting licensing session id.", SeverityLevel.Verbose);

                            LicensingSessionGuid = GetLicensingSessionId(deploymentData);
                            licenseSessionIdString = LicensingSessionGuid.ToString();

                            Common.AddLogEntry(methodName, string.Format("Pinging server for a status update on license ({0}).", licenseSessionIdString), SeverityLevel.Verbose);

                            try
                            {
                                // The server's answer becomes the result directly; a thrown
                                // exception is treated like an invalid answer but keeps its own
                                // message.
                                isInformationCurrent = client.IsLicenseStillValid(LicensingSessionGuid);

                                stillValidResult.LicenseIsValid = isInformationCurrent;
                            }
                            catch (Exception ex)
                            {
                                stillValidResult.LicenseIsValid = false;

                                stillValidResult.ErrorInformation = string.Format("Unable to replenish this {0}'s license.  The server is unavailable.  {1}", deploymentData.Name, ex.Message);

                                Common.AddLogEntry(methodName, stillValidResult.ErrorInformation, SeverityLevel.Warning);
                            }

                            // A valid answer clears any error text; an invalid one falls through
                            // to drop the product's license locally and on the server.
                            if (stillValidResult.LicenseIsValid)
                            {
                                stillValidResult.ErrorInformation = string.Empty;

                                Common.AddLogEntry(methodName, "Logging successful server license confirmation.", SeverityLevel.Verbose);
                            }
                            else
                            {
                                message = string.Format("Removing {0} client from client list, because the server has notified us that our license for this product is no longer valid. ", deploymentData.Name);

                                // A server-unavailable message set in the catch above is kept;
                                // otherwise the removal message becomes the reason.
                                if (string.IsNullOrWhiteSpace(stillValidResult.ErrorInformation))
                                {
                                    stillValidResult.ErrorInformation = message;
                                }

                                Common.AddLogEntry(methodName, message, SeverityLevel.Error);

                                //remove client from License list
                                if (license != null)
                                {
                                    // Removes the whole product entry, not just this session, so
                                    // every tool session sharing the product loses the license at
                                    // once.
                                    _CloudProductsInUse.Remove(license);
                                    if ((_CloudProductsInUse.Count == 0) && _ConnectionLostTimer.Enabled)
                                    {
                                        _ConnectionLostTimer.Stop();

                                        message = "No more cloud products in use.  Stopping connection lost timer.";
                                        Common.AddLogEntry(methodName, message, SeverityLevel.Verbose);
                                    }

                                    //stop the license counter
                                    try
                                    {
                                        // Reuses the client and session GUID obtained above when
                                        // present. The asynchronous check-in's outcome is not
                                        // awaited or inspected, and any exception is swallowed, so
                                        // the local removal stands whatever the server does.
                                        if (client == null)
                                        {
                                            client = GetLicensingClient(envInfo);
                                        }

                                        if (LicensingSessionGuid == Guid.Empty)
                                        {
                                            LicensingSessionGuid = GetLicensingSessionId(deploymentData);
                                        }
                                        if (LicensingSessionGuid != Guid.Empty)
                                        {
                                            client.CheckinLicenseAsync(LicensingSessionGuid);
                                        }
                                    }
                                    catch
                                    {
                                        ;
                                    }
                                }

                                message = string.Format("Completed removing {0} client.", deploymentData.Name);
                                Common.AddLogEntry(methodName, message, SeverityLevel.Verbose);

                                if ((_CloudProductsInUse.Count == 0) && _ConnectionLostTimer.Enabled)
                                {
                                    _ConnectionLostTimer.Stop();

                                    message = string.Format("{0} No more cloud products in use. Stopping connection lost timer.", deploymentData.Name);
                                    Common.AddLogEntry(methodName, message, SeverityLevel.Verbose);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged with the session GUID when one was obtained, and
                // the product's in-use entry is then removed as in the invalid case.
                string message = string.Format("Error while checking {0}'s ({1}) license with server.  Details: {2}", deploymentData.Name, licenseSessionIdString, ex.Message);
                Common.AddLogEntry(methodName, message, SeverityLevel.Error);

                message = string.Format("Will assume that the {0} license will still be valid, so that this product can remain running.  But please check your internet connection.", deploymentData.Name);
                Common.AddLogEntry(methodName, message, SeverityLevel.Warning);

                try
                {
                    // A server check-in is attempted only when the result is marked invalid, the
                    // server-query path was reached, and a client and session GUID are available;
                    // its failure is ignored.
                    if (stillValidResult.LicenseIsValid == false && needToCheck && (client != null) && (LicensingSessionGuid != Guid.Empty))
                    {
                        client.CheckinLicense(LicensingSessionGuid);
                    }
                }
                catch
                {
                }

                if (license != null)
                {
                    _CloudProductsInUse.Remove(license);
                    if ((_CloudProductsInUse.Count == 0) && _ConnectionLostTimer.Enabled)
                    {
                        _ConnectionLostTimer.Stop();

                        message = "No more cloud products in use.  Stopping connection lost timer.";
                        Common.AddLogEntry(methodName, message, SeverityLevel.Verbose);
                    }
                }
            }
            finally
            {
                Common.AddLogEntry(methodName, "Leaving", SeverityLevel.Verbose);
            }

            return stillValidResult;
        }


        /// <summary>
        /// Builds a licensing client for each call. The authentication object is created once and
        /// reused. A signed-in user is tried first, and a failure while fetching that user is only
        /// logged so a sign-in can be attempted instead. A failed sign-in, a null or unsuccessful
        /// result, a missing user or a blank access token each throw. The client is then built with
        /// the environment's endpoint and the token.
        /// </summary>
        private TELBEZO.CloudSharedLicensing.Client.CloudSharedLicensingClient GetLicensingClient(EnvironmentInfo envInfo)
        {
            string methodName = "GetLicensingClient";

            Common.AddLogEntry(methodName, "Entering", SeverityLevel.Verbose);

            string accessToken;
            TELBEZO.CloudSharedLicensing.Client.CloudSharedLicensingClient client = null;
            string errorMessage = null;
            TELBEZO.Authentication.Shared.Models.AuthenticationResult authResult = null;
            TELBEZO.Authentication.Shared.Models.User user=null;

            try
            {
                // Only the first call's envInfo configures the authentication object; later calls
                // with different environment info reuse it unchanged.
                if (_AddInAuthentication == null)
                {
                    Common.AddLogEntry(methodName, "Getting AddInAuthentication.", SeverityLevel.Verbose);
                    _AddInAuthentication = new TELBEZO.Authentication.AddIns.AddInAuthentication("00000000-0000-0000-0000-000000000000", envInfo.GetEnvironmentInfo());
                }
                else
                {
                    Common.AddLogEntry(methodName, "AddInAuthentication was already created.", SeverityLevel.Verbose);
                }
            }
            catch ( Exception ex )
            {
                errorMessage = "Error while attempting to GetAddInAuthentication: " + ex.Message;
                Common.AddLogEntry(methodName, "Error: " + errorMessage, SeverityLevel.Error);
                throw new Exception(errorMessage, ex);
            }

            try
            {
                // errorMessage is used as a running progress message for the log, so its text only
                // describes an error in the catch blocks.
                errorMessage = "Getting signed-in user";
                Common.AddLogEntry(methodName, errorMessage, SeverityLevel.Verbose);

                user = _AddInAuthentication.GetSignedInUser();

                errorMessage = "Done getting signed-in user";
                Common.AddLogEntry(methodName, errorMessage, SeverityLevel.Verbose);

                if (user == null)
                {
                    errorMessage = "Signed-In user is nulll";
                }
                else
                {
                    errorMessage = string.Format("Signed-In user '{0}' Found", user.DisplayName);
                }
                Common.AddLogEntry(methodName, errorMessage, SeverityLevel.Verbose);

            }
            catch ( Exception ex )
            {
                errorMessage = "Error while attempting to get AddInAuthentication Signed-In user: " + ex.Message;
                Common.AddLogEntry(methodName, "Error: " + errorMessage, SeverityLevel.Error);
            }

            // No signed-in user, whether absent or unavailable because of an exception above,
            // leads to a sign-in attempt with the SilentOrInteractive method.
            if (user == null)
            {
                try
                {
                    errorMessage = "Attempting to configure AddInAuthentication sign-in";
                    Common.AddLogEntry(methodName, errorMessage, SeverityLevel.Verbose);

                    errorMessage = "Attempting to sign in";
                    Common.AddLogEntry(methodName, errorMessage, SeverityLevel.Verbose);

                    authResult = _AddInAuthentication.SignIn(TELBEZO.Authentication.Shared.AuthenticationMethod.SilentOrInteractive);

                    Common.AddLogEntry(methodName, "Back from sign-in request", SeverityLevel.Verbose);
                }
                catch ( Exception ex )
                {
                    errorMessage = "Error while attempting to get AddInAuthentication sign-in: " + ex.Message;
                    Common.AddLogEntry(methodName, "Error: " + errorMessage, SeverityLevel.Error);
                    throw new Exception(errorMessage, ex);
                }

                // Each of these checks throws instead of returning null, so callers either get a
                // usable client or an exception.
                if (authResult == null)
                {
                    errorMessage = "Authorization result is null.";
                    Common.AddLogEntry(methodName, "Error: " + errorMessage, SeverityLevel.Error);
                    throw new Exception(errorMessage);
                }

                if (authResult.Succeeded == false)
                {
                    errorMessage = "Authorization result was unsuccessful. Reason: " + authResult.Message;
                    Common.AddLogEntry(methodName, "Error: " + errorMessage, SeverityLevel.Error);
                    throw new Exception(errorMessage);
                }

                if (authResult.LoggedInUser == null)
                {
                    errorMessage = "Authorization result does not contain an authorized user.";
                    Common.AddLogEntry(methodName, "Error: " + errorMessage, SeverityLevel.Error);
                    throw new Exception(errorMessage);
                }

                errorMessage = string.Format("Authorized user returned from authorization result: {0}", authResult.LoggedInUser.DisplayName);
                Common.AddLogEntry(methodName, errorMessage, SeverityLevel.Verbose);

                // The token comes from the user returned by sign-in; the other branch takes it
                // from the already signed-in user.
                accessToken = authResult.LoggedInUser.AccessToken;
            }
            else
            {
                accessToken = user.AccessToken;
            }

            // A blank token from either path is rejected before a client is created with it.
            if (string.IsNullOrWhiteSpace(accessToken))
            {
                errorMessage = "We were unable to get the access token from the authorized user.";
                Common.AddLogEntry(methodName, "Error: " + errorMessage, SeverityLevel.Error);
                throw new Exception(errorMessage);
            }

            try
            {
                errorMessage = string.Format("Configuring client for endpoint: {0}", envInfo.GetClientEndPointURL().ToString());
                Common.AddLogEntry(methodName, errorMessage, SeverityLevel.Verbose);
                // A new client is built on every call from the environment's endpoint URL and the
                // current token; none is cached in this class.
                client = new TELBEZO.CloudSharedLicensing.Client.CloudSharedLicensingClient(envInfo.GetClientEndPointURL(), accessToken);
            }
            catch (Exception ex)
            {
                errorMessage = string.Format("Error while configuring cloud client with access token: {0}", ex.Message);
                Common.AddLogEntry(methodName, errorMessage, SeverityLevel.Error);
                throw new Exception(errorMessage, ex);
            }

            Common.AddLogEntry(methodName, "Leaving, assume all is OK at this point.", SeverityLevel.Verbose);

            return client;
        }

        /// <summary>
        /// Returns the product's licensing session GUID, creating and storing one on first use. For
        /// a product P, the first call creates a GUID G1 and stores it; every later call returns G1
        /// until the entry is removed, which happens in FetchNewLicense or when Dispose clears the
        /// map. CheckinLicense leaves the entry in place, so a later floating checkout reuses the
        /// same GUID.
        /// </summary>
        private Guid GetLicensingSessionId(ProductDeploymentData deploymentData)
        {
            if (deploymentData == null)
            {
                throw new ArgumentNullException("deploymentData");
            }

            Guid LicensingSessionGuid = System.Guid.Empty;

            if ( !_Sessions.ContainsKey(deploymentData.Id))
            {
                LicensingSessionGuid = System.Guid.NewGuid();
                CloudSharedSession item = new CloudSharedSession();
                item.LicenseGuid = LicensingSessionGuid;
                item.ProductName = deploymentData.Name;
                _Sessions.Add(deploymentData.Id, item);
            }
            else
            {
                LicensingSessionGuid = _Sessions[deploymentData.Id].LicenseGuid;
            }
            return LicensingSessionGuid ;
        }

        /// <summary>
        /// Finds the name of the tool whose Id matches, returning the first match, or an empty
        /// string when none matches. An empty id is rejected with an exception naming the parameter
        /// "sessionId".
        /// </summary>
        private string GetToolName(Guid toolId, ProductDeploymentData deploymentData)
        {
            if (toolId == Guid.Empty)
            {
                throw new ArgumentNullException("sessionId");
            }

            if (deploymentData == null)
            {
                throw new ArgumentNullException("deploymentData");
            }

            string toolName = string.Empty;
            //get the tool name from the id
            foreach (ToolData d in deploymentData.Tools)
            {
                if (d.Id == toolId)
                {
                    return d.Name;
                }
            }

            return toolName;
        }

        /// <summary>
        /// Sets IsBorrowingAccessible from signin.txt in the cloud-shared license folder. A line
        /// counts when it does not start with '#', is not blank, and starts with
        /// USECACHEDBORROWMODE in any case. Its value is the text after the first '=', upper-cased
        /// and trimmed; only YES or NO change the flag, and a later matching line overrides an
        /// earlier one. A missing file leaves the flag as it was, and read errors are only logged.
        /// </summary>
        private static void GetBorrowingMode()
        {
            string methodName = "CloudSharedLicensingManager GetBorrowingMode";

            try
            {
                string dataFile = Path.Combine(Common.GetCloudSharedLicenseFolder(), "signin.txt");
                if (File.Exists(dataFile))
                {
                    Common.AddLogEntry(methodName, "Found borrow mode data file.", SeverityLevel.Verbose);

                    foreach (string line in File.ReadAllLines(dataFile))
                    {
                        if (!line.StartsWith("#") && (!String.IsNullOrWhiteSpace(line)) && (line.ToUpperInvariant().StartsWith("USECACHEDBORROWMODE")))
                        {
                            // For "UseCachedBorrowMode = no" the value is " no", which becomes
                            // "NO" after upper-casing and trimming and turns the flag off. A line
                            // with no '=' gives IndexOf -1, so the whole line becomes the value;
                            // that never equals YES or NO and is ignored.
                            string mode = line.Substring(line.IndexOf('=') + 1);
                            if (!String.IsNullOrWhiteSpace(mode))
                            {
                                mode = mode.ToUpperInvariant();
                                if (mode.Trim() == "NO")
                                {
                                    CloudSharedLicensingManager.IsBorrowingAccessible = false;
                                    Common.AddLogEntry(methodName, "Borrow mode found to be 'off'.", SeverityLevel.Warning);
                                }
                                if (mode.Trim() == "YES")
                                {
                                    CloudSharedLicensingManager.IsBorrowingAccessible = true;
                                    Common.AddLogEntry(methodName, "Borrow mode found to be 'on'", SeverityLevel.Verbose);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.AddLogEntry(methodName, "Error: " + ex.Message, SeverityLevel.Error);
            }
        }

        /// <summary>
        /// Only checks in the given cloud license.  Does not release local product.
        /// </summary>
        internal void CheckinLicense(ProductDeploymentData deploymentData, EnvironmentInfo envInfo, Guid? licenseSessionId = null)
        {
            // Works in two modes. Without licenseSessionId it needs an in-use entry for the
            // product, removes it, and checks in with the product's stored session GUID. With
            // licenseSessionId, which ReleaseBorrowedLicense passes, the in-use list is not
            // searched and that GUID is sent instead. Every failure is rethrown with an "Error: "
            // prefix.
            if (deploymentData == null)
            {
                throw new ArgumentNullException("deploymentData");
            }

            string toolName = "CheckinLicense:";

            string errorMessage = string.Empty;

            try
            {
                Common.AddLogEntry(toolName, String.Format("Product: {0}.", deploymentData.Name), SeverityLevel.Verbose);

                CloudProductInUse licenseInUse = null;

                // An explicit session id skips the in-use lookup, so licenseInUse stays null and
                // the check below does not throw.
                if (licenseSessionId.HasValue)
                {
                    Common.AddLogEntry(toolName, "Skipping search for cloud product, because session Id was somehow provided by the borrow module.", SeverityLevel.Verbose);
                }
                else
                {
                    //find client in License list
                    licenseInUse = _CloudProductsInUse.Get(deploymentData.Id);
                }

                // Without an in-use entry and without an explicit id there is nothing to check in,
                // which is reported as an exception.
                if (( licenseInUse == null)&& (licenseSessionId.HasValue == false))
                {
                    errorMessage = string.Format(@"{0} is not checked out in order to check the license back in.", deploymentData.Name);
                    Common.AddLogEntry(toolName, errorMessage, SeverityLevel.Error);
                    throw new Exception(errorMessage);
                }
                else
                {
                    // The local entry is removed before the server call, so the product counts as
                    // no longer in use even if the server check-in below fails.
                    if ( licenseInUse != null )
                    {
                        _CloudProductsInUse.Remove(licenseInUse);

                        Common.AddLogEntry(toolName, string.Format("{0} Removed license from licenses in use.", deploymentData.Name), SeverityLevel.Verbose);
                    }

                    // The timer is stopped as soon as no floating licenses remain, including when
                    // only a borrowed license was checked in.
                    if (( _CloudProductsInUse.Count == 0 ) && _ConnectionLostTimer.Enabled)
                    {
                        _ConnectionLostTimer.Stop();

                        Common.AddLogEntry(toolName, string.Format("{0} No more cloud products in use. Stopping connection lost timer.", deploymentData.Name), SeverityLevel.Verbose);
                    }
                }

                Common.AddLogEntry(toolName, "Getting license client", SeverityLevel.Verbose);
                TELBEZO.CloudSharedLicensing.Client.CloudSharedLicensingClient client = null;
                try
                {
                    client = GetLicensingClient(envInfo);
                }
                catch (Exception ex)
                {
                    errorMessage = "Error: " + ex.Message;
                    Common.AddLogEntry(toolName, errorMessage, SeverityLevel.Error);
                    throw new Exception(errorMessage, ex);
                }

                Guid licensingSessionGuid = System.Guid.Empty;

                if (licenseSessionId.HasValue)
                {
                    licensingSessionGuid = licenseSessionId.Value;

                    errorMessage = string.Format(@"{0} is issuing a check in call using provided session id: {1}", deploymentData.Name, licensingSessionGuid.ToString());
                }
                else
                {
                    // The in-use path reads the stored session GUID, which matches the one used
                    // for checkout and heartbeats; if no entry existed, a new GUID would be
                    // created and stored.
                    licensingSessionGuid = GetLicensingSessionId(deploymentData);

                    errorMessage = string.Format(@"{0} is issuing a check in call using existing session id: {1}", deploymentData.Name, licensingSessionGuid.ToString());
                }

                Common.AddLogEntry(toolName, errorMessage, SeverityLevel.Verbose);

                // A synchronous server call; any exception from it is rewrapped by the handler
                // below.
                client.CheckinLicense(licensingSessionGuid);

                if (licenseSessionId.HasValue)
                {
                    errorMessage = string.Format(@"{0} Completed the server license check in using provided session guid.", deploymentData.Name);
                }
                else
                {
                    errorMessage = string.Format(@"{0} Completed the server license check in using existing session id.", deploymentData.Name);
                }
                Common.AddLogEntry(toolName, errorMessage, SeverityLevel.Verbose);

                return;
            }
            catch (Exception ex)
            {
                errorMessage = "Error: " + ex.Message;
                Common.AddLogEntry(toolName, errorMessage, SeverityLevel.Error);
                throw new Exception(errorMessage, ex);
            }
            finally
            {
                Common.AddLogEntry(toolName, String.Format("Product: {0}.", deploymentData.Name), SeverityLevel.Verbose);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Stops the timer if it is running, detaches the Elapsed handler so no further ticks reach
        /// this object, and clears the session, borrowed and in-use collections in memory. Static
        /// fields such as _Instance, _MaxBorrowDays and _EnvironmentInfo are left as they are.
        /// Exceptions are logged and not rethrown.
        /// </summary>
        public void Dispose()
        {
            string methodName = "CloudSharedLicensingManager Dispose";
            try
            {
                Common.AddLogEntry(methodName, "CloudSharedLicensingManager Dispose Entering", SeverityLevel.Verbose);

                if (_ConnectionLostTimer.Enabled)
                {
                    Common.AddLogEntry(methodName, "CloudSharedLicensingManager Dispose stopping timer.", SeverityLevel.Verbose);
                    _ConnectionLostTimer.Stop();
                }
                _ConnectionLostTimer.Elapsed -= _ConnectionLostTimer_Elapsed;

                Common.AddLogEntry(methodName, "CloudSharedLicensingManager Dispose clearing fields.", SeverityLevel.Verbose);

                _Sessions.Clear();
                _BorrowedLicenses.Clear();
                _CloudProductsInUse.Clear();
            }
            catch (Exception ex)
            {
                string error = "Error in CloudSharedLicensingManager dispose:" + ex.Message;
                Common.AddLogEntry(methodName, error, SeverityLevel.Error);
            }
            finally
            {
                Common.AddLogEntry(methodName, "CloudSharedLicensingManager Dispose Leaving", SeverityLevel.Verbose);
            }
        }
        #endregion

        #region Events Raisers
        /// <summary>
        /// Copies the delegate into a local before the null check, so a handler removed between the
        /// check and the call cannot turn the call into a null dereference.
        /// </summary>
        protected virtual void RaiseLicenseLostEvent(LicenseLostEventArgs e)
        {
            EventHandler<LicenseLostEventArgs> s = _LicenseLostEvent;
            if (s != null)
            {
                s(this, e);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Sends one heartbeat per in-use product using the stored environment info, and also runs
        /// when CheckOutLicense calls it directly with null arguments, which it does not use. A
        /// product whose heartbeat fails is marked invalid when IsBorrowingAccessible is set,
        /// removed from the in-use list, and reported through LicenseLostEvent. If the client
        /// cannot be built, or another error escapes the loop, every remaining product is reported
        /// lost and the in-use list is cleared.
        /// </summary>
        private void _ConnectionLostTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            string methodName = "CloudSharedLicensingManager _ConnectionLostTimer_Elapsed:";

            TELBEZO.CloudSharedLicensing.Client.CloudSharedLicensingClient client = null;

            try
            {
                Common.AddLogEntry(methodName, "ConnectionLostTimer_Elapsed Entering", SeverityLevel.Verbose);

                //get client
                Common.AddLogEntry(methodName, "Getting license client", SeverityLevel.Verbose);
                try
                {
                    // A failure here is rethrown into the outer catch, where client is still null,
                    // so the lost events are raised but no check-in is attempted.
                    client = GetLicensingClient(_EnvironmentInfo);
                }
                catch (Exception ex)
                {
                    string errorMessage = "Error: " + ex.Message;
                    Common.AddLogEntry(methodName, errorMessage, SeverityLevel.Error);
                    throw new Exception(errorMessage, ex);
                }

                //enumerate all licenses
                for (int index = _CloudProductsInUse.Count - 1; index >= 0; index--)
                {
                    CloudProductInUse license = _CloudProductsInUse[index];

                    // Each in-use product is expected to have a session entry; its GUID is the one
                    // the server issued the floating license against.
                    Guid sessionGuid = _Sessions[license.ProductId].LicenseGuid;
                    Common.AddLogEntry(methodName, string.Format("ConnectionLostTimer_Elapsed checking in licese for {0} ({1})  Let the server know", license.ProductName, sessionGuid.ToString()), SeverityLevel.Verbose);

                    try
                    {
                        // A successful heartbeat keeps the server-side license alive for every
                        // tool session sharing this product.
                        client.Heartbeat(sessionGuid);

                        Common.AddLogEntry(methodName, string.Format("ConnectionLostTimer_Elapsed successfully issued heartbeat for {0} ({1})", license.ProductName, sessionGuid.ToString()), SeverityLevel.Verbose);

                        // The validity flag is written only when IsBorrowingAccessible is set,
                        // because only then does IsLicenseStillValidEx read it; otherwise validity
                        // comes from a server query.
                        if (IsBorrowingAccessible)
                        {
                            Common.AddLogEntry(methodName, "ConnectionLostTimer_Elapsed Borrowing is not conviently accessible, so assume license is still valid.", SeverityLevel.Verbose);

                            license.SetIsStillValid(true);
                            license.SetInvalidReason(string.Empty);
                        }
                    }
                    catch (Exception ex)
                    {
                        string message = string.Format("ConnectionLostTimer_Elapsed: error while checking {0} ({1}) license with server.  Details: {2}", license.ProductName, sessionGuid.ToString(), ex.Message);
                        Common.AddLogEntry(methodName, message, SeverityLevel.Error);

                        // The flag is set before the entry is removed, so any other code still
                        // holding this entry sees it as invalid with the reason text.
                        if (IsBorrowingAccessible && (license != null))
                        {
                            license.SetIsStillValid(false);
                            license.SetInvalidReason("Error while checking existing licenses with server: " + ex.Message);
                        }

                        //raise event trigger
                        LicenseLostEventArgs args = new LicenseLostEventArgs();
                        args.ConnectionLostTime = System.DateTime.Now;
                        args.ProductName = license.ProductName;
                        Common.AddLogEntry(methodName, string.Format("Raising license lost event for {0} license", license.ProductName), SeverityLevel.Verbose);

                        //remove from queue
                        _CloudProductsInUse.RemoveAt(index);

                        // Stops the timer once the last product has been dropped, so no further
                        // empty ticks run.
                        if ((_CloudProductsInUse.Count == 0) && _ConnectionLostTimer.Enabled)
                        {
                            _ConnectionLostTimer.Stop();

                            Common.AddLogEntry(methodName, "ConnectionLostTimer_Elapsed No more cloud products in use. Stopping connection lost timer.", SeverityLevel.Verbose);
                        }

                        // The event is raised after the removal and the timer stop, so handlers
                        // see the in-use list already updated.
                        RaiseLicenseLostEvent(args);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached when the client could not be built or an error escaped the per-product
                // handling; every product still in the list is treated as lost.
                Common.AddLogEntry(methodName, "ConnectionLostTimer_Elapsed Failed to notify server that license was still in use: " + ex.Message, SeverityLevel.Error);
                Common.AddLogEntry(methodName, "ConnectionLostTimer_Elapsed Issuing a license lost event for all products.", SeverityLevel.Warning);

                //notify everything that we had a problem
                foreach (CloudProductInUse license in _CloudProductsInUse)
                {
                    //raise event trigger
                    LicenseLostEventArgs args = new LicenseLostEventArgs();
                    args.ConnectionLostTime = System.DateTime.Now;
                    args.ProductName = license.ProductName;
                    RaiseLicenseLostEvent(args);
                }


                //try check in lics, just in case
                if (client != null)
                {
                    // Check-in is attempted only when a client was built, that is, when the error
                    // came from inside the loop. Products without a session entry are skipped,
                    // check-in outcomes are not awaited, and each failure is ignored.
                    foreach (CloudProductInUse license in _CloudProductsInUse)
                    {
                        try
                        {
                            if (_Sessions.ContainsKey(license.ProductId))
                            {
                                CloudSharedSession session = _Sessions[license.ProductId];
                                client.CheckinLicenseAsync(session.LicenseGuid);
                            }
                        }
                        catch
                        {
                            ;
                        }

                    }
                }

                // After reporting and attempting check-ins, the in-use list is emptied and the
                // timer stopped, whether or not those calls succeeded.
                _CloudProductsInUse.Clear();
                _ConnectionLostTimer.Stop();
            }
            finally
            {
                // Stops the timer whenever the in-use list has ended up empty and the timer is
                // still running, whichever path was taken above.
                if ((_CloudProductsInUse.Count == 0) && _ConnectionLostTimer.Enabled)
                {
                    _ConnectionLostTimer.Stop();

                    Common.AddLogEntry(methodName, "ConnectionLostTimer_Elapsed No more cloud products in use. Stopping connection lost timer.", SeverityLevel.Verbose);
                }
                Common.AddLogEntry(methodName, "ConnectionLostTimer_Elapsed Leaving", SeverityLevel.Verbose);
            }
        }

        #endregion


    }
}
