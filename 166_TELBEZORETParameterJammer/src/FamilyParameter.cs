/*
 * Holds a plain description of one family parameter: its name, type, group, whether it is per
 * instance, and its definition kind. It can be built from explicit values or copied from a live
 * Revit family parameter.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ParameterJammer
{

    public class FamilyParameter
    {
        public string Name;
        internal ParameterType ParameterType;
        internal BuiltInParameterGroup ParameterGroup;
        internal string ParameterTypeName;
        internal bool IsInstance;
        internal TELBEZO.Revit.FamilyUtils.ParameterDefinitionTypes DefinitionType;

        /// <summary>
        /// Here the type name is passed in separately, so nothing ties it to parameterType.
        /// </summary>
        internal FamilyParameter(string name, ParameterType parameterType, string parameterTypeName, bool isInstance, BuiltInParameterGroup parameterGroup, TELBEZO.Revit.FamilyUtils.ParameterDefinitionTypes definitionType)
        {
            Name = name;
            ParameterType = parameterType;
            ParameterTypeName = parameterTypeName;
            IsInstance = isInstance;
            ParameterGroup = parameterGroup;
            DefinitionType = definitionType;
        }

        internal FamilyParameter(Autodesk.Revit.DB.FamilyParameter familyParameter)
        {
            Name = familyParameter.Definition.Name;
            ParameterType = familyParameter.Definition.ParameterType;
            // The type name is the enum's text, so it always matches ParameterType here.
            ParameterTypeName = familyParameter.Definition.ParameterType.ToString();
            IsInstance = familyParameter.IsInstance;
            ParameterGroup = familyParameter.Definition.ParameterGroup;
            // A shared parameter maps to SharedParameterParameter, and every other parameter maps
            // to ProjectParameter.
            DefinitionType = familyParameter.IsShared ? TELBEZO.Revit.FamilyUtils.ParameterDefinitionTypes.SharedParameterParameter :
                TELBEZO.Revit.FamilyUtils.ParameterDefinitionTypes.ProjectParameter;
        }
    }
}
