namespace TELBEZO.CIM
{
    /// <summary>
    /// Names the CIM add-ins share: the plug-in's display name and the keys it hands to the
    /// licensing libraries (the licence source is the code TELBEZO.RET.AppLicensing checks, as the other CIM
    /// add-ins pass it; the product-info key is the one TELBEZO.CIM.AppLicensingUtils checks).
    /// </summary>
    internal static class Common
    {
        internal const string PluginName = "Survey Sweeper";
        internal const string TelbezoRegAppIdGroup = "<LICENSING_AUTHORIZATION_KEY>";
        internal const string TelbezoRegAppProductCodeGroup = "D959E091-185F-49CA-A394-E7B5A9A71874";
    }
}
