namespace TELBEZO.RET.SheetAssistant.Strings
{
    /// <summary>
    /// Texts of the layout selector (written from its caller: the filter of its open-file dialog; a layout is the XML
    /// file that the save-configuration window writes and the preview reads).
    /// </summary>
    internal static class LayoutSelectorStrings
    {
        internal const string WindowFileDialog = "Layout files (*.xml)|*.xml|All files (*.*)|*.*";
    }
}
