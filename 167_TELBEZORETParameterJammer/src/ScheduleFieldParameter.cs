/*
 * Bundles a parameter's name, its Revit ElementId and the ForgeTypeId spec used for a shared
 * parameter definition, all assigned together by the single constructor.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ParameterJammer
{
    class ScheduleFieldParameter
    {
        internal string ParameterName;
        internal ElementId ParameterId;
        internal ForgeTypeId SpecTypeIdForSharedParamDefinition;

        internal ScheduleFieldParameter(string ParameterName, ElementId ParameterId, ForgeTypeId SpecTypeIdForSharedParamDefinition)
        {
            this.ParameterName = ParameterName;
            this.ParameterId = ParameterId;
            this.SpecTypeIdForSharedParamDefinition = SpecTypeIdForSharedParamDefinition;
        }

    }

}
