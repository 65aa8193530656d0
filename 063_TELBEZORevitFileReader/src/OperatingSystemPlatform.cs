/*
 * Platform values, with Unknown at -1, which leaves x86 as 0 and x64 as 1.
 */
using System.Windows.Forms;

namespace TELBEZO.Revit.FileReader
{
    public enum OperatingSystemPlatform
    {
        Unknown = -1,
        x86,
        x64
    }
}
