/*
 * Product variants, with Unknown at -1 so Architecture is 0 and Revit is 3.
 */
using System.Windows.Forms;

namespace TELBEZO.Revit.FileReader
{
    public enum RevitProductType
    {
        Unknown = -1,
        Architecture,
        Structure,
        MEP,
        Revit
    }
}
