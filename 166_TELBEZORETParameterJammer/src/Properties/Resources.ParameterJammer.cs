// The resource UserSettings reads (its file name), in Properties/Resources.resx.
namespace TELBEZO.RET.ParameterJammer.Properties
{
    internal partial class Resources
    {
        internal static string DefaltSchedulesFileName => ResourceManager.GetString(nameof(DefaltSchedulesFileName), Culture);
    }
}
