using System.Globalization;
using System.Resources;

namespace TELBEZO.CIM.LayerTrace.Properties
{
    /// <summary>The texts LayerTrace shows, read from TELBEZOLayerTraceResources.resx.</summary>
    internal static class TELBEZOLayerTraceResources
    {
        internal static ResourceManager ResourceManager { get; } =
            new ResourceManager("TELBEZO.CIM.LayerTrace.Properties.TELBEZOLayerTraceResources", typeof(TELBEZOLayerTraceResources).Assembly);

        internal static CultureInfo Culture { get; set; }

        private static string Get(string name) => ResourceManager.GetString(name, Culture);

        internal static string ApplicationNotLicensed => Get(nameof(ApplicationNotLicensed));
        internal static string CaptionWarning => Get(nameof(CaptionWarning));
        internal static string LayerDeleteWarning => Get(nameof(LayerDeleteWarning));
        internal static string LayerDeleted => Get(nameof(LayerDeleted));
        internal static string LayerReplaced => Get(nameof(LayerReplaced));
        internal static string Layers => Get(nameof(Layers));
        internal static string LicenseInitError => Get(nameof(LicenseInitError));
        internal static string MsgBoxTitle => Get(nameof(MsgBoxTitle));
        internal static string ObjectsonSelectedLayers => Get(nameof(ObjectsonSelectedLayers));
        internal static string SomethingIsWrong => Get(nameof(SomethingIsWrong));
        internal static string StyleUpdated => Get(nameof(StyleUpdated));
        internal static string StylesPurged => Get(nameof(StylesPurged));
        internal static string UnexpectedError => Get(nameof(UnexpectedError));
    }
}
