/*
 * Holds a license validity flag and status message, starting as valid with an empty message, and
 * prints both as two labelled lines.
 */
using System;
using System.Runtime.CompilerServices;
using TELBEZO.Accounts.Shared;
using TELBEZO.Authentication.Shared;
using TELBEZO.CloudSharedLicensing.Shared;
using TELBEZO.CloudSharedLicensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Products.Shared;

namespace TELBEZO.Licensing.Client
{
    public class IsLicenseStillValidResult
    {
        public bool IsStillValid { get; set; }
        public string StatusMessage { get; set; }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public IsLicenseStillValidResult()
        {
            // A new result counts as valid until a caller sets it otherwise.
            this.IsStillValid = true;
            this.StatusMessage = "";
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // A default result prints "IsStillValid: True", a newline, then "StatusMessage: ".
            return "IsStillValid: " + this.IsStillValid.ToString() + Environment.NewLine +
                "StatusMessage: " + this.StatusMessage;
        }
    }
}
