// The names the core gives ScheduleFieldParameter's fields.
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ParameterJammer
{
    internal partial class ScheduleFieldParameter
    {
        internal string Name => ParameterName;
        internal ElementId ParameterId => ID;
        internal ParameterType DataType => ParameterType;
    }
}
