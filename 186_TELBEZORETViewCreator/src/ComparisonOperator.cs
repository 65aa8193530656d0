/*
 * Lists string comparison modes; Unknown is -1, outside the zero-based valid modes.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace TELBEZO.RET.ViewCreator
{
    public enum ComparisonOperator
    {
        Unknown = -1,
        StartsWith = 0,
        Contains = 1,
        Equals = 2,
        EndsWith = 3
    }
}
