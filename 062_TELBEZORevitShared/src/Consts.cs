namespace TELBEZO.Revit.Shared;

/// <summary>
/// The build's constants: the Revit year it targets (that of the stand-in host) and the key segments AuthKeys
/// joins. No folder holds them; each segment is a stand-in text made from its name, which no key check accepts.
/// </summary>
internal static class Consts
{
    internal const string Year = "2026";
    internal const string Prefix = "Prefix";
    internal const string ProjectKey = "ProjectKey";
    internal const string BimOnTimeKey = "BimOnTimeKey";
    internal const string AadKey = "AadKey";
    internal const string SassKey = "SassKey";
    internal const string SqlKey = "SqlKey";
    internal const string DdlKey = "DdlKey";
    internal const string DeveloperKey = "DeveloperKey";
}
