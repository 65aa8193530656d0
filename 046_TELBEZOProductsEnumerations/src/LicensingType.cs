using System;

namespace TELBEZO.Products.Enumerations
{
  [Flags]
  public enum LicensingType
  {
    /// <summary>
    /// None is 1, not 0, so a zero value matches no member and prints as "0".
    /// </summary>
    None = 1,
    Cloud = 2,
    Floating = 4,
    Trial = 8,
    NodeLocked = 16,
    // Names the callers use for the members above (one meaning, several names).
    CloudShared = Cloud,
    NetworkFloating = Floating,
    FloatingConcurrentSeat = Floating,
    Locked = NodeLocked,
    Standalone = NodeLocked,
    Named = 32,
    StandaloneNamedUser = Named,
    FloatingNamedUser = 64,
    Server = 128,
    LocalOrg = 256,
    LocalRoamed = 512,
    Other = 1024
  }
}
