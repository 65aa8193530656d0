/*
 * Handles license-type switching and expiry queries for the LicenseManager. ReadSettingsFromFile
 * fills a LicenseManagerParams with two environment values read from a text file in the client
 * root folder. CheckForChanges first takes a snapshot of the current type, flag, cloud result and
 * server paths. It then releases what the old type holds, acquires the requested CloudShared or
 * NetworkFloating license, checks the result and saves the new type and paths. On failure it tries
 * to restore the old license before throwing. The remaining members read key counts, license
 * counts and expiry from RLMWrapper and PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP on every read.
 */
namespace TELBEZO.Licensing.Client
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using TELBEZO.Authentication.Shared;
    using TELBEZO.CloudSharedLicensing.Client;
    using TELBEZO.CloudSharedLicensing.Shared;
    using TELBEZO.Client.Shared;
    using TELBEZO.Products.Data;
    using TELBEZO.Util.LoggingTools;

    public partial class LicenseManager : IDisposable
    {
        /// <summary>
        /// Reads the settings file line by line and sets e.AuthenticationEnvironment and
        /// e.TELBEZOEnvironment from matching key lines. If the file is missing, e is left
        /// untouched. When a key appears more than once, the later matching line wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ReadSettingsFromFile(LicenseManagerParams e)
        {
            // Any I/O or parsing exception is logged and swallowed, so the caller keeps whatever
            // values were applied before the failure.
            try
            {
                string path = Path.Combine(Common.GetClientRootFolderPath(), ApplicationHelper.GetTextValue(41452));
                if (File.Exists(path))
                {
                    string[] lines = File.ReadAllLines(path);
                    foreach (string line in lines)
                    {
                        // Lines beginning with this prefix are skipped; this test is
                        // case-sensitive because it runs on the raw line, not the upper-cased
                        // copy.
                        if (!line.StartsWith(ApplicationHelper.GetTextValue(13728)))
                        {
                            if (!string.IsNullOrWhiteSpace(line))
                            {
                                // Key prefixes are compared against an upper-cased copy, while the
                                // value is still cut from the original line.
                                string upper = line.ToUpperInvariant();

                                if (upper.StartsWith(ApplicationHelper.GetTextValue(41504)))
                                {
                                    // The value is everything after the first '='. For "KEY=abc"
                                    // that is "abc". If the line has no '=', IndexOf returns -1
                                    // and Substring(0) yields the whole line, which only matches
                                    // if it equals an enum name.
                                    string value = line.Substring(line.IndexOf('=') + 1);
                                    if (!string.IsNullOrWhiteSpace(value))
                                    {
                                        value = value.ToUpperInvariant();
                                        // Enum names are compared by upper-casing both sides. An
                                        // unknown value leaves the property unchanged, and
                                        // whitespace is not trimmed, so " X" does not match X.
                                        foreach (AuthenticationEnvironment ae in Enum.GetValues(typeof(AuthenticationEnvironment)))
                                        {
                                            if (ae.ToString().ToUpperInvariant() == value)
                                            {
                                                e.AuthenticationEnvironment = ae;
                                                break;
                                            }
                                        }
                                    }
                                }

                                // This is a separate if, not an else-if, so a line whose
                                // upper-cased text starts with both prefixes is tested for both
                                // properties.
                                if (upper.StartsWith(ApplicationHelper.GetTextValue(41538)))
                                {
                                    string value = line.Substring(line.IndexOf('=') + 1);
                                    if (!string.IsNullOrWhiteSpace(value))
                                    {
                                        value = value.ToUpperInvariant();
                                        foreach (TelbezoEnvironment telbezoEnv in Enum.GetValues(typeof(TelbezoEnvironment)))
                                        {
                                            if (telbezoEnv.ToString().ToUpperInvariant() == value)
                                            {
                                                e.TELBEZOEnvironment = telbezoEnv;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failure is only logged at Error level; nothing is rethrown, so callers cannot
                // tell a partial read from a full one.
                Common.Log(ApplicationHelper.GetTextValue(41560), ApplicationHelper.GetTextValue(6180) + ex.Message, SeverityLevel.Error);
            }
        }

        /// <summary>
        /// Switches to etype, with paths as the new server paths, and returns the current type held
        /// in IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK. Only CloudShared and NetworkFloating are
        /// accepted; any other value throws. The locals set before the try form the rollback
        /// snapshot used by the catch block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal LicenseType CheckForChanges(LicenseType etype, string paths)
        {
            string lm = ApplicationHelper.GetTextValue(41620);
            Common.Log(lm, ApplicationHelper.GetTextValue(800), SeverityLevel.Debug);
            Common.Log(lm, ApplicationHelper.GetTextValue(41672) + etype.ToString(), SeverityLevel.Debug);
            if (paths != null)
            {
                Common.Log(lm, ApplicationHelper.GetTextValue(41748) + paths, SeverityLevel.Debug);
            }
            // Snapshot of the current type and the CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE flag. The
            // catch block picks its recovery path from them and writes them back when a floating
            // rollback succeeds.
            LicenseType oldType = this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK;
            bool oldPrevented = this.CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE;
            bool alreadyCheckedBorrowed = false;
            // A copy is taken because the CloudShared branch replaces
            // CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF with the new checkout result. The floating
            // rollback restores this copy.
            CloudSharedLicenseResult reinitChecker = null;
            if (this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF != null)
            {
                reinitChecker = this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.Copy();
            }

            // Recorded before the switch so the catch block does not try a fresh checkout when the
            // old cloud result was borrowed.
            if (this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF != null && this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.IsBorrowed)
            {
                alreadyCheckedBorrowed = true;
            }
            // Old paths are read before FLAFCODLGIBPHIAOEKJAJHGOBLADAOCCCEIM is overwritten. They
            // are compared with paths below and reused to reconnect on rollback.
            String oldServerPaths = this.FLAFCODLGIBPHIAOEKJAJHGOBLADAOCCCEIM.LicenseServerPaths;
            // Heartbeats of a floating license whose flag is clear are stopped before any switch.
            // The rollback path restarts them only if reconnection succeeds.
            if (oldType == LicenseType.NetworkFloating && !oldPrevented)
            {
                Common.Log(lm, ApplicationHelper.GetTextValue(41860), SeverityLevel.Debug);
                this.StopHeartbeats();
            }
            if (oldType == LicenseType.CloudShared || oldType == LicenseType.Trial)
            {
                // A non-trial, non-borrowed cloud result is handed back before the new license is
                // acquired. Borrowed ones are checked in only after the switch is confirmed.
                if (this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF != null && !this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.IsTrialLicense && !this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.IsBorrowed)
                {
                    Common.Log(lm, ApplicationHelper.GetTextValue(41982), SeverityLevel.Debug);
                    PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP.ReturnHauppaugeProClicense(this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetInternalProductCode(), this.JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD, null);  // Give back proclicense.
                }
            }
            try
            {
                switch (etype)
                {
                    case LicenseType.CloudShared:
                    Common.Log(lm, ApplicationHelper.GetTextValue(42322), SeverityLevel.Debug);
                    // Checks out using three product codes from
                    // BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA plus
                    // JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD. A non-empty ErrorInformation becomes
                    // an exception that lands in the outer catch.
                    CloudSharedLicenseResult res = PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP.CheckOutLicense(this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetHauppaugeProductCode(), this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetLicensingProductCode(), this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetInternalProductCode(), this.JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD);
                    if (!string.IsNullOrWhiteSpace(res.ErrorInformation))
                    {
                        Common.Log(lm, ApplicationHelper.GetTextValue(42388) + res.ErrorInformation, SeverityLevel.Debug);
                        throw new Exception(res.ErrorInformation);
                    }
                    Common.Log(lm, ApplicationHelper.GetTextValue(42468), SeverityLevel.Verbose);
                    // The type comes from the server result, so it may be Trial rather than
                    // CloudShared; the verification after the switch accepts both.
                    this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK = res.LicenseType;
                    this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF = res;
                    break;

                case LicenseType.NetworkFloating:
                    // A non-zero MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ handle means a floating
                    // connection is open, so it is closed before the paths are checked.
                    if (this.MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ != IntPtr.Zero)
                    {
                        Common.Log(lm, ApplicationHelper.GetTextValue(42096), SeverityLevel.Debug);
                        this.DisconnectNetworkFloatingLicensingServer();
                    }
                    Common.Log(lm, ApplicationHelper.GetTextValue(42150), SeverityLevel.Debug);
                    this.CheckServerPaths(paths);
                    // The string != operator compares text, so the setter runs only when the paths
                    // changed. A failure of this early write is ignored because the paths are
                    // written again after verification.
                    if (oldServerPaths != paths) // attempt to update only if it differs from current
                    {

                        try
                        {
                            Common.Log(lm, ApplicationHelper.GetTextValue(42224) + paths, SeverityLevel.Debug);
                            this.FLAFCODLGIBPHIAOEKJAJHGOBLADAOCCCEIM.LicenseServerPaths = paths;
                        }
                        catch
                        {
                        }
                    }
                    break;

                // Any other license type is rejected here; the throw goes to the outer catch,
                // which then chooses a rollback based on oldType.
                default:
                    {
                        string strErr = String.Format(ApplicationHelper.GetTextValue(42552), etype.ToString());
                        Common.Log(lm, strErr, SeverityLevel.Error);
                        Common.Log(lm, ApplicationHelper.GetTextValue(894), SeverityLevel.Debug);
                        throw new Exception(strErr);
                    }
                }

                // Verifies the switch took effect. For CloudShared the current type must be
                // CloudShared or Trial; for NetworkFloating it must be NetworkFloating. For
                // example, requesting CloudShared and receiving a Trial result passes.
                if ((etype == LicenseType.CloudShared && (this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK != LicenseType.CloudShared && this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK != LicenseType.Trial)) ||
                    (etype == LicenseType.NetworkFloating && this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK != LicenseType.NetworkFloating))
                {
                    string errStr = String.Format(ApplicationHelper.GetTextValue(42620), etype.ToString());
                    Common.Log(lm, errStr, SeverityLevel.Error);
                    Common.Log(lm, ApplicationHelper.GetTextValue(894), SeverityLevel.Debug);
                    throw new Exception(errStr);
                }

                // A borrowed old cloud license is checked in only here, once the new license is
                // confirmed, so a failed switch leaves the borrow in place.
                if (oldType == LicenseType.CloudShared && this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF != null && !this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.IsTrialLicense && this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.IsBorrowed) // post processing - check in old server
                {
                    Common.Log(lm, ApplicationHelper.GetTextValue(42708), SeverityLevel.Debug);
                    PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP.CheckInLicense(this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetInternalProductCode(), this.JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD);
                }

                // Hands back the old cloud or trial license, ignoring any failure so it cannot
                // abort a switch that already succeeded.
                if (oldType == LicenseType.CloudShared || oldType == LicenseType.Trial)
                {
                    if (this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF != null)
                    {
                        try
                        {
                            PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP.ReturnHauppaugeProClicense(this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetInternalProductCode(), this.JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD, null);
                        }// ensure we return the proclicense
                        catch
                        {
                        }
                    }
                }


                // Saves the new type and paths. A failure is wrapped with both type names, and
                // that wrapped exception also reaches the outer catch below.
                try
                {
                    Common.Log(lm, ApplicationHelper.GetTextValue(42850), SeverityLevel.Debug);
                    this.FLAFCODLGIBPHIAOEKJAJHGOBLADAOCCCEIM.LicenseType = etype;
                    this.FLAFCODLGIBPHIAOEKJAJHGOBLADAOCCCEIM.LicenseServerPaths = paths;
                }
                catch (Exception ex1)
                {
                    string exceptionStr = String.Format(ApplicationHelper.GetTextValue(42982), etype.ToString(), oldType.ToString());
                    Common.Log(lm, ApplicationHelper.GetTextValue(6180) + exceptionStr, SeverityLevel.Error);
                    Common.Log(lm, ApplicationHelper.GetTextValue(894), SeverityLevel.Debug);
                    throw new Exception(exceptionStr, ex1);
                }
            }
            catch (Exception e1)
            {
                // Rollback. allOk and innerEx are filled through ref by
                // SetNetworkFloatingLicensingResponseFromServer in the floating branch, and allOk
                // is reset by the cloud branch.
                bool allOk = true;
                string innerEx = string.Empty;
                string heartbeatStatus = String.Format(ApplicationHelper.GetTextValue(43280), e1.Message);
                string message = String.Format(ApplicationHelper.GetTextValue(43296), oldType.ToString(), etype.ToString(), e1.Message);
                // The heartbeat status text is appended only for etype values other than the two
                // supported types, which are exactly those rejected by the default case.
                if (etype != LicenseType.NetworkFloating && etype != LicenseType.CloudShared)
                    message += heartbeatStatus;
                // Old floating license: reconnect using oldServerPaths, and restart heartbeats
                // when BBLEPHOBICIMAEKEDFNGBIPEDMIMAAGFEFKH is set and the flag is clear. The
                // snapshot is restored only if reconnection reported allOk.
                if (oldType == LicenseType.NetworkFloating && !oldPrevented)
                {
                    Common.Log(lm, ApplicationHelper.GetTextValue(43458), SeverityLevel.Warning);
                    if (this.MHCFAHEEMHJPPALBHFEOCPPGEHBAOJCELNPJ != IntPtr.Zero)
                    {
                        Common.Log(lm, ApplicationHelper.GetTextValue(43696), SeverityLevel.Debug);
                        this.DisconnectNetworkFloatingLicensingServer();
                    }
                    Common.Log(lm, ApplicationHelper.GetTextValue(43752), SeverityLevel.Debug);
                    SetNetworkFloatingLicensingResponseFromServer(this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA, false, 0, true, oldServerPaths, ref allOk, ref innerEx);
                    if (allOk && this.BBLEPHOBICIMAEKEDFNGBIPEDMIMAAGFEFKH && !this.CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE)
                    {
                        Common.Log(lm, ApplicationHelper.GetTextValue(43852), SeverityLevel.Debug);
                        this.StartNetworkFloatingLicensingHeartbeats();
                    }
                    string serverPaths = string.Empty;
                    if (oldType == LicenseType.NetworkFloating)
                    {
                        serverPaths = String.Format(ApplicationHelper.GetTextValue(43962), oldServerPaths);
                        Common.Log(lm, ApplicationHelper.GetTextValue(44008) + heartbeatStatus, SeverityLevel.Debug);
                    }

                    if (allOk)
                    {
                        // Restores type, flag and the pre-switch copy of the cloud result, so the
                        // manager's state matches what it was before the call.
                        this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK = oldType;
                        this.CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE = oldPrevented;
                        this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF = reinitChecker;

                        message = message + Environment.NewLine + Environment.NewLine + String.Format(ApplicationHelper.GetTextValue(44068), oldType.ToString(), serverPaths);
                    }
                    else
                    {
                        // Reconnection failed, so the message is replaced with one carrying the
                        // old and new types, the old paths and the inner error, and the snapshot
                        // is not restored.
                        message = String.Format(ApplicationHelper.GetTextValue(44236),
                                                                          oldType.ToString(),
                                                                          etype.ToString(),
                                                                          serverPaths,
                                                                          innerEx);
                    }

                    Common.Log(lm, message, SeverityLevel.Warning);
                    Common.Log(lm, ApplicationHelper.GetTextValue(894), SeverityLevel.Debug);
                    // Every rollback branch still throws, wrapping e1, so callers see the failure
                    // even when the old license was recovered.
                    throw new Exception(message, e1);
                }
                else if (oldType == LicenseType.CloudShared && !alreadyCheckedBorrowed)
                {
                    // Old cloud license that was not borrowed: it may have been handed back before
                    // the switch, so a fresh checkout is attempted to recover it.
                    Common.Log(lm, ApplicationHelper.GetTextValue(44664), SeverityLevel.Warning);
                    this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF = PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP.CheckOutLicense(this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetHauppaugeProductCode(), this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetLicensingProductCode(), this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetInternalProductCode(), this.JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD);
                    // Success is judged only by an empty ErrorInformation. On success the current
                    // type is set back to oldType, while CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF
                    // keeps the new checkout result.
                    allOk = string.IsNullOrWhiteSpace(this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.ErrorInformation);
                    if (allOk)
                    {
                        Common.Log(lm, ApplicationHelper.GetTextValue(44894), SeverityLevel.Debug);
                        this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK = oldType;
                        message = message + Environment.NewLine + Environment.NewLine + String.Format(ApplicationHelper.GetTextValue(44992), oldType.ToString());
                    }
                    else
                    {
                        message = String.Format(ApplicationHelper.GetTextValue(45098), oldType.ToString(), etype.ToString(), this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.ErrorInformation);
                    }
                    Common.Log(lm, ApplicationHelper.GetTextValue(6180) + message, SeverityLevel.Error);
                    Common.Log(lm, ApplicationHelper.GetTextValue(894), SeverityLevel.Debug);
                    throw new Exception(message, e1);
                }
                else
                {
                    // Any other case, such as a borrowed old cloud license or an old floating
                    // license with the flag set, rethrows the original exception unchanged.
                    Common.Log(lm, ApplicationHelper.GetTextValue(45496) + e1.Message, SeverityLevel.Debug);
                    throw;
                }
            }
            Common.Log(lm, ApplicationHelper.GetTextValue(894), SeverityLevel.Debug);
            // Returns the current type after the switch; for a CloudShared request this may be
            // Trial.
            return this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK;
        }

        /// <summary>
        /// Queries RLMWrapper with the GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD handle on every read
        /// and logs the count; nothing is cached.
        /// </summary>
        internal int KeysRemaining
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string lm = ApplicationHelper.GetTextValue(45598);
                int keysLeft = RLMWrapper.GetRlmLicenseKeysRemaining(this.GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD);
                Common.Log(lm, ApplicationHelper.GetTextValue(45670) + keysLeft.ToString(), SeverityLevel.Debug);
                return keysLeft;
            }
        }

        internal int LicensesRemaining
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each read makes a new call for the internal product code from
                // BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA together with
                // JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD.
                return PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP.GetRemainingClientLicenses(this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetInternalProductCode(), this.JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD);
            }
        }

        /// <summary>
        /// The returned text is the long date string, in the current culture, of a date computed
        /// from the days remaining on the RLM handle.
        /// </summary>
        internal string LicenseExpires
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string lm = ApplicationHelper.GetTextValue(45760);
                Common.Log(lm, ApplicationHelper.GetTextValue(800), SeverityLevel.Debug);
                string s = RLMWrapper.GetStringFromPointer(RLMWrapper.GetRlmExpirationString(this.GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD));
                int daysToExpire = RLMWrapper.GetLicenseExpiryDaysRemaining(this.GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD);
                // Today plus days remaining minus one: 30 days remaining gives the date 29 days
                // from today, 1 gives today, and 0 gives yesterday.
                var t = DateTime.Today.AddDays(daysToExpire - 1);
                s = t.ToLongDateString();
                Common.Log(lm, ApplicationHelper.GetTextValue(45840) + s, SeverityLevel.Debug);
                Common.Log(lm, ApplicationHelper.GetTextValue(894), SeverityLevel.Debug);
                return s;
            }
        }

        /// <summary>
        /// Uses the same calculation as LicenseExpires but returns a DateTime; because it starts
        /// from DateTime.Today, the time part is midnight.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DateTime GetLicenseExpiresDateTime()
        {
            string lm = ApplicationHelper.GetTextValue(45920);
            Common.Log(lm, ApplicationHelper.GetTextValue(800), SeverityLevel.Debug);
            int daysToExpire = RLMWrapper.GetLicenseExpiryDaysRemaining(this.GAEMCAHFFEEAIMHNLKLNINOEILKABFKPMMJD);
            var t = DateTime.Today.AddDays(daysToExpire - 1);
            Common.Log(lm, ApplicationHelper.GetTextValue(894), SeverityLevel.Debug);
            return t;
        }
    }
}
