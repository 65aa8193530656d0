namespace TELBEZO.RET.AppLicensing.Usage.Models
{
    /// <summary>
    /// Constants of the licence library's usage records (written from their caller, TELBEZO.CIM.LinetypeManager,
    /// which shows the module's name as the detail of its progress).
    /// </summary>
    public static class STAppLicensingConstants
    {
        public const string MODULE_NAME = "AppLicensing";
    }
}
