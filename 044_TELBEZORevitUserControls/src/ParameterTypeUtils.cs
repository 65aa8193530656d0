using Autodesk.Revit.DB;
using System.Windows.Forms;

namespace TELBEZO.Revit.UserControls
{
    /// <summary>
    /// Class Name: ParameterTypeUtils
    /// Purpose Description: Placeholder for helpers around parameter and spec types.
    /// </summary>
    internal class ParameterTypeUtils
    {
    }
}
