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
    Other = 1024
  }
}
