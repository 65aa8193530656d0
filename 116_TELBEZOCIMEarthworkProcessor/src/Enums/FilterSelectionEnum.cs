/*
 * Whether objects are chosen through a filter or by direct selection.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum FilterSelectionEnum
    {
        [Description("By Filter")]
        ByFilter,

        [Description("By Selection")]
        BySelection
    }
}
