/*
 * Lists plan view naming sources; Invalid is -1, below the valid values.
 */
using System.Windows.Forms;

namespace TELBEZO.RET.ViewCreator
{
    public enum PlanViewNameFormat
    {
        Invalid = -1,
        Level = 0,
        ViewTemplate = 1,
        Phase = 2
    }
}
