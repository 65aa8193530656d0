/*
 * Lists three preview kinds; with no access modifier, the enum is internal to its assembly.
 */
namespace TELBEZO.RET.SheetAssistant.Enums
{
    enum PreviewType
    {
        Preview_Source, Preview_LoadConfig, Preview_LayoutSelector
    }
}
