/*
 * Decides which kind of license the host application is running under (trial, node-locked, or
 * network floating through the native RLM wrapper) and keeps that license valid while the
 * application runs. CheckLicense is the entry point. It reads the configured type from
 * LicensingSettings and dispatches to one SetAs…_Part helper. The floating path goes through
 * InitializeFloatingLicenseUsage and ActivateProductLicense, which fill the shared _RLMContext and
 * _RLMLicense handles. After a floating checkout, a System.Timers heartbeat calls
 * CheckActivationStatus on each tick and raises license-lost through the hidden eventing form once
 * validation has failed for longer than the detection window. Dialogs, borrowing, switching and
 * teardown all read and rewrite the same currentLicenseType, isBorrowedLicense and handle fields,
 * so the order of calls matters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Text;

using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.AppLicensing
{
	/// <summary>
	/// Not thread-safe: the heartbeat timer runs its handler off the UI thread and mutates the same
	/// fields as the UI-driven methods without locking. Dispose and the finalizer both route
	/// through TerminateConnectionsToRLMAndCleanup so native handles are closed on either path.
	/// </summary>
	internal class LicenseManagerCore : IDisposable
	{
		#region Fields ###########################################################

		/// <summary>
		/// Receives forwarded license-lost notifications through OnLicenseLost; InitializeCore
		/// rejects a null value, so it is never null after construction.
		/// </summary>
		private LicenseManager ParentLicenseManager;
		/// <summary>
		/// Created lazily by GetLicenseManager from productId. ShowActivationDialog may replace it
		/// with one built for the suite's highest product ID, and later calls then reuse that
		/// replacement.
		/// </summary>
		private TELBEZO.Licensing.LicenseManager m_TELBEZOLicensingManager;

		internal string installationFolder = string.Empty;
		internal string applicationName = string.Empty;
		internal string buttonName = string.Empty;

		/// <summary>
		/// Native RLM context handle; IntPtr.Zero means no context is open. It is opened by
		/// InitializeFloatingLicenseUsage and closed only by TerminateConnectionsToRLMAndCleanup.
		/// </summary>
		private IntPtr _RLMContext = IntPtr.Zero;
		/// <summary>
		/// Handle of the current floating checkout; IntPtr.Zero after a check-in or a failed
		/// checkout. It is only meaningful while _RLMContext is non-zero.
		/// </summary>
		private IntPtr _RLMLicense = IntPtr.Zero;

		/// <summary>
		/// Ensures rlm_set_lic_file_Wrapper is called at most once per instance; both
		/// DetectLicenseType and InitializeFloatingLicenseUsage test and set it.
		/// </summary>
		private bool _RLMContextLicenseDatFolderSet;

		/// <summary>
		/// Hidden form created by ShowEventingHandler; the heartbeat only reports a lost license
		/// when this form exists.
		/// </summary>
		private frmEventingThreadHandler _NetworkCommunicationsForm;

		/// <summary>
		/// What is actually in force now. Many failure paths reset it to Unknown, and several
		/// checks (HasLicense, ReleaseFloatingLicense, the heartbeat) depend on its exact value.
		/// </summary>
		internal LicenseType currentLicenseType = LicenseType.Unknown;
		/// <summary>
		/// What the settings asked for at the last detection; ValidateFloatingLicense keys off this
		/// value rather than currentLicenseType.
		/// </summary>
		internal LicenseType configuredLicenseType = LicenseType.Unknown;
		internal bool isBorrowedLicense;
		/// <summary>
		/// Starts at int.MinValue so an uninitialised instance is obvious; InitializeCore sets it
		/// from ProductInfo.ProductID.
		/// </summary>
		internal int productId = int.MinValue;

		/// <summary>
		/// Null whenever no heartbeat is running. StartHeartbeat creates it with the Elapsed
		/// handler attached exactly once.
		/// </summary>
		private System.Timers.Timer _NetworkConnectionCheck;
		private int _NetworkConnectionTimerSeconds = 30;
		/// <summary>
		/// Gates every StartHeartbeat call made after a successful floating checkout; when false,
		/// no periodic validation ever runs.
		/// </summary>
		internal bool retryFloatingOnFailure = true;
		/// <summary>
		/// Time of the last successful validation, or null when no heartbeat runs. StartHeartbeat
		/// resets it, so the loss window always counts from the most recent start.
		/// </summary>
		private DateTime? _LastNetworkSuccessConnection;
		/// <summary>
		/// Seconds without a successful validation before the license is declared lost. With the
		/// default 30-second interval the limit is crossed around the tenth or eleventh failing
		/// tick.
		/// </summary>
		private int _NetworkConnectionLostDetectionTime = 300;

		internal LicensingSettings licensingSettings;
		internal string applicationVersion = string.Empty;
		internal string applicationFolderPath = string.Empty;
		internal string applicationContact = string.Empty;

		internal System.Reflection.Assembly hostAssembly;
		internal System.Windows.Forms.IWin32Window ownerWindow;

		internal ProductInfo productInfo;
		/// <summary>
		/// Once true, ActivateProductLicense stops retrying failed checkouts under alternate
		/// license names; only InitializeCore resets it.
		/// </summary>
		internal bool isAlternateNameTried;

		#endregion Fields ########################################################

		#region Constructors #####################################################

		/// <summary>
		/// Both constructors defer to InitializeCore; this one keeps message boxes enabled.
		/// </summary>
		internal LicenseManagerCore(string appInstallFolder, ProductInfo activeProductInfo,
			LicenseManager currentParentLicenseManager)
		{
			InitializeCore(appInstallFolder, activeProductInfo, currentParentLicenseManager, false);
		}

		internal LicenseManagerCore(string appInstallFolder, ProductInfo activeProductInfo, LicenseManager currentParentLicenseManager, bool blockMessagesOnLicensing)
		{
			InitializeCore(appInstallFolder, activeProductInfo, currentParentLicenseManager, blockMessagesOnLicensing);
		}

		/// <summary>
		/// Validates inputs, loads LicensingSettings, and throws before any license work when the
		/// configured type is one the product does not support. It also resets the handles and the
		/// license types so the method can re-initialise an existing instance.
		/// </summary>
		internal void InitializeCore(string appInstallFolder, ProductInfo activeProductInfo, LicenseManager currentParentLicenseManager, bool blockMessagesOnLicensing)
		{
			applicationName = TELBEZO.RET.AppLicensing.Resources.DefaultApplicationName;

			Common.ValidateCode(appInstallFolder);

			if (activeProductInfo == null)
				throw (new ArgumentNullException("activeProductInfo"));

			productInfo = activeProductInfo;

			buttonName = activeProductInfo.ButtonName;

			if (currentParentLicenseManager == null)
				throw (new ArgumentNullException("currentParentLicenseManager"));

			ParentLicenseManager = currentParentLicenseManager;

			IsSilent = blockMessagesOnLicensing;

			licensingSettings = new LicensingSettings(Common.GetExpectedCode(), activeProductInfo.ApplicationInstallationFolder, activeProductInfo.ApplicationDisplayName, activeProductInfo.ProductLicenseVersion);

			// These three checks compare the persisted type with the product's capability flags. A
			// trial setting on a product without trial support throws here, and no license
			// detection happens.
			if (licensingSettings.LicenseType == LicenseType.NetworkFloating && activeProductInfo.SupportsFloatingLicensing == false)
				throw (new Exception(TELBEZO.RET.AppLicensing.Resources.FloatingLicensesAreNotSupportedForThisProduct));

			if (licensingSettings.LicenseType == LicenseType.NodeLocked && activeProductInfo.SupportsNodeLockedLicensing == false)
				throw (new Exception(TELBEZO.RET.AppLicensing.Resources.NodeLockedLicensesAreNotSupportedForThisProduct));

			if (licensingSettings.LicenseType == LicenseType.Trial && activeProductInfo.SupportsTrialLicensing == false)
				throw (new Exception(TELBEZO.RET.AppLicensing.Resources.TrialLicensesAreNotSupportedForThisProduct));

			// EntryList is static on Common and shared across instances; DetectLicenseType uses it
			// so the trial reminder shows once per application name.
			if (Common.EntryList == null)
				Common.EntryList = new List<string>();

			isAlternateNameTried = false;

			// This is the path (folder) where the application that is using this class is installed.
			this.installationFolder = activeProductInfo.ApplicationInstallationFolder;

			this.productId = activeProductInfo.ProductID;
			this.applicationName = activeProductInfo.ApplicationDisplayName;

			// Only the fields are cleared; a context that was already open is not closed here.
			this._RLMContext = IntPtr.Zero;
			this._RLMLicense = IntPtr.Zero;

			this.currentLicenseType = LicenseType.Unknown;
			this.configuredLicenseType = LicenseType.Unknown;

			this._RLMContextLicenseDatFolderSet = false;
		}

		// Destructor, finalizer
		~LicenseManagerCore()
		{
			// Releases any floating checkout and closes the native context even when Dispose was
			// never called.
			TerminateConnectionsToRLMAndCleanup();

			StopHeartbeat();
		}

		public void Dispose()
		{
			// All exceptions are swallowed so disposal never throws into the host. Cleanup runs
			// first, then the heartbeat is stopped, then the hidden form is closed.
			try
			{
				TerminateConnectionsToRLMAndCleanup();

				StopHeartbeat();

				if (_NetworkCommunicationsForm != null)
				{
					_NetworkCommunicationsForm.Close();
					_NetworkCommunicationsForm.Dispose();
					_NetworkCommunicationsForm = null;
				}
			}
			catch
			{
				// Do nothing
			}
		}

		#endregion Constructors ##################################################
		#region Supporting Functions ##############################################

		/// <summary>
		/// Stores the host details that later dialogs reuse (ownerWindow, version, contact), then
		/// detects the license type. In silent mode every failure is rethrown. Otherwise failures
		/// become dialogs, and the method returns whatever currentLicenseType holds afterwards.
		/// </summary>
		internal LicenseType CheckLicense(ApplicationType applicationHost, string appVersion, string appFolderPath, string appContact,
			System.Reflection.Assembly executingApplication, System.Windows.Forms.IWin32Window parentApplicationMainWindowHandle)
		{
			applicationVersion = appVersion;
			applicationFolderPath = appFolderPath;
			applicationContact = appContact;

			hostAssembly = executingApplication;
			ownerWindow = parentApplicationMainWindowHandle;

			try
			{
				// For this host type the result is always LicenseType.Free, whatever the silent
				// check finds.
				if (applicationHost == ApplicationType.AutoCAD)
				{
					currentLicenseType = DetectLicenseType_AutoCAD();
				}
				else
				{
					currentLicenseType = DetectLicenseType();
				}
			}
			catch (LicenseNotFoundException ex)
			{
				// Non-silent path: reports the missing license, clears the type, and offers the
				// change-license dialog, whose outcome becomes the return value.
				if (IsSilent == false)
				{
					MessageBox.Show(ex.Message, TELBEZO.RET.AppLicensing.Resources.LicenseNotFoundExceptionCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					currentLicenseType = LicenseType.Unknown;

					if (MessageBox.Show(TELBEZO.RET.AppLicensing.Resources.LicenseNotFoundRetrieveLicenseMessage, TELBEZO.RET.AppLicensing.Resources.LicenseNotFoundRetrieveLicenseCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						ChangeLicenseType();
					}
				}
				else
				{
					// Silent callers get the original LicenseNotFoundException with its stack
					// intact.
					throw;
				}
			}
			catch (Exception ex)
			{
				// Any other failure is shown in the exception dialog. currentLicenseType is not
				// reset here, so it keeps whatever the detection helpers last wrote.
				if (IsSilent == false)
				{
					ExceptionDialog.ShowException(ex, applicationName, executingApplication, appVersion, appFolderPath, appContact, parentApplicationMainWindowHandle);
				}
				else
				{
					throw;
				}
			}

			// Callers use this value, not an exception, to learn the outcome in non-silent mode.
			return currentLicenseType;
		}

		internal void StartHeartbeat()
		{
			StartHeartbeat(_NetworkConnectionTimerSeconds);
		}

		/// <summary>
		/// Enforces a 30-second minimum, so StartHeartbeat(30) gives an Interval of 30 × 1000 =
		/// 30000 ms; a value of 29 throws ArgumentOutOfRangeException.
		/// </summary>
		internal void StartHeartbeat(int seconds)
		{
			if (seconds < 30)
				throw (new ArgumentOutOfRangeException(string.Format(TELBEZO.RET.AppLicensing.Resources.LicensingSettingsValueFoSecondsThatDefinesHowLongATimeoutCanBeBeforeLicenseReturned, 30)));

			// The timer and its handler are created once, so repeated starts do not stack
			// duplicate Elapsed subscriptions.
			if (_NetworkConnectionCheck == null)
			{
				_NetworkConnectionCheck = new System.Timers.Timer();
				_NetworkConnectionCheck.Elapsed += new System.Timers.ElapsedEventHandler(NetworkConnectionCheckElapsedMethod);
			}

			// Stopping before the Interval change keeps a pending tick from firing under the old
			// setting.
			_NetworkConnectionCheck.Stop();
			_NetworkConnectionCheck.Interval = seconds * 1000;
			// Resetting the timestamp gives a fresh detection window; without it, a long gap
			// before the restart could count as a loss on the first failed tick.
			_LastNetworkSuccessConnection = DateTime.Now;
			_NetworkConnectionCheck.Start();
		}

		internal void StopHeartbeat()
		{
			// Disposes the timer and sets it to null, so the next StartHeartbeat builds a new one.
			if (_NetworkConnectionCheck != null)
			{
				_NetworkConnectionCheck.Stop();
				_NetworkConnectionCheck.Dispose();
				_NetworkConnectionCheck = null;
			}

			// A null timestamp makes the elapsed handler treat time since success as int.MaxValue
			// if it ever runs again.
			_LastNetworkSuccessConnection = null;
		}

		/// <summary>
		/// Both ref outputs are cleared on entry. newLicenseAttemptSuccess ends true only after a
		/// successful activation. resultMessage ends empty on success and holds a formatted failure
		/// text otherwise; cancelling the dialog leaves both at their cleared values.
		/// </summary>
		internal void ShowActivationDialog(ref bool newLicenseAttemptSuccess, ref string resultMessage)
		{
			newLicenseAttemptSuccess = false;
			resultMessage = string.Empty;

			TELBEZO.Licensing.LicensingException thePossibleException = null;

			try
			{
				TELBEZO.Licensing.ActivationForm frm = new TELBEZO.Licensing.ActivationForm();
				// Pre-fills user and serial from an existing suite license when one is found.
				SetActivationFormOptions(frm);

				if (frm.ShowDialog(ownerWindow) == DialogResult.OK)
				{
					try
					{
						// Activates the license under the current productId through the lazily
						// created manager.
						newLicenseAttemptSuccess = GetLicenseManager().ActivateLicense(frm.User, frm.Serial);
					}
					catch (TELBEZO.Licensing.LicensingException loneException)
					{
						thePossibleException = loneException;
						resultMessage = loneException.Message;

						// For the cannot-connect message, the inner exception's text replaces the
						// outer one. With no inner exception, a fixed explanation is appended
						// instead.
						if (resultMessage.Contains(TELBEZO.RET.AppLicensing.Resources.ServerCannotConnectToLicenseServer))
						{
							if (loneException.InnerException == null)
								resultMessage = resultMessage + TELBEZO.RET.AppLicensing.Resources.FailedToConnectAndNoInnerExceptionMsg;
							else
								resultMessage = loneException.InnerException.Message;
						}
					}
					catch (Exception ex)
					{
						resultMessage = ex.Message;
					}

					// The suite fallback runs only when a LicensingException was caught. A plain
					// false result, or any other exception type, skips it.
					if (newLicenseAttemptSuccess == false && thePossibleException != null)
					{
						bool bResult2 = false;

						if (productInfo.MaxRevitVersionSupportedProductID != null)
						{
							if (productInfo.MaxRevitVersionSupportedProductID.Value != productInfo.ProductID)
							{
								if (productInfo.MaxRevitVersionSupportedProductID.Value > 0)
								{
									try
									{
										// Switches productId and the cached manager to the suite's
										// maximum-version product ID before activating. These
										// replacements stay in place even if the fallback
										// activation fails.
										this.productId = (int)productInfo.MaxRevitVersionSupportedProductID.Value;
										m_TELBEZOLicensingManager = new TELBEZO.Licensing.LicenseManager(productInfo.MaxRevitVersionSupportedProductID.Value, Common.LicenseKeyLength);
										bResult2 = m_TELBEZOLicensingManager.ActivateLicense(frm.User, frm.Serial);
										if (bResult2 == true)
										{
											newLicenseAttemptSuccess = bResult2;
											resultMessage = string.Empty;
										}
									}
									catch
									{
										// Do nothing here
									}
								}
							}
						}
					}

					// Empty or whitespace-only messages fall back to the generic activation-failed
					// text.
					if (newLicenseAttemptSuccess == false)
					{
						if (string.IsNullOrEmpty(resultMessage) == false && string.IsNullOrEmpty(resultMessage.Trim()) == false)
						{
							resultMessage = string.Format(TELBEZO.RET.AppLicensing.Resources.ActivationFailedWithThisMessage, resultMessage);
						}
						else
						{
							resultMessage = string.Format(TELBEZO.RET.AppLicensing.Resources.ActivationFailedPlease, new object[0]);
						}
					}
					else
					{
						// Restores the default cursor before the success message; the message
						// itself is suppressed in silent mode.
						Cursor.Current = Cursors.Default;
						Cursor.Show();
						if (IsSilent == false)
							MessageBox.Show(TELBEZO.RET.AppLicensing.Resources.SetATrialLicenseTypeActivationIsSuccess, TELBEZO.RET.AppLicensing.Resources.LicensingManagerButtonMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			catch (Exception ex)
			{
				resultMessage = ex.Message;
			}
		}

		/// <summary>
		/// Unregisters the node-locked license. The first ref output is true only when
		/// UnregisterLicense reports success; the message is handled the same way as in
		/// ShowActivationDialog.
		/// </summary>
		internal void TryUnregisterLicense(ref bool terminateRetryConnection, ref string resultMessage)
		{
			terminateRetryConnection = false;
			resultMessage = string.Empty;
			try
			{
				try
				{
					// The lazily created manager holds the productId, possibly the one replaced by
					// an earlier activation fallback.
					terminateRetryConnection = GetLicenseManager().UnregisterLicense();
				}
				catch (TELBEZO.Licensing.LicensingException ex)
				{
					resultMessage = ex.Message;

					if (resultMessage.Contains(TELBEZO.RET.AppLicensing.Resources.ServerCannotConnectToLicenseServer))
					{
						if (ex.InnerException == null)
							resultMessage = resultMessage + TELBEZO.RET.AppLicensing.Resources.FailedToConnectAndNoInnerExceptionMsg;
						else
							resultMessage = ex.InnerException.Message;
					}
				}
				catch (Exception ex)
				{
					resultMessage = ex.Message;
				}

				// Any false result gets a formatted failure message, with or without the
				// underlying reason.
				if (terminateRetryConnection == false)
				{
					if (string.IsNullOrEmpty(resultMessage) == false && string.IsNullOrEmpty(resultMessage.Trim()) == false)
					{
						resultMessage = string.Format(TELBEZO.RET.AppLicensing.Resources.LicenseDeactivationFailedDueToThisMessage, resultMessage);
					}
					else
					{
						resultMessage = string.Format(TELBEZO.RET.AppLicensing.Resources.LicenseDeactivationFailed, new object[0]);
					}
				}
				else
				{
					Cursor.Current = Cursors.Default;
					Cursor.Show();
					if (IsSilent == false)
						MessageBox.Show(TELBEZO.RET.AppLicensing.Resources.LicenseDeactivateWasSuccessful, TELBEZO.RET.AppLicensing.Resources.LicenseDeactivationCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				resultMessage = ex.Message;
			}
		}

		/// <summary>
		/// Throws in silent mode because the method depends on dialogs. It refuses to proceed when
		/// no license type is detected or when silent IP-based licensing applies, and otherwise
		/// opens the change form. The form is expected to update currentLicenseType, which is
		/// returned.
		/// </summary>
		internal LicenseType ChangeLicenseType()
		{
			if (IsSilent == true)
				throw (new Exception(TELBEZO.RET.AppLicensing.Resources.Cannot_Activate_On_BlockMessagesOnLicensing));

			// Compares against the enum's default value, which is the same test HasLicense makes.
			if (currentLicenseType == default(LicenseType))
			{
				MessageBox.Show(TELBEZO.RET.AppLicensing.Resources.ObtainNewLicenseFailedDueToFailedToDetectCurrentLicense2, TELBEZO.RET.AppLicensing.Resources.LicenseNotFoundExceptionCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return currentLicenseType;
			}

			// Both checks test the same field; the first returns before this one can differ, so
			// this branch is reached only with a non-default type.
			if (HasLicense == false)
			{
				MessageBox.Show(TELBEZO.RET.AppLicensing.Resources.ObtainNewLicenseFailedDueToFindTheLicensingInformation, TELBEZO.RET.AppLicensing.Resources.LicenseNotFoundExceptionCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return currentLicenseType;
			}

			bool isSilently = false;

			// Only the method's return value is used; the ref output is discarded.
			if (HasSilentLicensedByIPAddressFound(ref isSilently) == true)
			{
				MessageBox.Show(TELBEZO.RET.AppLicensing.Resources.ObtainNewLicenseFailedDueToSilentLicensingByIPAddress, TELBEZO.RET.AppLicensing.Resources.LicenseNotFoundExceptionCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return currentLicenseType;
			}

			// The form receives this instance and can call back into SwitchLicenseType and the
			// related methods.
			frmChangeLicenseType changeLicenseTypeForm = new frmChangeLicenseType(this);
			changeLicenseTypeForm.ShowDialog(ownerWindow);

			return currentLicenseType;
		}

		/// <summary>
		/// Does nothing in silent mode.
		/// </summary>
		internal void ShowLicenseInformation()
		{
			if (IsSilent == true)
				return;

			frmLicenseInformation infoForm = new frmLicenseInformation(this);
			infoForm.ShowDialog(ownerWindow);
		}

		/// <summary>
		/// Releases a non-borrowed floating license, applies the new type, confirms
		/// currentLicenseType matches, then persists type and server path. On any failure it tries
		/// to restore the previous floating checkout and always rethrows a combined message.
		/// Example: floating → node-locked failing with availableLicense still true restores the
		/// floating type and borrowed flag before throwing.
		/// </summary>
		internal LicenseType SwitchLicenseType(LicenseType assignedLicenseType, string serverLocation)
		{
			LicenseType oldType = currentLicenseType;
			bool oldBorrowedStatus = isBorrowedLicense;
			string oldFloatingID = licensingSettings.LicenseServerPaths;

			// Release any floating license before switching
			if (oldType == LicenseType.NetworkFloating && oldBorrowedStatus == false)
			{
				ReleaseFloatingLicense();
			}

			try
			{
				switch (assignedLicenseType)
				{
					case LicenseType.Trial:
						SetAsTrialLicenseType_Part();
						break;
					case LicenseType.NodeLocked:
						SetAsNodeLockedLicenseType_Part();
						break;
					case LicenseType.NetworkFloating:
						// An open context is closed so the new checkout initialises against
						// serverLocation rather than the old server list.
						if (_RLMContext != IntPtr.Zero)
							TerminateConnectionsToRLMAndCleanup();

						SetAsNetworkFloatingLicenseType_Part(serverLocation);

						// Updates the persisted server paths before the common write below, which
						// sets the same value again.
						if (oldFloatingID != serverLocation)
							licensingSettings.LicenseServerPaths = serverLocation;

						break;
					default:
						throw new Exception(string.Format(TELBEZO.RET.AppLicensing.Resources.LicenseAssignmentFailed, assignedLicenseType.ToString()));
				}

				// Guards against helpers that return without setting the requested type.
				if (currentLicenseType != assignedLicenseType)
					throw new Exception(string.Format(TELBEZO.RET.AppLicensing.Resources.LicenseAssignmentFailed2, assignedLicenseType.ToString()));

				try
				{
					// Runs for every type, so a trial or node-locked switch also writes
					// serverLocation into LicenseServerPaths.
					licensingSettings.LicenseType = assignedLicenseType;
					licensingSettings.LicenseServerPaths = serverLocation;
				}
				catch (Exception exc)
				{
					throw new Exception(string.Format(TELBEZO.RET.AppLicensing.Resources.LicenseAssignmentFailed3, assignedLicenseType.ToString(), oldType.ToString()), exc);
				}

			}
			catch (Exception ex)
			{
				// Starts true, so when the old type was not a non-borrowed floating license, the
				// restore below always treats the old license as still available.
				bool availableLicense = true;
				string resultMessage = string.Empty;
				string exMessage = string.Format(TELBEZO.RET.AppLicensing.Resources.LicenseAssignmentFailedTryAgain, ex.Message);
				string fullMessage = string.Format(TELBEZO.RET.AppLicensing.Resources.LicenseAssignmentFailedTryAgain2, oldType.ToString(), assignedLicenseType.ToString());

				if (assignedLicenseType != LicenseType.NetworkFloating)
				{
					fullMessage = fullMessage + exMessage;
				}

				// Reacquires the old floating license using the server list captured before the
				// switch; a successful checkout restarts the heartbeat under the usual conditions.
				if (oldType == LicenseType.NetworkFloating && oldBorrowedStatus == false)
				{
					if (_RLMContext != IntPtr.Zero)
						TerminateConnectionsToRLMAndCleanup();

					// Try to acquire floating license again
					this.ActivateProductLicense(productInfo, false, 0, true, oldFloatingID, ref availableLicense, ref resultMessage);
					if (availableLicense && retryFloatingOnFailure && isBorrowedLicense == false)
					{
						StartHeartbeat();
					}
				}

				string otherLocationsMessage = string.Empty;
				if (oldType == LicenseType.NetworkFloating)
				{
					otherLocationsMessage = string.Format(TELBEZO.RET.AppLicensing.Resources.TryAgainFloatingLicenseLocation, oldFloatingID);
				}

				// Puts the old type and borrowed flag back into the fields and adds guidance
				// naming the old server locations; otherwise it reports that neither license is
				// available.
				if (availableLicense == true)
				{
					currentLicenseType = oldType;
					isBorrowedLicense = oldBorrowedStatus;
					fullMessage = fullMessage + System.Environment.NewLine + System.Environment.NewLine + string.Format(TELBEZO.RET.AppLicensing.Resources.NewLicenseAssignmentMeassageMultiLocation, oldType.ToString(), otherLocationsMessage);
				}
				else
				{
					fullMessage = string.Format(TELBEZO.RET.AppLicensing.Resources.LicenseAssignmentFailedTryAgainLicenseUnVailable, oldType.ToString(), assignedLicenseType.ToString(), otherLocationsMessage, resultMessage);
				}

				// The original failure is preserved as the inner exception.
				throw new Exception(fullMessage, ex);

			}

			return currentLicenseType;
		}

		/// <summary>
		/// Silent mode forces the numeric path because the permanent-checkout option opens a
		/// dialog.
		/// </summary>
		internal void BorrowLicense(int maxDays, bool isPermanentCheckout, IWin32Window parentWindowHandle)
		{
			if (IsSilent)
				isPermanentCheckout = false;

			if (isPermanentCheckout)
			{
				frmBorrowLicense permanentFloatingLicenseBorrowForm = new frmBorrowLicense(this);
				permanentFloatingLicenseBorrowForm.ShowDialog(parentWindowHandle);

				return;
			}

			// maxDays must be positive; 0 or less throws before any network call.
			if (maxDays <= 0)
				throw (new ArgumentOutOfRangeException(TELBEZO.RET.AppLicensing.Resources.BorrowLicenseErrorDayCountMustBeGreaterThanZero));

			bool isSuccessful = false;
			string concludingMessage = string.Empty;

			// Borrows with a maxDays filter after releasing the live checkout (skip flag true). On
			// success the borrow is recorded in the borrowed-licenses table.
			ActivateProductLicense(productInfo, true, maxDays, true, null, ref isSuccessful, ref concludingMessage);
			if (isSuccessful == false)
				throw (new Exception(string.Format(TELBEZO.RET.AppLicensing.Resources.BorrowLicenseFailed, concludingMessage)));

			// Checks in the handle from the borrow checkout; this also clears isBorrowedLicense
			// and stops the heartbeat.
			ReleaseFloatingLicense();

			// A fresh checkout without borrow filters then picks up the borrowed license; if that
			// fails, the type is still forced back to NetworkFloating.
			ActivateProductLicense(productInfo, false, 0, false, null, ref isSuccessful, ref concludingMessage);
			if (isSuccessful == false)
			{
				currentLicenseType = LicenseType.NetworkFloating;
			}
		}

		/// <summary>
		/// Each precondition failure shows a warning when messages are enabled and throws
		/// otherwise; silent mode always takes the throwing route.
		/// </summary>
		internal void ReturnBorrowedLicense(bool showMessages)
		{
			if (IsSilent)
				showMessages = false;

			// Returning applies only to floating licenses; this case and the not-borrowed case
			// below return early when messages are shown.
			if (currentLicenseType != LicenseType.NetworkFloating)
			{
				string theMsg = string.Format(TELBEZO.RET.AppLicensing.Resources.BorrowLicenseReturnErrorNotRequired, currentLicenseType.ToString());
				if (showMessages == true)
				{
					MessageBox.Show(theMsg, TELBEZO.RET.AppLicensing.Resources.BorrowLicenseReturnCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				else
				{
					throw (new Exception(theMsg));
				}
			}

			if (isBorrowedLicense == false)
			{
				string theMsg = TELBEZO.RET.AppLicensing.Resources.BorrowLicenseReturnErrorNotBorrowed;
				if (showMessages == true)
				{
					MessageBox.Show(theMsg, TELBEZO.RET.AppLicensing.Resources.BorrowLicenseReturnNotBorrowedCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				else
				{
					throw (new Exception(theMsg));
				}
			}

			// When messages are enabled, answering No cancels the return before any network call.
			if (showMessages == true && MessageBox.Show(string.Format(TELBEZO.RET.AppLicensing.Resources.BorrowLicenseReturnConfirm, this.applicationName), TELBEZO.RET.AppLicensing.Resources.LicenseComformCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;

			bool isSuccessful = false;
			string concludingMessage = string.Empty;
			// Passing -1 days sets a negative borrow filter; on success ActivateProductLicense
			// deletes the borrow record and marks the type NetworkFloating.
			this.ActivateProductLicense(productInfo, true, -1, true, null, ref isSuccessful, ref concludingMessage);
			if (isSuccessful == true)
			{
				if (showMessages == true)
				{
					MessageBox.Show(string.Format(TELBEZO.RET.AppLicensing.Resources.BorrowLicenseReturnedSuccessfully, applicationName), TELBEZO.RET.AppLicensing.Resources.BorrowLicenseReturnedCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				// After a return the checkout is usually live rather than borrowed, so periodic
				// validation resumes.
				if (retryFloatingOnFailure && isBorrowedLicense == false)
				{
					StartHeartbeat();
				}
			}
			else
			{
				Exception ex = new Exception(string.Format(TELBEZO.RET.AppLicensing.Resources.BorrowLicenseReturnFailed, this.applicationName, concludingMessage));
				if (showMessages == true)
				{
					ShowExceptions.ShowExceptionsMethod(this, ex, null);
				}
				else
				{
					throw (ex);
				}
			}
		}

		/// <summary>
		/// Returns true for anything other than a non-borrowed configured floating license. For
		/// such a license it validates the checkout, and if validation fails and re-leasing is
		/// allowed, lets the retry dialog decide the result.
		/// </summary>
		internal bool ValidateFloatingLicense(ref string borrowExceptionMessage, bool attemptReLease)
		{
			if (IsSilent)
				attemptReLease = false;

			bool thisNetValidLicensePossessionResult = true;

			// Uses configuredLicenseType, so a floating license that was configured but lost still
			// gets checked here.
			if (configuredLicenseType == LicenseType.NetworkFloating && isBorrowedLicense == false)
			{
				thisNetValidLicensePossessionResult = this.CheckActivationStatus(ref borrowExceptionMessage, false);
				// Silent mode cleared attemptReLease above, so no retry dialog can appear without
				// a UI.
				if ((thisNetValidLicensePossessionResult == false && attemptReLease == true))
				{
					bool outcome = false;
					RetryLicenseCheckoutMethod(ref borrowExceptionMessage, ref outcome);
					thisNetValidLicensePossessionResult = outcome;
				}
			}

			return thisNetValidLicensePossessionResult;
		}

		/// <summary>
		/// Builds a multi-line text report; any exception other than a missing license becomes a
		/// one-line error string instead of propagating.
		/// </summary>
		internal string BuildLicenseReport(bool isDevelopinglayoutt)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				string usingMessage = string.Format(TELBEZO.RET.AppLicensing.Resources.InformationAboutLicenseTypeFor, applicationName);
				sb.AppendLine(usingMessage);
				sb.AppendLine();
				bool hasSilentIPAddressSpecified = false;
				LicenseType licenseInUseType2 = licensingSettings.LicenseType;

				// Adds the server-start note only when the silent IP-based condition holds,
				// followed by the last-checked line.
				if (HasSilentLicensedByIPAddressFound(ref hasSilentIPAddressSpecified))
				{
					if (hasSilentIPAddressSpecified)
					{
						sb.Append(TELBEZO.RET.AppLicensing.Resources.NetworkLicenseFileSRLMFailedToStart + " ");
					}

					sb.AppendLine(TELBEZO.RET.AppLicensing.Resources.LastTimeInformationWasChecked);
					sb.AppendLine();
				}

				if (licensingSettings.LicenseType != LicenseType.Unknown)
				{
					try
					{
						// When the flag is true, detection reruns, which can open dialogs or
						// change the license fields; the reported type then comes from the
						// refreshed currentLicenseType.
						if (isDevelopinglayoutt == true)
						{
							DetectLicenseType();
							licenseInUseType2 = currentLicenseType;
						}
					}
					catch (LicenseNotFoundException ex)
					{
						// A missing license is noted in the report and the configured type is
						// still reported below.
						sb.AppendLine();
						sb.AppendLine(string.Format(TELBEZO.RET.AppLicensing.Resources.LicenseInformationChecksReportThatTypeResulted, licensingSettings.LicenseType.ToString(), ex.Message));
						sb.AppendLine();
					}
				}

				usingMessage = string.Format(TELBEZO.RET.AppLicensing.Resources.IsUsingLicenseType, licenseInUseType2.ToString());
				sb.AppendLine(usingMessage);

				// Floating licenses show server status, with the expiry date added when borrowed.
				// Trial licenses show remaining days, which can be zero on a virtual machine or
				// test environment without the marker.
				if (currentLicenseType == LicenseType.NetworkFloating)
				{
					string borrowMsg = TELBEZO.RET.AppLicensing.Resources.LicenseServerStatus;
					if (isBorrowedLicense == true)
					{
						borrowMsg = string.Format(TELBEZO.RET.AppLicensing.Resources.LicenseServerStatus2, ExpiryDateText);
					}
					sb.AppendLine(borrowMsg);
				}
				else if (currentLicenseType == LicenseType.Trial || licensingSettings.LicenseType == LicenseType.Trial)
				{
					string trialTimeReport = TELBEZO.RET.AppLicensing.Resources.FreeTrialRemaining + string.Format(TELBEZO.RET.AppLicensing.Resources.Left, RemainingTrialDays);
					sb.AppendLine(trialTimeReport);
				}

				sb.AppendLine();

				// Virtual-machine detection takes precedence; the test-environment details are
				// added only on a physical machine.
				if (Common.IsVirtualMachine())
				{
					sb.AppendLine(Common.FormatProductNotice());
					sb.AppendLine();
				}
				else if (Common.IsTestEnvironment())
				{
					sb.AppendLine(Common.FormatProductDetails());
					sb.AppendLine();
				}

				string reportTime = string.Format(TELBEZO.RET.AppLicensing.Resources.TimeNow, DateTime.Now.ToLongTimeString());
				sb.AppendLine(reportTime);

				return sb.ToString();
			}
			catch (Exception ex)
			{
				// The report method never throws; failures are folded into the returned text.
				return string.Format(TELBEZO.RET.AppLicensing.Resources.DuringTheLicensingCheckThisErrorRezulted, ex.Message);
			}
		}

		/// <summary>
		/// Creates the hidden eventing form once; later calls do nothing while it exists.
		/// </summary>
		internal void ShowEventingHandler()
		{
			if (_NetworkCommunicationsForm == null)
			{
				_NetworkCommunicationsForm = new frmEventingThreadHandler(this);
				// Places the form at 10000,10000, beyond typical screen bounds, so it exists
				// without appearing to the user.
				_NetworkCommunicationsForm.Location = new System.Drawing.Point(10000, 10000);
				_NetworkCommunicationsForm.Show();
			}
		}

		/// <summary>
		/// Safe to call repeatedly; the form is closed, disposed and set to null only when present.
		/// </summary>
		internal void CloseEventingHandler()
		{
			if (_NetworkCommunicationsForm != null)
			{
				_NetworkCommunicationsForm.Close();
				_NetworkCommunicationsForm.Dispose();
				_NetworkCommunicationsForm = null;
			}
		}

		#endregion Supporting Functions ##########################################
		#region Property handlers ###########################################

		internal bool IsSilent { get; set; }

		internal LicenseType CurrentLicenseType
		{
			get { return currentLicenseType; }
		}

		/// <summary>
		/// Reads false during a tick as well, because the elapsed handler stops the timer while it
		/// validates.
		/// </summary>
		internal bool IsHeartbeatEnabled
		{
			get
			{
				bool result = false;
				if (_NetworkConnectionCheck != null && _NetworkConnectionCheck.Enabled == true)
				{
					result = true;
				}
				return result;
			}
		}

		/// <summary>
		/// Starts from the manager's demo-day count and forces it to 0 on a virtual machine, or in
		/// a test environment, when the marker is absent. Example: 14 remaining days on a VM
		/// without the marker reads as 0, and SetAsTrialLicenseType_Part then throws.
		/// </summary>
		internal int RemainingTrialDays
		{
			get
			{
				int result = GetLicenseManager().DemoDaysRemaining;
				if (Common.IsVirtualMachine())
				{
					if (Common.IsMarkerPresent() == false)
					{
						result = 0;
					}
				}
				else
				{
					if (Common.IsTestEnvironment() == true && Common.IsMarkerPresent() == false)
					{
						result = 0;
					}
				}

				return result;
			}
		}

		/// <summary>
		/// True for any non-default type, including Unknown or Free if those differ from the
		/// default.
		/// </summary>
		internal bool HasLicense
		{
			get
			{
				if (currentLicenseType == default(LicenseType))
					return false;
				return true;
			}
		}

		/// <summary>
		/// Queries the current checkout handle; it is only meaningful while _RLMLicense is
		/// non-zero.
		/// </summary>
		internal int ActivationCount
		{
			get { return RLMWrapper.rlm_avail_count_Wrapper(this._RLMLicense); }
		}

		/// <summary>
		/// The checkout-expiry value is treated as a day count from today minus one: 5 gives the
		/// date four days from today, and 1 gives today.
		/// </summary>
		internal string ExpiryDateText
		{
			get
			{
				RLMWrapper.MarshalStringASCIz(RLMWrapper.rlm_set_password_Wrapper(_RLMLicense));
				int expiration = RLMWrapper.rlm_checkout_expires_Wrapper(_RLMLicense);
				DateTime expirationTime = DateTime.Today.AddDays(expiration - 1);
				return expirationTime.ToLongDateString();
			}
		}

		internal bool IsLicenseActive
		{
			get { return GetLicenseManager().IsActive; }
		}

		#endregion Property handlers ###########################################


		#region Supporting Functions ##############################################

		/// <summary>
		/// Opens the RLM context if needed, chooses the checkout filters, checks out one seat, and
		/// records whether it is borrowed. On a normal checkout or a borrow it sets
		/// NetworkFloating. On failure it clears the handle and type, and on the first failure per
		/// instance it tries the alternate license names for four specific products. The final
		/// message lists the server locations.
		/// </summary>
		internal void ActivateProductLicense(ProductInfo theActiveProductInfo, bool isCheckOutLicense, int maxBorrowDays, bool skipCheckoutBorrowIfNeeded, string overrideLicenseLocations, ref bool isSuccessful, ref string consoleMsg)
		{
			isSuccessful = false;
			consoleMsg = TELBEZO.RET.AppLicensing.Resources.FailedToStartUseErrorString;

			if (theActiveProductInfo == null)
				throw (new ArgumentNullException("activeProductInfo"));

			// overrideLicenseLocations is passed by ref, so the normalized server list becomes the
			// text appended to the final message.
			if (this._RLMContext == IntPtr.Zero)
			{
				InitializeFloatingLicenseUsage(ref overrideLicenseLocations);
			}

			BorrowedLicensesDS tblCheckedOuts = new BorrowedLicensesDS();

			// With the skip flag, an existing floating checkout is checked in first, so the new
			// checkout replaces it instead of taking a second seat.
			if (this.currentLicenseType == LicenseType.NetworkFloating & skipCheckoutBorrowIfNeeded == true)
			{
				ReleaseFloatingLicense();
				this.currentLicenseType = LicenseType.Unknown;
			}

			// A product that already has a borrow record gets the filter variant that includes the
			// license type.
			if (tblCheckedOuts.GetExistingRow(theActiveProductInfo) != null)
			{
				RLMWrapper.rlm_set_filter_Wrapper(TELBEZO.RET.AppLicensing.Resources.RLMCheckoutFilterLicTypeNetProdNameProdVersion1);
			}
			else
			{
				RLMWrapper.rlm_set_filter_Wrapper(TELBEZO.RET.AppLicensing.Resources.RLMCheckoutFilterNetProdNameProdVersion1);
			}

			if (isCheckOutLicense == true)
			{
				// Any non-zero day count, negative included, becomes a borrow filter. Zero returns
				// at once with isSuccessful false and no checkout attempted.
				if (maxBorrowDays != 0)
				{
					RLMWrapper.rlm_set_filter_Wrapper(TELBEZO.RET.AppLicensing.Resources.RLMCheckoutFilterMaxBorrowDays + maxBorrowDays.ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				else
				{
					isSuccessful = false;
					consoleMsg = TELBEZO.RET.AppLicensing.Resources.MaxBorrowDaysMustBeAtLeastOneDay;
					return;
				}

				// A borrow or return must start from no live checkout, so any current floating
				// seat is checked in here.
				if (this.currentLicenseType == LicenseType.NetworkFloating)
				{
					ReleaseFloatingLicense();
					this.currentLicenseType = LicenseType.Unknown;
				}
			}

			// The product license name is lower-cased before the checkout call, so mixed-case
			// names in ProductInfo check out the same feature.
			_RLMLicense = RLMWrapper.rlm_checkout_Wrapper(_RLMContext, theActiveProductInfo.ProductLicenseName.ToLowerInvariant(), theActiveProductInfo.ProductLicenseVersion, 1);
			int newLicenseStatus = RLMWrapper.rlm_status_Wrapper(_RLMLicense);
			int checkOutBorrowStatus = RLMWrapper.rlm_checkout_is_borrowed_Wrapper(_RLMLicense);
			// A borrowed checkout counts as success even when the status code is non-zero.
			this.isBorrowedLicense = (checkOutBorrowStatus != 0);

			if (isBorrowedLicense == true)
			{
				isSuccessful = true;
				consoleMsg = string.Empty;
			}
			else if (newLicenseStatus == 0)
			{
				isSuccessful = true;
			}

			else
			{
				isSuccessful = false;
				string stringMessageSetting = TELBEZO.RET.AppLicensing.Resources.FailedToStartUseErrorString;

				try
				{
					// The buffer is filled by the native error-string call; if that call fails,
					// the generic failure text stays in place.
					stringMessageSetting = RLMWrapper.MarshalStringASCIz(RLMWrapper.rlm_errstring_Wrapper(_RLMLicense, this._RLMContext, new byte[512]));
				}
				catch
				{
					// Do nothing here just generate string.
				}

				// Drops the failed handle so ReleaseFloatingLicense and CheckActivationStatus
				// treat the license as not checked out.
				_RLMLicense = IntPtr.Zero;
				currentLicenseType = LicenseType.Unknown;

				consoleMsg = string.Format(TELBEZO.RET.AppLicensing.Resources.KnownLicenseTypeCheckoutFailedMessag2, theActiveProductInfo.ProductLicenseName, stringMessageSetting);

				// For a failed borrow, a plain checkout is attempted as a fallback when the skip
				// flag is set, and the type is cleared again if that also fails. A failed return
				// uses its own message, except for the -100 day value.
				if (isCheckOutLicense == true)
				{
					if (maxBorrowDays > 0)
					{
						consoleMsg = string.Format(TELBEZO.RET.AppLicensing.Resources.NetworkSessionBulkLicenseCheckoutFailedMessage, theActiveProductInfo.ProductLicenseName, stringMessageSetting);

						if (skipCheckoutBorrowIfNeeded == true)
						{
							string doubleErrorResult = string.Empty;
							bool terminateStatus = false;
							ActivateProductLicense(theActiveProductInfo, false, 0, false, overrideLicenseLocations, ref terminateStatus, ref doubleErrorResult);

							if (terminateStatus == false)
								currentLicenseType = LicenseType.Unknown;
						}
					}
					else if (maxBorrowDays < 0 && maxBorrowDays != -100)
					{
						consoleMsg = string.Format(TELBEZO.RET.AppLicensing.Resources.BorrowedNetworkSessionBulkLicenseReturnFailedMessage, theActiveProductInfo.ProductLicenseName, stringMessageSetting);
					}
				}
			}

			// A positive borrow length adds a borrow-table row, a negative one removes it, and
			// every success sets NetworkFloating.
			if (isSuccessful == true)
			{
				consoleMsg = string.Empty;

				if (isCheckOutLicense == true)
				{
					if (maxBorrowDays > 0)
						tblCheckedOuts.AddEntryToBorrowedLicensesTable(productInfo, maxBorrowDays);
					else if (maxBorrowDays < 0)
						tblCheckedOuts.DeleteRecordFromBorrowTable(productInfo);
				}

				currentLicenseType = LicenseType.NetworkFloating;
			}
			else if (isAlternateNameTried == false)
			{
				// The alternate ProductInfo is built from the secondary code and the current
				// product. Each listed name maps to one or two fallback names tried in order, and
				// a success rewrites this.productInfo so later checkouts use the name that worked.
				ProductInfo alternativeActiveProductInfo = new ProductInfo(Common.GetSecondaryExpectedCode(), theActiveProductInfo);

				string doubleErrorResult = string.Empty;
				bool terminateStatus = false;

				// The recursive calls start with isAlternateNameTried still false, but the
				// fallback names match none of these branches, so recursion stops after one level.
				if (theActiveProductInfo.ProductLicenseName == "SESNCAD")
				{
					// Try a second time
					alternativeActiveProductInfo.ProductLicenseName = "SESNCADALL";
					ActivateProductLicense(alternativeActiveProductInfo, isCheckOutLicense, maxBorrowDays, skipCheckoutBorrowIfNeeded, overrideLicenseLocations, ref terminateStatus, ref doubleErrorResult);

					if (terminateStatus == true)
					{
						isSuccessful = true;
						consoleMsg = string.Empty;
						this.productInfo.ProductLicenseName = alternativeActiveProductInfo.ProductLicenseName;
					}
					else
					{
						// Try a third time
						alternativeActiveProductInfo.ProductLicenseName = "SEONEOLT";
						ActivateProductLicense(alternativeActiveProductInfo, isCheckOutLicense, maxBorrowDays, skipCheckoutBorrowIfNeeded, overrideLicenseLocations, ref terminateStatus, ref doubleErrorResult);

						if (terminateStatus == true)
						{
							isSuccessful = true;
							consoleMsg = string.Empty;
							this.productInfo.ProductLicenseName = alternativeActiveProductInfo.ProductLicenseName;
						}
					}

					// Set after the attempts regardless of outcome, so later failures on this
					// instance skip the alternates entirely.
					isAlternateNameTried = true;
				}

				if (theActiveProductInfo.ProductLicenseName == "SESNFAB")
				{
					// Try a second time
					alternativeActiveProductInfo.ProductLicenseName = "SESNFABALL";
					ActivateProductLicense(alternativeActiveProductInfo, isCheckOutLicense, maxBorrowDays, skipCheckoutBorrowIfNeeded, overrideLicenseLocations, ref terminateStatus, ref doubleErrorResult);

					if (terminateStatus == true)
					{
						isSuccessful = true;
						consoleMsg = string.Empty;
						this.productInfo.ProductLicenseName = alternativeActiveProductInfo.ProductLicenseName;
					}
					else
					{
						// Try a third time
						alternativeActiveProductInfo.ProductLicenseName = "SESNFABULT";
						ActivateProductLicense(alternativeActiveProductInfo, isCheckOutLicense, maxBorrowDays, skipCheckoutBorrowIfNeeded, overrideLicenseLocations, ref terminateStatus, ref doubleErrorResult);

						if (terminateStatus == true)
						{
							isSuccessful = true;
							consoleMsg = string.Empty;
							this.productInfo.ProductLicenseName = alternativeActiveProductInfo.ProductLicenseName;
						}
					}

					isAlternateNameTried = true;
				}

				if (theActiveProductInfo.ProductLicenseName == "SESNSCA")
				{
					// Try a second time
					alternativeActiveProductInfo.ProductLicenseName = "SESN";
					ActivateProductLicense(alternativeActiveProductInfo, isCheckOutLicense, maxBorrowDays, skipCheckoutBorrowIfNeeded, overrideLicenseLocations, ref terminateStatus, ref doubleErrorResult);

					if (terminateStatus == true)
					{
						isSuccessful = true;
						consoleMsg = string.Empty;
						this.productInfo.ProductLicenseName = alternativeActiveProductInfo.ProductLicenseName;
					}

					isAlternateNameTried = true;
				}

				if (theActiveProductInfo.ProductLicenseName == "SESNPMA")
				{
					// Try a second time
					alternativeActiveProductInfo.ProductLicenseName = "SESNULT";
					ActivateProductLicense(alternativeActiveProductInfo, isCheckOutLicense, maxBorrowDays, skipCheckoutBorrowIfNeeded, overrideLicenseLocations, ref terminateStatus, ref doubleErrorResult);

					if (terminateStatus == true)
					{
						isSuccessful = true;
						consoleMsg = string.Empty;
						this.productInfo.ProductLicenseName = alternativeActiveProductInfo.ProductLicenseName;
					}

					isAlternateNameTried = true;
				}
			}

			// After a success the message is empty and nothing is appended; failures list the
			// normalized server locations.
			if (consoleMsg.Trim().Length > 0)
			{
				consoleMsg = consoleMsg + string.Format(TELBEZO.RET.AppLicensing.Resources.LicenseServerLocations, overrideLicenseLocations);
			}
		}

		internal string NormalizeLicenseServerPaths(string locationOfLicenses)
		{
			string result = string.Empty;

			string[] locations = locationOfLicenses.Split(';');
			bool isRooted = false;

			foreach (string item in locations)
			{
				if (string.IsNullOrEmpty(item) == false && string.IsNullOrEmpty(item.Trim()) == false)
				{
					try
					{
						// Path.IsPathRooted can throw on malformed text, so such entries are
						// treated as server names.
						isRooted = Path.IsPathRooted(item);
					}
					catch
					{
						isRooted = false;
					}

					// Quoting keeps a path containing a space from being split into two entries.
					if (isRooted == true)
					{
						if (item.Contains(" "))
							result = result + "\"" + item + "\" ";
						else
							result = result + item + " ";
					}
					else
					{
						// Entries that already carry @ are kept as written.
						if (item.Contains("@") == false)
							result = result + "@" + item + " ";
						else
							result = result + item + " ";
					}
				}
			}

			// Only trailing semicolons are trimmed; the trailing space added after each entry
			// remains.
			result = result.TrimEnd(';');

			return result;
		}

		/// <summary>
		/// Opens a new RLM context against the given server list, falling back to the stored
		/// LicenseServerPaths when that list is blank. The normalized list is written back through
		/// the ref parameter.
		/// </summary>
		private void InitializeFloatingLicenseUsage(ref string floatingServerWhiteSpaceDelimitedList)
		{
			// Closing an existing context also resets currentLicenseType to Unknown and drops the
			// heartbeat timer.
			if (_RLMContext != IntPtr.Zero)
				TerminateConnectionsToRLMAndCleanup();

			if (_RLMContextLicenseDatFolderSet == false)
			{
				RLMWrapper.rlm_set_lic_file_Wrapper(this.installationFolder);
				_RLMContextLicenseDatFolderSet = true;
			}

			// Whitespace-only input counts as blank, so a caller passing null or "  " uses the
			// settings value.
			if (string.IsNullOrEmpty(floatingServerWhiteSpaceDelimitedList) == true
				 || string.IsNullOrEmpty(floatingServerWhiteSpaceDelimitedList.Trim()) == true)
			{
				floatingServerWhiteSpaceDelimitedList = this.licensingSettings.LicenseServerPaths;
			}

			floatingServerWhiteSpaceDelimitedList = NormalizeLicenseServerPaths(floatingServerWhiteSpaceDelimitedList);

			// Create context
			string licenseFolderPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			string program_Name = Common.GetDefaultCode();

			// The server-list filter must be set before rlm_init_Wrapper so the new context sees
			// it.
			RLMWrapper.rlm_set_filter_Wrapper(TELBEZO.RET.AppLicensing.Resources.NetWork0To5RLMContextServerListOf + floatingServerWhiteSpaceDelimitedList);

			// The context is created with the executing assembly's folder and the default code as
			// the program name.
			_RLMContext = RLMWrapper.rlm_init_Wrapper(null, licenseFolderPath, program_Name);
			int initializeCode = RLMWrapper.rlm_errstatus_Wrapper(_RLMContext);
			// Any non-zero init status throws with the numeric code, and the context handle is
			// left set.
			if (initializeCode != 0)
				throw new Exception(string.Format(TELBEZO.RET.AppLicensing.Resources.NetWork0To5ErrorWithCode, initializeCode));
		}

		/// <summary>
		/// Each step has its own try so a failure in one does not skip the rest. The heartbeat
		/// timer is stopped and set to null without being disposed, a live floating seat is checked
		/// in, the context is closed, and the type always ends as Unknown.
		/// </summary>
		private void TerminateConnectionsToRLMAndCleanup()
		{
			try
			{
				if (_NetworkConnectionCheck != null)
				{
					_NetworkConnectionCheck.Stop();
					_NetworkConnectionCheck = null;
				}
			}
			catch
			{
				// Do nothing here
			}

			try
			{
				// Repeats ReleaseFloatingLicense's own preconditions.
				if (_RLMContext != IntPtr.Zero && _RLMLicense != IntPtr.Zero && currentLicenseType == LicenseType.NetworkFloating)
				{
					ReleaseFloatingLicense();
				}
			}
			catch (Exception)
			{
				// Do nothing here
			}

			try
			{
				if (_RLMContext != IntPtr.Zero)
				{
					RLMWrapper.rlm_close_Wrapper(_RLMContext);
					_RLMContext = IntPtr.Zero;
				}
			}
			catch (Exception)
			{
				// Do nothing here
			}
			finally
			{
				// Runs even when closing fails, so callers can rely on Unknown afterwards.
				currentLicenseType = LicenseType.Unknown;
			}
		}

		/// <summary>
		/// The silent check runs only for its side effects; any exception is ignored and Free is
		/// always returned.
		/// </summary>
		private LicenseType DetectLicenseType_AutoCAD()
		{
			try
			{
				GetLicenseManager().CheckLicenseSilent();
			}
			catch
			{
				// Do nothing here do not throw an Exception here ok.
			}

			return LicenseType.Free;
		}

		/// <summary>
		/// Both outputs are always equal: true only when the marker file is absent from the common
		/// data folder and the machine's domain name matches one of three fixed names. The
		/// comparison is case-insensitive through ToUpperInvariant.
		/// </summary>
		private bool HasSilentLicensedByIPAddressFound(ref bool hasSilentIPAddressSpecified)
		{
			bool result = false;
			hasSilentIPAddressSpecified = false;

			// The marker file's presence turns the domain check off.
			if (File.Exists(Path.Combine(Common.GetCommonDataFolder(), TELBEZO.RET.AppLicensing.Resources.SilentLicensingMarkerFileName)) == false)
			{
				string netIPGlobalPropertiesIPDomainName2 = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName;

				if (netIPGlobalPropertiesIPDomainName2.ToUpperInvariant() == "FIRSTCLIENT.EXAMPLE"
					|| netIPGlobalPropertiesIPDomainName2.ToUpperInvariant() == "SECONDCLIENT.EXAMPLE"
					|| netIPGlobalPropertiesIPDomainName2.ToUpperInvariant() == "THIRDCLIENT.EXAMPLE")
				{
					result = true;
					hasSilentIPAddressSpecified = true;
				}
			}

			return result;
		}

		/// <summary>
		/// Dispatches on the configured type, setting configuredLicenseType and, through the
		/// SetAs…_Part helpers, currentLicenseType. Failures surface as LicenseNotFoundException or
		/// other exceptions for CheckLicense to handle.
		/// </summary>
		private LicenseType DetectLicenseType()
		{
			bool hasSilentIPAddressSpecified = false;
			// The silent IP-based condition sets NodeLocked directly, with no activation check.
			if (HasSilentLicensedByIPAddressFound(ref hasSilentIPAddressSpecified) == true)
			{
				this.currentLicenseType = LicenseType.NodeLocked;
				return LicenseType.NodeLocked;
			}

			this.configuredLicenseType = licensingSettings.LicenseType;

			switch (configuredLicenseType)
			{
				case LicenseType.Trial:
					SetAsTrialLicenseType_Part();

					// The reminder shows once per application name per process. The name is
					// recorded only when the dialog was not suppressed, so a suppressed reminder
					// can show on a later call.
					if (IsSilent == false && Common.EntryList.Contains(this.applicationName) == false)
					{
						frmTrialLicenseDaysRemaining trialMsgForm = new frmTrialLicenseDaysRemaining(this);
						if (frmTrialLicenseDaysRemaining.IsDialogSuppressed == false)
						{
							trialMsgForm.ShowDialog(ownerWindow);
							Common.EntryList.Add(this.applicationName);
						}
					}

					return currentLicenseType;

				case LicenseType.NodeLocked:
					SetAsNodeLockedLicenseType_Part();
					return currentLicenseType;

				case LicenseType.NetworkFloating:
					// Points RLM at the installation folder once before the floating checkout.
					if (_RLMContextLicenseDatFolderSet == false)
					{
						RLMWrapper.rlm_set_lic_file_Wrapper(this.installationFolder);
						_RLMContextLicenseDatFolderSet = true;
					}

					SetAsNetworkFloatingLicenseType_Part(null);
					return currentLicenseType;

				default:
					// An unknown type cannot be resolved without dialogs, so silent mode throws
					// here.
					if (IsSilent == true)
						throw (new Exception(TELBEZO.RET.AppLicensing.Resources.NodeLockDetectionUnKnown));

					if (HasLicense == false)
					{
						MessageBox.Show(string.Format(TELBEZO.RET.AppLicensing.Resources.FailedToFindLicensingInformationMesg, this.applicationName), TELBEZO.RET.AppLicensing.Resources.LicenseInformationNotFoundCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						throw (new LicenseNotFoundException(TELBEZO.RET.AppLicensing.Resources.ActivateLicenseLicenseTypeNotSpecified));
					}

					// Lets the user pick a type; if the type is still Unknown afterwards, the
					// detection fails.
					ChangeLicenseType();

					if (currentLicenseType == LicenseType.Unknown)
						throw (new LicenseNotFoundException(TELBEZO.RET.AppLicensing.Resources.FailedToDetectTheLicenseType));

					return currentLicenseType;
			}
		}

		/// <summary>
		/// Built lazily from the current productId and reused afterwards, so a productId change
		/// made outside ShowActivationDialog does not rebuild it.
		/// </summary>
		internal TELBEZO.Licensing.LicenseManager GetLicenseManager()
		{
			if (m_TELBEZOLicensingManager == null)
			{
				m_TELBEZOLicensingManager = new TELBEZO.Licensing.LicenseManager(this.productId, Common.LicenseKeyLength);
			}
			return m_TELBEZOLicensingManager;
		}

		/// <summary>
		/// Does nothing unless a context exists, a checkout handle exists and the type is
		/// NetworkFloating. A borrowed checkout meets these conditions too and is checked in here.
		/// </summary>
		private void ReleaseFloatingLicense()
		{
			if (_RLMContext != IntPtr.Zero && _RLMLicense != IntPtr.Zero && currentLicenseType == LicenseType.NetworkFloating)
			{
				RLMWrapper.rlm_checkin_Wrapper(_RLMLicense);
				currentLicenseType = LicenseType.Unknown;
				isBorrowedLicense = false;
				StopHeartbeat();
				_RLMLicense = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Validates the live checkout. On any result other than valid it checks the seat in and
		/// tries a fresh checkout, returning true if that succeeds. Exceptions become false with
		/// the full exception text in consoleMsg.
		/// </summary>
		private bool CheckActivationStatus(ref string consoleMsg, bool isTimerCheck)
		{
			bool result = false;

			try
			{
				// Timer checks keep the caller's message as it is instead of resetting it to the
				// generic failure text.
				if (isTimerCheck == false)
				{
					consoleMsg = TELBEZO.RET.AppLicensing.Resources.FailedToStartUseErrorString;
				}

				if (this.currentLicenseType != LicenseType.NetworkFloating)
				{
					consoleMsg = string.Format(TELBEZO.RET.AppLicensing.Resources.CheckActivationStatusErrorBadLicenseType, this.currentLicenseType.ToString());
					return false;
				}

				// A borrowed license is treated as valid without contacting the server.
				if (isBorrowedLicense == true)
				{
					consoleMsg = TELBEZO.RET.AppLicensing.Resources.CheckActivationStatusAllLicensesAreTaken;
					return true;
				}

				if (currentLicenseType == LicenseType.NetworkFloating)
				{
					if (_RLMContext == IntPtr.Zero)
					{
						consoleMsg = TELBEZO.RET.AppLicensing.Resources.CheckActivationStatusLicenseInfoLost;
						return false;
					}

					// On a timer check, a missing handle is not an immediate failure: j stays
					// int.MinValue and the re-checkout below runs.
					if (_RLMLicense == IntPtr.Zero && isTimerCheck == false)
					{
						consoleMsg = TELBEZO.RET.AppLicensing.Resources.CheckActivationStatusLicenseCheckOutNotDone;
						return false;
					}

					int j = int.MinValue;
					if (_RLMLicense != IntPtr.Zero)
					{
						j = RLMWrapper.rlm_validate_Wrapper(this._RLMLicense);
					}

					// Only these two negative codes and 0 get their own messages; any other code
					// keeps the earlier message and still leads to the re-checkout below.
					if (j == -21)
					{
						consoleMsg = TELBEZO.RET.AppLicensing.Resources.CheckActivationStatusLicensingInUse;
					}
					else if (j == -20)
					{
						consoleMsg = TELBEZO.RET.AppLicensing.Resources.CheckActivationStatusLicensingRequestJustSent;
					}
					else if (j == 0)
					{
						// Only a direct successful validation refreshes the timestamp; a
						// successful re-checkout below returns true without refreshing it.
						_LastNetworkSuccessConnection = DateTime.Now;
						consoleMsg = TELBEZO.RET.AppLicensing.Resources.CheckActivationStatusLicensingInUseSuccessful;
						result = true;
					}

					// The failed seat is checked in before the re-checkout so the retry does not
					// hold two seats.
					if (j != 0)
					{
						try
						{
							RLMWrapper.rlm_checkin_Wrapper(this._RLMLicense);
						}
						catch
						{
							// Do nothing here
						}

						bool isSuccessful = false;
						string cocatenatedMessage = string.Empty;
						// Without the skip flag the live type is not released first; a failure
						// leaves currentLicenseType at Unknown.
						ActivateProductLicense(this.productInfo, false, 0, false, null, ref isSuccessful, ref cocatenatedMessage);

						if (isSuccessful == true)
						{
							consoleMsg = TELBEZO.RET.AppLicensing.Resources.CheckActivationStatusSuccessLicenseReturned;
							result = true;
						}
						else
						{
							consoleMsg = cocatenatedMessage;
							result = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				consoleMsg = ex.ToString();
				return false;
			}

			return result;
		}

		/// <summary>
		/// The retry form decides both outputs. If the form itself throws, the result is false and
		/// the message holds the exception text.
		/// </summary>
		private void RetryLicenseCheckoutMethod(ref string retryExceptionResult, ref bool terminateRetryConnection)
		{
			terminateRetryConnection = false;
			try
			{
				frmRetryFloatingLicense retryFloatingForm = new frmRetryFloatingLicense(this, retryExceptionResult);
				retryFloatingForm.ShowDialog(ownerWindow);

				retryExceptionResult = retryFloatingForm.F_PublicRetryException;
				terminateRetryConnection = retryFloatingForm.F_TerminateRetryConnection;
			}
			catch (Exception ex)
			{
				terminateRetryConnection = false;
				retryExceptionResult = ex.ToString();
			}
		}

		/// <summary>
		/// Throws LicenseNotFoundException when no trial days remain, picking the VM-specific
		/// notice only on a virtual machine without the marker. Otherwise it sets both types to
		/// Trial and clears the borrowed flag.
		/// </summary>
		private void SetAsTrialLicenseType_Part()
		{
			if (RemainingTrialDays <= 0)
			{
				LicenseNotFoundException theEx = null;

				if (Common.IsVirtualMachine())
				{
					if (Common.IsMarkerPresent() == true)
					{
						theEx = new LicenseNotFoundException(TELBEZO.RET.AppLicensing.Resources.SolidSilentLicensingFreeTrialDaysLeftDone);
					}
					else
					{
						theEx = new LicenseNotFoundException(Common.FormatProductNotice());
					}
				}
				else
				{
					theEx = new LicenseNotFoundException(TELBEZO.RET.AppLicensing.Resources.SolidSilentLicensingFreeTrialDaysLeftDone);
				}

				throw (theEx);

			}

			// Disposition Flags
			configuredLicenseType = LicenseType.Trial;
			// Reached only with at least one remaining day.
			currentLicenseType = LicenseType.Trial;
			this.isBorrowedLicense = false;
		}

		/// <summary>
		/// An inactive license prompts the activation dialog, or throws at once in silent mode.
		/// Both types become NodeLocked only after the manager reports active or activation
		/// succeeds.
		/// </summary>
		private void SetAsNodeLockedLicenseType_Part()
		{
			if (GetLicenseManager().IsActive == false)
			{
				if (IsSilent == true)
				{
					throw (new LicenseNotFoundException(TELBEZO.RET.AppLicensing.Resources.LicenseTypeDetectionFailed));
				}

				bool activationNeeded = false;
				string stringResultMessage = string.Empty;

				// The first ref output actually holds the activation's success flag despite its
				// name.
				ShowActivationDialog(ref activationNeeded, ref stringResultMessage);

				if (activationNeeded == false)
				{
					// A cancelled dialog leaves an empty message, which is replaced with the
					// generic activation-failed text when the license is still inactive.
					if (stringResultMessage == string.Empty && IsLicenseActive == false)
					{
						stringResultMessage = TELBEZO.RET.AppLicensing.Resources.SetAsNodeLockLicenseTypeActivateFail;
					}

					throw (new LicenseNotFoundException(stringResultMessage));
				}
			}

			this.configuredLicenseType = LicenseType.NodeLocked;
			this.currentLicenseType = LicenseType.NodeLocked;
			this.isBorrowedLicense = false;
		}

		/// <summary>
		/// Checks out with the skip flag so any existing floating seat is replaced. A null
		/// serverLocation uses the stored server paths.
		/// </summary>
		private void SetAsNetworkFloatingLicenseType_Part(string serverLocation)
		{
			bool isSuccessful = false;
			string concludingMessage = string.Empty;

			ActivateProductLicense(productInfo, false, 0, true, serverLocation, ref isSuccessful, ref concludingMessage);
			if (isSuccessful == false)
				throw (new LicenseNotFoundException(string.Format(TELBEZO.RET.AppLicensing.Resources.FloatingLicenseCheckoutFailed, concludingMessage)));

			// A borrowed checkout needs no heartbeat because it is valid offline.
			if (retryFloatingOnFailure && isBorrowedLicense == false)
			{
				StartHeartbeat();
			}
		}

		/// <summary>
		/// Errors never escape; a failed pre-fill leaves the form blank.
		/// </summary>
		private void SetActivationFormOptions(TELBEZO.Licensing.ActivationForm theActivationForm)
		{
            if (theActivationForm == null)
                return;

			try
			{
				if (productInfo.AllProductIDsInSuite != null)
				{
					if (productInfo.AllProductIDsInSuite.Count > 0)
					{
						TELBEZO.Licensing.LicenseManagerUtils OneInstanceOnly = Common.GetLicenseManager();

						string currentPrefillUser = string.Empty;
						string currentPrefillSerial = string.Empty;

						// Removes duplicate IDs while sorting ascending; for example, the suite
						// list {5, 3, 5, 9} becomes keys 3, 5, 9.
						SortedList<int, int> theCheckOnlyOnceList = new SortedList<int, int>();

						foreach (int i in productInfo.AllProductIDsInSuite)
						{
							if (!theCheckOnlyOnceList.Keys.Contains(i))
								theCheckOnlyOnceList.Add(i, i);
						}

						// IDs are tried from highest to lowest, 9 then 5 then 3 in the example,
						// and the first ID with both a non-blank user and a non-blank serial wins.
						foreach (int i in theCheckOnlyOnceList.Values.ToArray().AsEnumerable().Reverse())
						{
							try
							{
								OneInstanceOnly.GetExistingLicenseInfo(i, out currentPrefillUser, out currentPrefillSerial);
								// Both values must be non-blank; a license with only one of them
								// is skipped.
								if (!string.IsNullOrEmpty(currentPrefillUser) && !string.IsNullOrEmpty(currentPrefillUser.Trim()) &&
									!string.IsNullOrEmpty(currentPrefillSerial) && !string.IsNullOrEmpty(currentPrefillSerial.Trim()))
								{
									theActivationForm.User = currentPrefillUser;
                                    theActivationForm.Serial = currentPrefillSerial;
									return;
								}
							}
							catch
							{
                                // Do nothing here
                            }
						}
					}
				}
			}
			catch
			{
                // Do nothing
            }
		}

		/// <summary>
		/// Forwards to the parent manager, which is never null after construction.
		/// </summary>
		internal virtual void OnLicenseLost(LicenseLostEventArgs e)
		{
			ParentLicenseManager.OnLicenseLost(e);
		}

		/// <summary>
		/// Runs on the timer's thread. For a non-borrowed floating license it pauses the timer,
		/// validates, and either restarts it or declares the license lost once the time since the
		/// last success exceeds the detection window. All exceptions are swallowed so the timer
		/// thread never faults.
		/// </summary>
		private void NetworkConnectionCheckElapsedMethod(object sender, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				if (currentLicenseType == LicenseType.NetworkFloating && isBorrowedLicense == false)
				{
					bool licenseLost = false;

					// Stopping first keeps a slow validation from overlapping the next tick.
					if (_NetworkConnectionCheck != null)
						_NetworkConnectionCheck.Stop();

					string consoleMsg = string.Empty;
					if (CheckActivationStatus(ref consoleMsg, true) == false)
					{
						// A failed re-checkout sets the type to Unknown; restoring NetworkFloating
						// keeps the next tick's entry test true so checking continues until the
						// window expires.
						currentLicenseType = LicenseType.NetworkFloating;

						// A null timestamp counts as int.MaxValue seconds, so it always exceeds
						// the window.
						int secondsSinceLastSuccess = int.MaxValue;
						if (_LastNetworkSuccessConnection.HasValue)
						{
							secondsSinceLastSuccess = (int)(DateTime.Now - _LastNetworkSuccessConnection.Value).TotalSeconds;
						}

						// Example: last success 310 seconds ago against the 300-second window
						// declares the license lost; 290 seconds keeps retrying.
						if (secondsSinceLastSuccess > _NetworkConnectionLostDetectionTime)
						{
							licenseLost = true;

							// Without the hidden eventing form, a lost license is not reported
							// anywhere; the heartbeat just stops.
							if (_NetworkCommunicationsForm != null)
							{
								LicenseLostEventArgs lostArgs = new LicenseLostEventArgs();
								lostArgs.ConnectionLostTime = DateTime.Now;
								try
								{
									_NetworkCommunicationsForm.HandleLicenseLost(ref lostArgs);
								}
								catch
								{
									// Do nothing here
								}
							}
						}
					}

					// The timer restarts only if no other call has set it to null meanwhile;
					// otherwise the heartbeat state is fully cleared.
					if (licenseLost == false)
					{
						if (_NetworkConnectionCheck != null)
							_NetworkConnectionCheck.Start();
						else
							StopHeartbeat();
					}
					else
					{
						StopHeartbeat();
					}
				}
			}
			catch
			{
				// Do nothing here
			}
		}

		#endregion Supporting Functions ##########################################
	}
}
