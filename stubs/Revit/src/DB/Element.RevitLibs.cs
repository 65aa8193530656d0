// Stand-in for Revit's Autodesk.Revit.DB.Element (members the shared libraries call): parameters by definition.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        /// <summary>The element's parameter of a definition: a bound project parameter when the element's category and
        /// kind carry it, otherwise the element's own parameter of that name.</summary>
        public Parameter get_Parameter(Definition definition)
        {
            if (definition == null) return null;
            ParameterElement bound = ParameterElement.Find(Document, definition);
            if (bound == null) return definition is InternalDefinition ? null : LookupParameter(definition.Name);
            if (!bound.Applies(this)) return null;
            Parameter parameter = Parameters.Cast<Parameter>().FirstOrDefault(p => p.Name == bound.Name);
            if (parameter == null)
            {
                parameter = new Parameter { Name = bound.Name, StorageType = StorageTypeOf(bound.DataType) };
                if (Document != null && Document.IsModifiable) Parameters.Add(parameter);
            }
            parameter.Element = this;
            parameter.GUID = bound is SharedParameterElement shared ? shared.GuidValue : System.Guid.Empty;
            return parameter;
        }

        private static StorageType StorageTypeOf(string dataType)
        {
            if (dataType == SpecTypeId.Int.Integer.TypeId || dataType == SpecTypeId.Boolean.YesNo.TypeId) return StorageType.Integer;
            if (dataType.StartsWith("autodesk.spec:spec.string") || dataType.Length == 0) return StorageType.String;
            return StorageType.Double;
        }
    }
}
