using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.Shared;

internal static class AuthKeys
{
    /// <summary>Key RevitTask.SetRevitContext compares against (no folder holds it: a stand-in text made from its name).</summary>
    internal const string UiApp_SetRevitContext = "UiApp_SetRevitContext";

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string AAADev()
    {
        // Both keys share the same segment order and trailing slash; only the fourth segment
        // differs between the two builders.
        return $"{Consts.Prefix}{Consts.ProjectKey}/{Consts.BimOnTimeKey}/{Consts.AadKey}/{Consts.SqlKey}/{Consts.DdlKey}/{Consts.DeveloperKey}/";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string SassDev()
    {
        return $"{Consts.Prefix}{Consts.ProjectKey}/{Consts.BimOnTimeKey}/{Consts.SassKey}/{Consts.SqlKey}/{Consts.DdlKey}/{Consts.DeveloperKey}/";
    }
}
