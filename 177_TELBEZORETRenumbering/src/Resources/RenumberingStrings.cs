using System.Resources;

namespace TELBEZO.RET.Renumbering
{
    /// <summary>
    /// Texts of the add-in's messages (their resource file is missing; written with the names its callers read).
    /// </summary>
    internal static class RenumberingStrings
    {
        private static readonly ResourceManager Resources = new ResourceManager("TELBEZO.RET.Renumbering.Resources.RenumberingStrings", typeof(RenumberingStrings).Assembly);

        internal static string AddInRevitCommandSwitchNotImplemented => Resources.GetString("AddInRevitCommandSwitchNotImplemented");

        internal static string InvalidCosLicense => Resources.GetString("InvalidCosLicense");

        internal static string RenumberingExceptionFormat => Resources.GetString("RenumberingExceptionFormat");
    }
}
