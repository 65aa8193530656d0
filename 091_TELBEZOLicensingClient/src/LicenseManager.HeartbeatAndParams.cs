using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using TELBEZO.Accounts.Shared;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.CloudSharedLicensing.Client;
using TELBEZO.CloudSharedLicensing.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Products.Data;
using TELBEZO.Products.Shared;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// This is the workhorse class for licensing.  This class manages the licensing for TELBEZO tools.
	/// </summary>
	public partial class LicenseManager : IDisposable
	{
		/// <summary>        
		/// Handles the heartbeat timer.  When a network floating license is in use and too much time has passed
		/// since the last successful heartbeat, the license lost notification is raised.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HeartbeatService_Elapsed(object e, System.Timers.ElapsedEventArgs o)
		{
			// This tag appears in every log entry written by this handler.
			string am = "LicenseManager.heartbeatService_Eleapsed";
			try
			{
				//	Only execute heartbeats when running a network (or session) floating licensing model.
				if (IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK == LicenseType.NetworkFloating && !CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE)
				{
					bool an = false;
					if (MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG != null)
					{
						// The timer is stopped while this handler runs so that a slow check cannot
						// overlap the next tick. Every path that does not throw then either
						// restarts or stops it.
						MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG.Stop();
					}

					//	Check to see if we are the conducting heartbeats
					string ao = string.Empty;
					// The timeout check runs only when this call returns false. When it returns
					// true, the elapsed-time test is skipped and the timer is simply restarted.
					if (!NOKDLKOCPMJPGGGABEBNDDILPIAOEAJLKMHC(ref ao, true))
					{
						// Assigns the same value that the enclosing condition already required, so
						// the license type is unchanged on this path.
						IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK = LicenseType.NetworkFloating;

						//	Either the conductor process WAS NOT determined, or the conductor process WAS determined,
						//	but it was determined to be this tool, and not some other tool.  Either way, we will be
						//	taking the conductor role this go-round.
						#region Interval Determination

						int ap = Int32.MaxValue;

						//	Determine the amount of time the last successful heartbeat occured
						if (CJNNENLNICJOJCDLJCLPDLPGLKKFDHMENOLM.HasValue)
						{
							// Seconds since the last successful heartbeat, truncated to a whole
							// number. Example: a heartbeat 95.8 seconds ago gives 95. If no
							// heartbeat has ever succeeded, the value stays at Int32.MaxValue, so
							// the threshold test below always counts as lost.
							ap = (int)(DateTime.Now - CJNNENLNICJOJCDLJCLPDLPGLKKFDHMENOLM.Value).TotalSeconds;
						}

						#endregion

						//	See if enough time elapsed since our last successful heartbeat
						if (ap > LLBHLCKKPMPFNEGFGJLOAHMEPNBAGOOONKBN)
						{
							// Setting this flag sends control to
							// StopNetworkFloatingLicensingHeartbeats instead of restarting the
							// timer, so a lost license raises the notification once and then stops
							// the heartbeat cycle.
							an = true; //  We don't want to reset our heartbeat on our way out, since there is no guarantee that we can continue to execute heartbeats.

							#region Connection Lost!
							// With no handler attached, the loss is not reported, but the
							// heartbeats are still stopped because the flag is already set.
							if (AGOKANBGFBABAMENHGOLAEHNAHFAJCOAEKNO != null)
							{
								LicenseLostEventArgs ar = new LicenseLostEventArgs();
								ar.ConnectionLostTime = DateTime.Now;

								try
								{
									Common.LogMessage(am, "Heartbeat failed. " + "LicenseLostEventHandler to be invoked.", SeverityLevel.Error);
									// The handler is wrapped in its own empty catch so that an
									// exception thrown by the subscriber cannot reach the outer
									// catch. The timer is still stopped below either way.
									AGOKANBGFBABAMENHGOLAEHNAHFAJCOAEKNO.HeartbeatReportsNoLicense(ref ar);
								}
								catch
								{
								}
							}

							#endregion
						}
					}

					// This runs only for a network floating license. For any other license type
					// the timer stopped above is never touched, and it also stays stopped if an
					// exception reaches the outer catch, because the restart below is skipped.
					if (!an)
					{
						if (MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG != null)
						{
							MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG.Start(); // start timer
						}
						else
						{
							// With no timer object there is nothing to restart, so the heartbeat
							// stop routine is called instead.
							StopNetworkFloatingLicensingHeartbeats(); // stop timer and keep going.
						}
					}
					else
					{
						StopNetworkFloatingLicensingHeartbeats(); // stop timer and keep going.
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged rather than rethrown because this runs on a timer
				// callback. An unhandled exception there would not reach any caller.
				Common.LogMessage(am, "Unexpected error handling CloudManager heartbeats.  Error: " + ex.Message, SeverityLevel.Error);
			}
		}

		/// <summary>        
		/// Whenever the heartbeat service loses a network or session floating license, this method will be called.  
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void OnNetworkFloatingLicenseLost(LicenseLostEventArgs e)
		{
			Common.LogMessage("LicenseManager.OnNetworkFloatingLicenseLost", "TELBEZO Cloud Licensing heartbeat denied.  CloudLicenseLostEventHandler to be invoked", SeverityLevel.Critical);
			// The handler is invoked without a null check, so any exception from it goes back to
			// the caller of this method.
			OOBHNFPLNPFFJIFIIAIJFNFKHMCENANFGBFP(this, e);
		}
	}
	//	Structure that encapsulates licensing specific data.
	public class LicenseManagerParams
	{
		/// <summary>
		/// Creates an instance with default values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseManagerParams()
		{
		}

		/// <summary>
		/// Constructor to use for use when calling tools from C#, VB.NET, or other tool that doesn't expose parameters.
		/// </summary>
		/// <param name="toolID">The unique ID for your tool.  A list of allocated IDs is available internally at TELBEZO</param>
		/// <param name="productDataFolder">The name of the licensing folder associated with this tool (i.e. "SuperTool")</param>
		/// <param name="authenticationEnvironment">Whether this is a development or production run of the tool.</param>
		/// <param name="TELBEZOEnvironment">The TELBEZO Environment that the code is calling.  This is no longer used anywhere, so this parameter is effectively disregarded.</param>
		/// <param name="autodeskVersionNumber">The Autodesk version number (2011, 2012, etc.).  This should be passed, if relevant, to allow for permissions filtering</param>
		/// <param name="autodeskVersionBuild">The Autodesk version build (W.25.0.0.55) being used (i.e. "W.25.0.0.55").  This is primarily used when consulting TELBEZO's website for error reporting</param>
		/// <param name="autodeskLanguage">The Autodesk language (i.e. "English"). This is primarily used when consulting TELBEZO's website for error reporting</param>
		/// <param name="ownerForm">This should either be blank or the owner window handle</param>
		/// <param name="callingAssembly">This can be blank or the "calling" assembly (mainly because C# doesn't have a concept of grabbing the calling assembly!)</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete("This constructor is obsolete.  Please use the constructor that specifies user permissions.")]
		public LicenseManagerParams(Guid toolID, string productDataFolder,
			AuthenticationEnvironment authenticationEnvironment,
			TelbezoEnvironment TELBEZOEnvironment, string autodeskVersionNumber = "",
			string autodeskVersionBuild = "", string autodeskLanguage = "",
			Assembly callingAssembly = null, object ownerForm = null)
		{
			// ToolID and ProductDataFolder are stored as given, and null is not rejected. The
			// three permission flags keep their default value of true under this obsolete
			// overload.
			this.ToolID = toolID;
			this.ProductDataFolder = productDataFolder;
			this.AutodeskVersionNumber = autodeskVersionNumber;
			this.AutodeskVersionBuild = autodeskVersionBuild;
			this.AutodeskLanguage = autodeskLanguage;
			this.CallingAssembly = callingAssembly;
			this.OwnerForm = ownerForm;
			this.AuthenticationEnvironment = authenticationEnvironment;
			this.TELBEZOEnvironment = TELBEZOEnvironment;
		}

		/// <summary>
		/// Constructor to replcace the now obsolete constructor above.  This constructor allows more permissions parameters to be specified that allow for finer grained license model filtering by a calling tool.
		/// </summary>
		/// <param name="toolID">The unique ID for your tool.  A list of allocated IDs is available internally at TELBEZO</param>
		/// <param name="productDataFolder">The name of the licensing folder associated with this tool (i.e. "SuperTool")</param>
		/// <param name="authenticationEnvironment">Whether this is a development or production run of the tool.</param>
		/// <param name="TELBEZOEnvironment">The TELBEZO Environment that the code is calling.  This is no longer used anywhere, so this parameter is effectively disregarded.</param>
		/// <param name="autodeskVersionNumber">The Autodesk version number (2011, 2012, etc.).  This should be passed, if relevant, to allow for permissions filtering</param>
		/// <param name="autodeskVersionBuild">The Autodesk version build (W.25.0.0.55) being used (i.e. "W.25.0.0.55").  This is primarily used when consulting TELBEZO's website for error reporting</param>
		/// <param name="autodeskLanguage">The Autodesk language (i.e. "English"). This is primarily used when consulting TELBEZO's website for error reporting</param>
		/// <param name="ownerForm">This should either be blank or the owner window handle</param>
		/// <param name="callingAssembly">This can be blank or the "calling" assembly (mainly because C# doesn't have a concept of grabbing the calling assembly!)</param>
		/// <param name="userIsAllowedToChangeLicenseSettings">If true, the user will be allowed to call out to the license server and change licensing settings.  Typically, this is false for reader tools and true for more advanced tools.</param>
		/// <param name="userIsAllowedToBorrowALicense">If true, the user will be allowed to borrow a local floating license.  Typically, this is false for reader tools and true for more advanced tools.</param>
		/// <param name="userIsAllowedToBuyNow">If true, the user will be allowed to buy this tool.  Typically, this is true for reader tools and false for more advanced tools.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseManagerParams(Guid toolID, string productDataFolder,
			AuthenticationEnvironment authenticationEnvironment,
			TelbezoEnvironment TELBEZOEnvironment, string autodeskVersionNumber,
			string autodeskVersionBuild, string autodeskLanguage,
			Assembly callingAssembly = null, object ownerForm = null,
			bool userIsAllowedToChangeLicenseSettings = true,
			bool userIsAllowedToBorrowALicense = true,
			bool userIsAllowedToBuyNow = true)
		{
			// Every argument is copied directly to its property. No validation is done, so null
			// strings and Guid.Empty pass through unchanged.
			this.ToolID = toolID;
			this.ProductDataFolder = productDataFolder;
			this.AutodeskVersionNumber = autodeskVersionNumber;
			this.AutodeskVersionBuild = autodeskVersionBuild;
			this.AutodeskLanguage = autodeskLanguage;
			this.CallingAssembly = callingAssembly;
			this.OwnerForm = ownerForm;
			this.AuthenticationEnvironment = authenticationEnvironment;
			this.TELBEZOEnvironment = TELBEZOEnvironment;
			this.UserIsAllowedToChangeLicenseSettings = userIsAllowedToChangeLicenseSettings;
			this.UserIsAllowedToBorrowALicense = userIsAllowedToBorrowALicense;
			this.UserIsAllowedToBuyNow = userIsAllowedToBuyNow;
		}

		/// <summary>
		/// Convert the instance to a string that spells out member values
		/// </summary>
		/// <returns>A string representing this instance.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// The empty catch means a failure partway through returns the lines built so far
			// rather than throwing. This keeps ToString usable for logging.
			try
			{
				sb.AppendLine("ToolID: " + ToolID.ToString());

				sb.Append("Product Data Folder: ");

				// Null string members print as "Null". An empty string prints nothing after the
				// label, so the two cases can be told apart in the output.
				if (ProductDataFolder != null)
					sb.AppendLine(this.ProductDataFolder);
				else
					sb.AppendLine("Null");

				sb.Append("Autodesk Version Number: ");

				if (AutodeskVersionNumber != null)
					sb.AppendLine(this.AutodeskVersionNumber);
				else
					sb.AppendLine("Null");

				sb.Append("Autodesk Version Build: ");

				if (AutodeskVersionBuild != null)
					sb.AppendLine(this.AutodeskVersionBuild);
				else
					sb.AppendLine("Null");

				sb.Append("Autodesk Language: ");

				if (AutodeskLanguage != null)
					sb.AppendLine(this.AutodeskLanguage);
				else
					sb.AppendLine("Null");

				sb.Append("CallingAssembly: ");

				// Only the assembly location is written. For an assembly loaded from memory, this
				// is typically an empty string.
				if (this.CallingAssembly != null)
					sb.AppendLine(this.CallingAssembly.Location);
				else
					sb.AppendLine("Null");

				sb.Append("OwnerForm: ");

				if (this.OwnerForm != null)
				{
					// When the owner is a window, its handle is written. Any other object is
					// written through its own ToString.
					if (OwnerForm is IWin32Window)
					{
						IWin32Window winform = this.OwnerForm as IWin32Window;
						sb.AppendLine(winform.Handle.ToString());
					}
					else
					{
						sb.AppendLine(OwnerForm.ToString());
					}
				}
				else
				{
					sb.AppendLine("Null");
				}

				sb.AppendLine("AuthenticationEnvironment: " + this.AuthenticationEnvironment.ToString());
				sb.AppendLine("TELBEZO Environment: " + this.TELBEZOEnvironment.ToString());
				sb.AppendLine("User Is Allowed To Buy: " + this.UserIsAllowedToBuyNow.ToString());
				sb.AppendLine("User Is Allowed To Change Settings: " + this.UserIsAllowedToChangeLicenseSettings.ToString());
				sb.AppendLine("User Is Allowed To Borrow A License: " + this.UserIsAllowedToBorrowALicense.ToString());
			}
			catch
			{ }

			return sb.ToString();
		}

		//	Encapsulates the unique tool ID
		public Guid ToolID { get; set; } = Guid.Empty;

		//	Encapsulates the name of the folder (like: C:\ProgramData\(Company)\Licenses\(YourToolFolder))
		//	that will hold your tool's licensing state and local floating license reservations.
		public string ProductDataFolder { get; set; } = string.Empty;

		//	If your product is Autodesk based, encapsulates the Autodesk version string (i.e. "2013").  This is used in license PDF reporting.
		public string AutodeskVersionNumber { get; set; } = string.Empty;

		//	If your product is Autodesk based, encapsulates the Autodesk version build string (i.e. "N.123.0.0.233"). This is used in license PDF reporting and error reporting
		public string AutodeskVersionBuild { get; set; } = string.Empty;

		//	If your product is Autodesk based, encapsulates the Autodesk language string (i.e. "Portuguese Brazilian"). This is used in error reporting.
		public string AutodeskLanguage { get; set; } = string.Empty;

		//	Encapsulates the calling assembly.  This is useful when a tool has a structure that names dialogs in a shared manner and/or there
		//	is an auto-update engine that leverages the calling assembly - like TELBEZOToolbar.
		public Assembly CallingAssembly { get; set; } = null;

		//	Encapsulates the forms calling window.  If this is an AutoCAD Tool using form.Show(), then consider using new Win32Window(Autodesk.AutoCAD.Windows.Window windows).Handle.  If it's SolidWorks, consider using swApp.Frame.Handle
		public object OwnerForm { get; set; } = null;

		//	Encapsulates whether this call is in development and should be filtered as such.
		public AuthenticationEnvironment AuthenticationEnvironment { get; set; } = AuthenticationEnvironment.Development;

		//	This is largely extraneous.  It isn't used anymore in calling licensing dialogs.
		public TelbezoEnvironment TELBEZOEnvironment { get; set; } = TelbezoEnvironment.TELBEZOCorporate;

		//	If this is set to true, the tool will call out to the license server to permit the user to change license settings
		public bool UserIsAllowedToChangeLicenseSettings { get; set; } = true;

		//	If this is set to true, the tool will permit the user to borrow a local floating license (in response to a Autodesk Network Floating License scenario where all licenses are consumed on the network)
		public bool UserIsAllowedToBorrowALicense { get; set; } = true;

		//	If this is set to true, the tool will permit the user to purchase a license in the respective tools license manager UI.
		public bool UserIsAllowedToBuyNow { get; set; } = true;
	}
}
