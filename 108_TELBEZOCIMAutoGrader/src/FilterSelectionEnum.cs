/*
 * Three selection choices: by filter, in the drawing, or no layer, each with a Description label.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader
{
    public enum FilterSelectionEnum
    {
        [Description("By Filter")]
        ByFilter,
        [Description("Select in Drawing")]
        SelectInDrawing,
        [Description("No Layer")]
        NoLayer
    }
}
