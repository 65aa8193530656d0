namespace TELBEZO.CIM.StyleManager
{
    internal partial class StyleManager
    {
        /// <summary>Runs the Style Manager command again (written from its caller).</summary>
        internal static void ExecuteStyleManager(object parameter) => Commands.Instance.StyleManager();
    }
}
