/*
 * Chooses between creating a new sheet and writing into an existing one.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.StyleManager.Enums
{
    public enum SheetWritingOptions
    {
        [Description("Create new sheet")]
        NewSheet,
        [Description("Write to existing sheet")]
        ExistingSheet
    }
}
