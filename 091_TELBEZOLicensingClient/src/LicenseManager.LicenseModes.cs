/*
 * These methods switch the product between licensing modes, and they keep a network floating
 * license held or let it go. SetModeToTrial and SetModeToNetworkFloating first check the product's
 * SupportedLicensingTypes and throw if the mode is not allowed. SetModeToFree changes no field and
 * only returns LicenseType.Free. VerifyNetworkFloatingLicense queries the held handle through
 * RLMWrapper; on any nonzero result it checks the license in and loads it again.
 * StopAllLicensingHeartbeats tears things down in a fixed order that ends with
 * LicenseType.Unknown. All of them share the current-type field
 * IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK, two IntPtr handles and the flag
 * CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE.
 */
using System;
using System.Management;
using System.Timers;
using System.Windows.Forms;
using System.Security.Cryptography;

using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Accounts.Shared;
using TELBEZO.CloudSharedLicensing.Client;
using TELBEZO.CloudSharedLicensing.Shared;
using TELBEZO.Products.Data;
using TELBEZO.Products.Shared;
using TELBEZO.Products.Enumerations;
using TELBEZO.Util.EncryptionTools;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Licensing.Client
{
    /// <summary>
    /// The primary licensing manager that exposes various licensing methods.  Once one of the GetLicense* methods is called
    /// a license is retrieved and the associated properties are then accessable.  Property values returned do not require a user to be logged in or
    /// require additional network calls (with the exception of Floating Network licenses).
    /// </summary>
    public partial class LicenseManager : IDisposable
    {
        /// <summary>
        /// Stops any active heartbeat timer and releases any active network floating or cloud shared license.
        /// </summary>
        private void StopAllLicensingHeartbeats()
        {
            // mi is the first argument to every Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK log
            // call in this method. Every method here logs lookups 800 and 894 around its body, so
            // a log reader can pair them per method. Exits by return or throw may skip the 894
            // entry.
            var mi = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(38622);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(800), SeverityLevel.Info);
            // stop any heartbeat related timers
            try
            {
                // The null test and the reset to null after Stop make a second call harmless. Each
                // teardown step has its own try block, so a failure in one step does not skip the
                // steps after it.
                if (MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG != null)
                {
                    Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(38646), SeverityLevel.Info);
                    MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG.Stop();
                    MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG = null;
                }
            }
            catch
            {
                // do nothing
            }

            // check in any network floating license asap
            try
            {
                // This is the same three-part guard that CheckInNetworkFloatingLicense applies
                // itself. The check-in must run while MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ is
                // still non-zero, because that handle is cleared only by the termination step
                // below.
                if (MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ != IntPtr.Zero && GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD != IntPtr.Zero && IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK == LicenseType.NetworkFloating)
                {
                    Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(38708), SeverityLevel.Info);
                    CheckInNetworkFloatingLicense();
                }
            }
            catch (Exception)
            {
            }

            // stop any cloud shared licensing heartbeats
            try
            {
                Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(38794), SeverityLevel.Info);
                // This runs whatever the current license type is. It passes a new EventHandler
                // wrapping MBOLLMHKDBACGGMIBMKMLPKCEEEPHNBEBKFI, and any exception from it is
                // ignored.
                PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP.FMFDCOLFFMBCKMALMNBHCEGKIPHAMEMDCMJH(new EventHandler<LicenseLostEventArgs>(MBOLLMHKDBACGGMIBMKMLPKCEEEPHNBEBKFI));
            }
            catch (Exception)
            {
            }

            // stop any cloud shared license check out
            try
            {
                if (IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK == LicenseType.CloudShared)
                {
                    Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(38860), SeverityLevel.Info);
                    // The type test above relies on IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK not
                    // having been reset yet, which happens only in the finally block below. The
                    // two values from BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA and
                    // JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD are the same ones
                    // PromptRetryCloudLicense hands to its form.
                    PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP.DIHMILHFEBJNNIDCDEFJDPAPFCPJNJCKKFKK(BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.LNMHNPNPPPILINJHAGGFBPPBKDEMJNKKJLKE(), BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.OGLLFMEIJOMPCODEAFACHJKMBOEMNCPACHBA(), JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD);
                }
            }
            catch
            {
            }
            // This step must come last among the handle steps, because the floating check-in above
            // requires MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ to be non-zero. If termination ran
            // first and cleared the handle, the check-in guard would fail and the license would
            // stay out.
            try
            {
                if (MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ != IntPtr.Zero)
                {
                    Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(38972), SeverityLevel.Info);
                    RLMWrapper.TerminateLicensing(MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ);
                    MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ = IntPtr.Zero;
                }
            }
            catch (Exception)
            {
                // do nothing as no user action can be taken
            }
            finally
            {
                // Because this sits in finally, the type becomes Unknown even when
                // TerminateLicensing throws. After that, a repeated call skips both type-guarded
                // steps.
                IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK = LicenseType.Unknown;
            }

            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(894), SeverityLevel.Info);
        }

        /// <summary>
        /// Truns the product to free mode - no full/trial/cloud/network licensing is in play.
        /// </summary>
        private LicenseType SetModeToFree()
        {
            var mi = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39030);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(800), SeverityLevel.Info);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(894), SeverityLevel.Info);
            // Callers must store the returned value themselves. This method leaves the current
            // type, the handles and the heartbeat state as they were.
            return LicenseType.Free;
        }

        /// <summary>
        /// Checks any prevously active network floating license back in.
        /// </summary>
        private void CheckInNetworkFloatingLicense()
        {
            var mi = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39082);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(800), SeverityLevel.Info);
            // The license is checked in only when both handles are set and the type is
            // NetworkFloating. In any other state the method only logs.
            if (MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ != IntPtr.Zero && GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD != IntPtr.Zero && IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK == LicenseType.NetworkFloating)
            {
                Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39150), SeverityLevel.Info);
                // Only the GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD handle is checked in.
                // MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ stays set, so StopAllLicensingHeartbeats
                // can still pass it to TerminateLicensing.
                RLMWrapper.RlmCheckin(GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD);
                // Resetting the type and then zeroing the handle at the end makes the guard above
                // fail on a second call. A repeat check-in therefore does nothing.
                IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK = LicenseType.Unknown;
                CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE = false;
                StopNetworkFloatingLicensingHeartbeats();
                GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD = IntPtr.Zero;
            }
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(894), SeverityLevel.Info);
        }

        /// <summary>
        /// Checks the heartbeat of the active network floating license and checks the license out again when it was lost.
        /// </summary>
        /// <returns>True if a valid network floating license is held</returns>
        private bool VerifyNetworkFloatingLicense(ref string message, bool retrying)
        {
            var mi = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39302);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(800), SeverityLevel.Info);
            bool response = false;
            try
            {
                // On a retry the caller's message is kept unless a later branch overwrites it.
                // Retrying callers can thus carry an earlier error text through.
                if (!retrying)
                {
                    message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36044);
                }

                // Any other mode returns false, with the type name formatted into the message. For
                // example, a Trial license yields false without touching RLMWrapper.
                if (IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK != LicenseType.NetworkFloating)
                {
                    message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39392), IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK.ToString());
                    Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, message, SeverityLevel.Info);
                    return false;
                }

                // While this flag is set, the method reports success without any query or
                // check-in. SetModeToTrial and CheckInNetworkFloatingLicense clear the flag.
                if (CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE)
                {
                    message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39526);
                    Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, message, SeverityLevel.Info);
                    return true;
                }

                if (IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK == LicenseType.NetworkFloating)
                {
                    // Without the MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ handle nothing can be
                    // queried or reloaded, so the method gives up at once.
                    if (MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ == IntPtr.Zero)
                    {
                        message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39588);
                        Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, message, SeverityLevel.Error);
                        return false;
                    }

                    // A zero license handle fails here only on a first attempt. On a retry the
                    // method goes on, the query below is skipped and lngReturn stays int.MinValue.
                    // Since that value is nonzero, the code takes the check-in-and-reload path.
                    if (GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD == IntPtr.Zero && retrying == false)
                    {
                        message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39698);
                        Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, message, SeverityLevel.Error);
                        return false;
                    }

                    // int.MinValue is the starting value whenever no query runs. It is never 0, so
                    // it can never count as a successful heartbeat.
                    int lngReturn = int.MinValue;

                    if (GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD != IntPtr.Zero)
                    {
                        // refresh the heartbeat 
                        lngReturn = RLMWrapper.IntQuery01(GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD);
                    }

                    // The results -21 and -20 only choose which error message is logged and
                    // returned. Like any other nonzero result, they still fall through to the
                    // reload below.
                    if (lngReturn == -21)
                    {
                        message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39886);
                        Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, message, SeverityLevel.Error);
                    }
                    else if (lngReturn == -20)
                    {
                        message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39994);
                        Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, message, SeverityLevel.Error);
                    }
                    else if (lngReturn == 0)
                    {
                        // Only a result of 0 records the time in
                        // CJNNENLNICJOJCDLJCLPDLPGLKKFDHMENOLM and returns true without reloading.
                        // For example, IntQuery01 returning 0 ends the method with response true
                        // and skips the block below.
                        CJNNENLNICJOJCDLJCLPDLPGLKKFDHMENOLM = DateTime.Now;
                        message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(39810);
                        Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, message, SeverityLevel.Info);
                        response = true;
                    }

                    // Every nonzero result arrives here, including int.MinValue when no query ran.
                    // In that case RlmCheckin is also called with the zero handle.
                    if (lngReturn != 0)
                    {
                        Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40086), SeverityLevel.Info);
                        try
                        {
                            // A failed check-in is only logged, so the reload below is still
                            // attempted.
                            RLMWrapper.RlmCheckin(GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD);
                            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40186), SeverityLevel.Info);
                        }
                        catch (Exception ex)
                        {
                            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40230) + ex.Message, SeverityLevel.Error);
                        }

                        // now check it back out
                        bool loadStatus = false;
                        string loadMessage = String.Empty;

                        Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40274), SeverityLevel.Info);

                        // Compared with SetModeToNetworkFloating, this call passes false and null
                        // where that method passes true and licenseSource. The result comes back
                        // only through loadStatus and loadMessage.
                        ECACLFMGANEODKHFGIPBJBBLKBJHKEFNDEEE(BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA, false, 0, false, null, ref loadStatus, ref loadMessage);

                        // The reload outcome overrides the earlier result. For example, after a
                        // -20 query a successful reload returns true, and a failed one returns
                        // false with loadMessage as the message.
                        if (loadStatus)
                        {
                            message = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40338);
                            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, message, SeverityLevel.Info);
                            response = true;
                        }
                        else
                        {
                            message = loadMessage;
                            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40410) + message, SeverityLevel.Error);
                            response = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception returns false with the full exception text as the message. The
                // exit log line below is skipped on this path, as it is on the early returns.
                message = ex.ToString();
                Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1256) + message, SeverityLevel.Error);
                return false;
            }
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(894), SeverityLevel.Info);
            return response;
        }

        /// <summary>
        /// Prompts the user to try again to obtain a network floating license.  This might occur if the user
        /// has check-out all the network floating licenses and needs to check one back in, or if the user's license file
        /// has become corrupt.
        /// </summary>
        private void PromptRetryNetworkFloatingLicense(ref string message, ref bool cancelledLicensing)
        {
            var mi = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40504);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(800), SeverityLevel.Info);
            // This is preset to false so that a failure to build or show the form leaves the
            // caller with a defined value.
            cancelledLicensing = false;
            try
            {
                // The form receives this manager and the current message. It is shown modally,
                // with OMCFIHLBLAAJHIHNHIJJBONJGNBACGJIGNEJ passed as the owner.
                frmRetryFloatingLicense frmRV = new frmRetryFloatingLicense(this, message);
                frmRV.ShowDialog(OMCFIHLBLAAJHIHNHIJJBONJGNBACGJIGNEJ);
                // Both ref values are replaced only after the dialog closes. message takes the
                // form's ErrorMessageDuplicateNode, and cancelledLicensing takes
                // DialogResultActivated.
                message = frmRV.ErrorMessageDuplicateNode;
                cancelledLicensing = frmRV.DialogResultActivated;
            }
            catch (Exception ex)
            {
                // On failure the exception text replaces the message. cancelledLicensing is set
                // back to false.
                cancelledLicensing = false;
                message = ex.ToString();
            }

            // The logged value is whatever cancelledLicensing ended as, whether it came from the
            // form or from the catch block.
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40606) + cancelledLicensing.ToString(), SeverityLevel.Info);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40650) + message, SeverityLevel.Info);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(894), SeverityLevel.Info);
        }

        /// <summary>
        /// Prompts the user to retry to obtain a cloud license
        /// </summary>
        private void PromptRetryCloudLicense(ref string message, ref bool cancelledLicensing)
        {
            var mi = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40700);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(800), SeverityLevel.Info);
            cancelledLicensing = false;
            try
            {
                // The cloud form receives PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP, the message,
                // BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA and JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD,
                // not the manager itself. Its results are read back the same way as in the
                // floating retry.
                frmRetryCloudLicense frmRV = new frmRetryCloudLicense(PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP, message, BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA, JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD);
                frmRV.ShowDialog(OMCFIHLBLAAJHIHNHIJJBONJGNBACGJIGNEJ);
                message = frmRV.ErrorMessageDuplicateNode;
                cancelledLicensing = frmRV.DialogResultActivated;
            }
            catch (Exception ex)
            {
                cancelledLicensing = false;
                message = ex.ToString();
            }

            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40606) + cancelledLicensing.ToString(), SeverityLevel.Info);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40650) + message, SeverityLevel.Info);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(894), SeverityLevel.Info);
        }

        /// <summary>
        /// Sets the current mode to trial licensing
        /// </summary>
        private void SetModeToTrial()
        {
            var mi = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40794);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(800), SeverityLevel.Info);
            // Ensure that this product supports trial mode
            if(BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA != null && BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.OGLLFMEIJOMPCODEAFACHJKMBOEMNCPACHBA() != null && !BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.OGLLFMEIJOMPCODEAFACHJKMBOEMNCPACHBA().SupportedLicensingTypes.HasFlag(LicensingType.Trial))
            {
                // The throw happens only when product information is present and lacks the Trial
                // flag. If BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA or its
                // OGLLFMEIJOMPCODEAFACHJKMBOEMNCPACHBA() result is null, the check is passed and
                // the trial may proceed.
                var message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40834), BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.OGLLFMEIJOMPCODEAFACHJKMBOEMNCPACHBA().Name);
                Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6180) + message, SeverityLevel.Error);
                throw new Exception(message);
            }

            // Zero remaining days counts as expired, as do negative values. For example, a value
            // of 0 throws LicenseNotFoundException, and no field has been changed by that point.
            if (NumberOfTrialDaysRemaining <= 0)
            {
                LicenseNotFoundException licenseNotFoundException = new LicenseNotFoundException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40912));                
                Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, licenseNotFoundException.Message, SeverityLevel.Error);
                Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(894), SeverityLevel.Info);
                throw licenseNotFoundException;
            }

            // Both type fields are set to Trial only after both checks pass. Clearing the flag
            // means a later VerifyNetworkFloatingLicense cannot take its early success path.
            JODJJOCOLKOBEIPAFNIDDBPFELPONIGDIFGJ = LicenseType.Trial;
            IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK = LicenseType.Trial;
            CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE = false;
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(40974), SeverityLevel.Info);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(894), SeverityLevel.Info);
        }

        /// <summary>
        /// Sets the license to check-out a network floating license
        /// </summary>
        private void SetModeToNetworkFloating(string licenseSource)
        {
            var mi = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(41024);
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(800), SeverityLevel.Info);
            // licenseSource is logged as received and is passed unchanged to the loader below.
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(36518) + licenseSource, SeverityLevel.Info);
            // Ensure that this product supports network floating licensing
            if(BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA != null && BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.OGLLFMEIJOMPCODEAFACHJKMBOEMNCPACHBA() != null && !BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.OGLLFMEIJOMPCODEAFACHJKMBOEMNCPACHBA().SupportedLicensingTypes.HasFlag(LicensingType.NetworkFloating))
            {
                // This is the same support test as in SetModeToTrial, applied to the
                // NetworkFloating flag. A missing product or missing product information lets the
                // load go ahead.
                var message = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(41084), BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.OGLLFMEIJOMPCODEAFACHJKMBOEMNCPACHBA().Name);
                Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6180) + message, SeverityLevel.Error);
                throw new Exception(message);
            }

            bool loadStatus = false;
            string loadMessage = string.Empty;

            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(41184), SeverityLevel.Info);
            // Here the loader gets true and licenseSource, whereas the reload in
            // VerifyNetworkFloatingLicense passes false and null. Success is read only from
            // loadStatus.
            ECACLFMGANEODKHFGIPBJBBLKBJHKEFNDEEE(BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA, false, 0, true, licenseSource, ref loadStatus, ref loadMessage);

            if (loadStatus == false)
            {
                // The loader's own message is formatted into the thrown exception. Callers
                // therefore see why the load failed.
                var errorMessage = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(41266), loadMessage);
                Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, errorMessage, SeverityLevel.Error);
                Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(894), SeverityLevel.Info);
                throw new LicenseNotFoundException(errorMessage);
            }

            // Heartbeats start only when BBLEPHOBICIMAEKEDFNGBIPEDMIMAAGFEFKH is true and
            // CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE is false. CheckInNetworkFloatingLicense later
            // stops them through StopNetworkFloatingLicensingHeartbeats.
            if (BBLEPHOBICIMAEKEDFNGBIPEDMIMAAGFEFKH && !CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE)
            {
                // start any heartbeat
                Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(41408), SeverityLevel.Info);
                StartNetworkFloatingLicensingHeartbeats();
            }
            Common.FDKAAMFFOHBENMDCLIKDLBANLLIEICOLFGNK(mi, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(894), SeverityLevel.Info);
        }
    }
}
