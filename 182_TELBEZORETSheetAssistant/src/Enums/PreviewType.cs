/*
 * Assembly-internal enum distinguishing source, load-configuration and layout-selector previews.
 */
namespace TELBEZO.RET.SheetAssistant.Enums
{
    enum PreviewType
    {
        Preview_Source,
        Preview_LoadConfig,
        Preview_LayoutSelector
    }
}
