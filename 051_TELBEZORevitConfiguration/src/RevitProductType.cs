/*
 * Names the Revit product variants, with Unknown as -1 for no match.
 */
using TELBEZO.Revit.Configuration;
using System.Xml.Serialization;

namespace TELBEZO.Revit.Configuration
{
    // 程序类型
    public enum RevitProductType
    {
        Unknown = -1,
        /// <summary>
        /// Numbering restarts here at 0, so Revit ends as 3.
        /// </summary>
        Architecture,
        Structure,
        MEP,
        Revit
    }
}
