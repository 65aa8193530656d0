namespace TELBEZO.CIM.StyleManager.Views.Windows
{
    /// <summary>The options window's member its view model names (written from its caller).</summary>
    public partial class OptionsWindow
    {
        internal static OptionsWindow GetInstance() => Instance;
    }
}
