namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    // Other names the callers give the detached copies these wrappers make of their settings.

    internal partial class BreaklineSettingsWrapper
    {
        internal Models.BreaklineSettings GetModel() => GetBreaklineSettings();
        internal Models.BreaklineSettings Clone() => GetBreaklineSettings();
    }

    internal partial class SufacesStylesWrapper
    {
        internal Models.SurfacesStyles GetModel() => ExtractEntity();
        internal Models.SurfacesStyles Clone() => ExtractEntity();
    }
}
