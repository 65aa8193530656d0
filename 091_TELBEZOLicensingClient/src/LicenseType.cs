using System;
using System.Diagnostics.CodeAnalysis;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.CloudSharedLicensing.Client;
using TELBEZO.CloudSharedLicensing.Shared;
using TELBEZO.CloudSharedLicensing.Shared.Exceptions;
using TELBEZO.Products.Data;
using TELBEZO.Products.Shared;
using TELBEZO.Util.EncryptionTools;
using TELBEZO.Util.LoggingTools;
using LicensingRuntime;

namespace TELBEZO.Licensing.Client
{public delegate void LicenseLostEventHandler(object sender,
  LicenseLostEventArgs e);


 /// <summary>
 /// Each value is a separate bit, so one product can hold several licence kinds at once, e.g. Trial
 /// | NodeLocked = 2 + 8 = 10. Unknown is zero, meaning no bits are set. HasFlag(Unknown) is
 /// therefore true for every value, so test for Unknown by comparing with zero.
 /// </summary>
 [SuppressMessage("ReSharper", "RedundantNameQualifier")]

 // [Flags] left off: with None naming zero beside Unknown, flag formatting would print every value
 // as "None, <name>", which the licensing settings file cannot read back. The bits are unchanged.
public enum LicenseType
{
    /// <summary>
    /// 0
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// 1
    /// </summary>
    Free = 0b_00000001,

    /// <summary>
    /// 2
    /// </summary>
    Trial = 0b_00000010,

    /// <summary>
    /// 4
    /// </summary>
    CloudShared = 0b_00000100,

    /// <summary>
    /// 8
    /// </summary>
    NodeLocked = 0b_00001000,

    /// <summary>
    /// 16
    /// </summary>
    NetworkFloating = 0b_00010000,

    // The name add-ins of other versions use for Unknown (one meaning, two names).
    // The name ScheduleXL (180) gives the result of a product licence that was not found.
    ThisProductLicenseWasNotFound = Unknown,
    None = Unknown,

    // The name 104 uses for a product whose tools are all free.
    AllFree = Free,

    // The names CorridorMapper (112) uses for a free tool, a trial and a node-locked licence.
    FREE = Free,
    FREE_TIMED_TRIAL = Trial,
    NODE_LOCKED = NodeLocked,

    // The names 163 (LengthCalculator) uses for Unknown, Trial and NetworkFloating.
    unknown = Unknown,
    trial = Trial,
    float_license = NetworkFloating,

    // The names ModelCompare (164) uses for Unknown (no valid licence) and Trial.
    INVALID = Unknown,
    DemoValidated = Trial,

    // The names SpreadsheetLink (184) uses for a time-limited licence and a licence bought through a purchasing system.
    TemporaryLicense = Trial,
    PunchoutCustom = CloudShared,
}
}
