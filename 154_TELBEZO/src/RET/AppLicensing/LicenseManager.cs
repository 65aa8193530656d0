using System;
using TELBEZO.RET.AppLicensing;


namespace TELBEZO.RET.AppLicensing
{
	public	class LicenseManager
		:	IDisposable
	{
	#region events

        public event LicenseLostEventHandler					HeartbeatReportsLicenseLost;

	#endregion events

	#region constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="authorizationKey">The authorization key of the customer.</param>
		/// <param name="productInfo">The kind of product we are controlling.</param>
		public	LicenseManager(
				string						authorizationKey,
				ProductInfo					productInfo
                )
			:	base()
		{
            // The manager passes itself to the core so the core can call back into OnLicenseLost
            // when a heartbeat reports the license lost.
            licenseCore	=	new LicenseManagerCore(
                                                        authorizationKey,
                                                        productInfo,
                                                        this
                                                        );
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="authorizationKey">The authorization key of the customer.</param>
		/// <param name="productInfo">The kind of product we are controlling.</param>
        /// <param name="silentMode">If true, no displayed messages should come unless there is a failure.</param>
		public	LicenseManager(
				string						authorizationKey,
				ProductInfo					productInfo,
                bool                        silentMode
                )
			:	base()
		{
            // Same as the two-argument constructor, but the core starts with the given silent mode
            // instead of its own default.
            licenseCore	=	new LicenseManagerCore(
                                                        authorizationKey,
                                                        productInfo,
                                                        this,
                                                        silentMode
                                                        );
		}

        /// <summary>
        /// Destructor for a LicenseManager object.
        /// </summary>
        /// <remarks>
        /// We use a destructor instead of IDisposable because in a KeyCheckRevit.cs message-handled situation, we can not rely on the user/developer to dispose us.
        ///	</remarks>
        ~LicenseManager()
        {
            // A finalizer runs on the finalizer thread and must not throw, or the process is torn
            // down, so any failure while releasing the core is swallowed.
            try
            {
                // The check and the null assignment make release happen at most once, whether
                // Dispose or the finalizer gets here first.
                if (licenseCore != null)
                {
                    licenseCore.Dispose();
                    licenseCore    =   null;
                }
            }
            catch
            {
                //	Swallow the error here, we're not in a place to take any kind of action.
            }
        }

	#endregion constructors

	#region public methods

        /// <summary>
        /// Implements the 'Dispose' pattern.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public	void	Dispose()
        {
            // Dispose never calls GC.SuppressFinalize, so the finalizer still runs afterwards; it
            // finds the core already null and does nothing.
            try
            {
                // Setting the field to null after release means a second Dispose call does
                // nothing, so the core is disposed only once.
                if (licenseCore != null)
                {
                    licenseCore.Dispose();
                    licenseCore    =   null;
                }
            }
            catch
            {
                //	Swallow the error here, we're not in a place to take any kind of action.
            }
        }

        /// <summary>
        /// Gets the license that should be used based on where the license server is installed.
        /// </summary>
        /// <param name="applicationType">Which application is calling us.</param>
        /// <param name="revitVersionNumber">For the product, will be the Revit version number.  For the TELBEZO product, will be 8888.</param>
        /// <param name="revitVersionBuild">For the product, will be the Revit build number.  For the TELBEZO product, will be 777777.</param>
        /// <param name="callingAssembly">The calling assembly so we can display its version information on badly-formed error message.</param>
        /// <param name="ownerForm">The form to own any message.</param>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        [Obsolete("This overload will be removed in a future version of this assembly.  Please use another overload.  Revit Language = Application.Application.Language.ToString()", true)]
        public LicenseType GetProductLicense(
                ApplicationType             applicationType,
                string                      revitVersionNumber,
                string                      revitVersionBuild,
                System.Reflection.Assembly  callingAssembly,
                System.Windows.Forms.IWin32Window ownerForm
                )
        {
            // This obsolete overload has no language argument, so it passes an empty string, the
            // same value the TELBEZO product uses for the language.
            return  (
                    licenseCore.CheckLicense(
                                                        applicationType,
                                                        revitVersionNumber,
                                                        revitVersionBuild,
                                                        string.Empty,
                                                        callingAssembly,
                                                        ownerForm
                                                        )
                    );
        }

        /// <summary>
        /// Gets the license that should be used based on where the license server is installed.
        /// </summary>
        /// <param name="applicationType">Which application is calling us.</param>
        /// <param name="revitVersionNumber">For the product, will be the Revit version number.  For the TELBEZO product, will be 8888.</param>
        /// <param name="revitVersionBuild">For the product, will be the Revit build number.  For the TELBEZO product, will be 777777.</param>
        /// <param name="revitLanguage">For the product, will be the Revit language.  For the TELBEZO product, will be an empty string.</param>
        /// <param name="callingAssembly">The calling assembly so we can display its version information on badly-formed error message.</param>
        /// <param name="ownerForm">The form to own any message.</param>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public LicenseType GetProductLicense(
                ApplicationType             applicationType,
                string                      revitVersionNumber,
                string                      revitVersionBuild,
                string                      revitLanguage,
                System.Reflection.Assembly  callingAssembly,
                System.Windows.Forms.IWin32Window ownerForm
                )
        {
            // The result is the license type the core settles on; read LicenseTypeAcquired
            // afterwards to get it again.
            return  (
                    licenseCore.CheckLicense(
                                                        applicationType,
                                                        revitVersionNumber,
                                                        revitVersionBuild,
                                                        revitLanguage,
                                                        callingAssembly,
                                                        ownerForm
                                                        )
                    );
        }

        /// <summary>
        /// Shows license information in a dialog.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public void ShowLicenseInformation()
        {
            // Every public member below forwards to licenseCore, so calling any of them after
            // Dispose throws a NullReferenceException.
            licenseCore.ShowLicenseInformation();
        }

        /// <summary>
        /// Returns the "status message" with license information in it.
        /// </summary>
        /// <returns>Returns a string that can be shown to a user.</returns>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public string GetLicenseStatusDisplayText()
        {
            // Passing false asks for the short report meant for status text, not the full details
            // shown in the information dialog.
            return (licenseCore.BuildLicenseReport(false));
        }

        /// <summary>
        /// Starts network floating licensing heartbeats based on the default heartbeat interval.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public	void		StartNetworkFloatingLicensingHeartbeats()
        {
            // Uses the core's default interval; call the overload to choose a different one.
            licenseCore.StartHeartbeat();
        }

        /// <summary>
        /// Starts network floating licensing heartbeats based on the interval given.
        /// </summary>
        /// <param name="intervalInSeconds">The interval in seconds for the heartbeats.</param>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public	void		StartNetworkFloatingLicensingHeartbeats(int intervalInSeconds)
        {
            // The interval is in seconds, and the value goes to the core unchecked, so zero and
            // negative numbers reach it unchanged.
            licenseCore.StartHeartbeat(intervalInSeconds);
        }

        /// <summary>
        /// Stops network floating licensing heartbeats.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public	void		StopNetworkFloatingLicensingHeartbeats()
        {
            licenseCore.StopHeartbeat();
        }

        /// <summary>
        /// Changes the licensing.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public	LicenseType		ChangeLicensing()
        {
            // Returns the license type after the change; LicenseTypeAcquired will report the same
            // value.
            return  (
                    licenseCore.ChangeLicenseType()
                    );
        }

        /// <summary>
        /// Should be called once we are in any windows notify state for the API to enable network licenses.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public	void		EnableNetworkLicenseLostEventing()
        {
            // Heartbeats can find a lost license only after this call; when lost, the core raises
            // HeartbeatReportsLicenseLost through OnLicenseLost.
            licenseCore.ShowEventingHandler();
        }

        /// <summary>
        /// Should be called once we are NOT in any windows notify state for the API to disable network licenses.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public	void		DisableNetworkLicenseLostEventing()
        {
            // Pair this with EnableNetworkLicenseLostEventing when leaving the notify state.
            licenseCore.CloseEventingHandler();
        }

	#endregion public methods

    #region public stuff

        /// <summary>
        /// Controls what happens when network problems occur with license check ins.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public bool SilentMode
        {
            set
            {
                // Can be changed at any time and takes effect on later license check-ins,
                // whichever constructor set the first value.
                licenseCore.IsSilent =   value;
            }
            
            get
            {
                return (licenseCore.IsSilent);
            }
        }

        /// <summary>
        /// Gets the LicenseType selected.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public LicenseType LicenseTypeAcquired
        {
            get
            {
                // Holds the last value from GetProductLicense or ChangeLicensing as the core keeps
                // it.
                return (licenseCore.CurrentLicenseType);
            }
        }

        /// <summary>
        /// Returns whether the heartbeats should be running.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public bool HeartbeatsAreRunning
        {
            get
            {
                // Tells whether heartbeats are enabled in the core, not whether a heartbeat has
                // succeeded.
                return (licenseCore.IsHeartbeatEnabled);
            }
        }

        /// <summary>
        /// If the license is currently in trial status, this function will return the days remaining in trial.  If not in trial, returns -1.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public	int	NumberOfTrialDaysRemaining
        {
            get
            {
                // Returns -1 when the license is not a trial, so check for a negative value before
                // showing a day count.
                return (
                        licenseCore.RemainingTrialDays
                        );
            }
        }

        /// <summary>
        /// If the user can change the license settings for whatever reason returns true.  Should be checked by functions that want to allow changing of the licenses.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public	bool	UserCanChangeLicenseSettings
        {
            get
            {
                // This is true exactly when the core holds a license, so it also tells callers
                // whether a license was acquired.
                return  (
                        licenseCore.HasLicense
                        );
            }
        }

    #endregion public stuff

    #region utility stuff

        /// <summary>
        /// Tells whether the license is still valid.
        /// </summary>
        /// <param name="statusMessage">The status message, if any.</param>
        /// <param name="showReconnectDialogIfLicenseLost">Whether to show a dialog asking to reconnect if the license is lost.</param>
        /// <returns>Returns whether the license is still valid or not.</returns>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        public bool IsLicenseStillValid(
                        ref string statusMessage,
                        bool showReconnectDialogIfLicenseLost
                        )
        {
            // statusMessage is passed by ref so the core can replace it with the reason for the
            // result; the caller's value may be overwritten.
            return
            (
            licenseCore.ValidateFloatingLicense(
                                ref statusMessage,
                                showReconnectDialogIfLicenseLost
                                )
            );
        }

    #endregion utility stuff

	#region helpers

	#region event event helpers

        /// <summary>
        /// Will be called if a heartbeat report comes back that the license has been lost.
        /// </summary>
        /// <param name="e">The event args for the license lost.  Will tell us the reason why.</param>
        [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
        internal virtual void OnLicenseLost(LicenseLostEventArgs e)
        {
            // Copy the event to a local first so a handler removed on another thread between the
            // null check and the call cannot leave us invoking null.
            LicenseLostEventHandler handler = HeartbeatReportsLicenseLost;
            if (handler != null)
            {
                // Handlers run on whatever thread the core calls this from, so UI handlers may
                // need to marshal to their own thread.
                handler(this, e);
            }
        }

	#endregion event event helpers

	#endregion helpers

    #region private stuff

        /// <summary>
        /// Internal so the core and other classes in the assembly can reach it; it becomes null
        /// after Dispose or finalization.
        /// </summary>
        internal LicenseManagerCore                      licenseCore;

    #endregion private stuff
    }
}
