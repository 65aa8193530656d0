/*
 * Pairs a schedule field's parameter name with its Revit element id and parameter type. The
 * constructor sets all three once, and other code reads them through internal fields.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;
using IO = System.IO;
using Text=System.Text;

namespace TELBEZO.RET.ParameterJammer
{
    internal partial class ScheduleFieldParameter
    {
        internal string ParameterName;
        internal ElementId ID;
        internal ParameterType ParameterType;

        internal ScheduleFieldParameter(string parameterName, ElementId id, ParameterType parameterType)
        {
            ParameterName = parameterName;
            ID = id; 
            ParameterType = parameterType;
        }
    }
}
