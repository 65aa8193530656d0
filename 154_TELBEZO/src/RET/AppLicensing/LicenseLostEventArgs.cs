using System;

namespace TELBEZO.RET.AppLicensing
{
    /// <summary>
    /// Data of a lost licence, as TELBEZO.Licensing.Client.LicenseLostEventArgs holds it; kept here
    /// because this assembly's LicenseLostEventHandler and LicenseType are its own.
    /// </summary>
    public class LicenseLostEventArgs : EventArgs
    {
        public DateTime ConnectionLostTime { get; set; } = DateTime.MinValue;

        public string ProductName { get; set; } = string.Empty;
    }
}
