// Stand-in for Revit's Autodesk.Revit.DB.Element: an element of a document: id, name, category, type, level and parameters.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public ElementId Id { get; set; } = ElementId.InvalidElementId;

        public virtual string Name { get; set; } = string.Empty;

        /// <summary>Written in the document file as "Category".</summary>
        [JsonProperty("Category")]
        public BuiltInCategory BuiltInCategory { get; set; } = BuiltInCategory.INVALID;

        [JsonIgnore]
        public Category Category => BuiltInCategory == BuiltInCategory.INVALID ? null : Category.GetCategory(Document, BuiltInCategory);

        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;

        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;

        public ElementId OwnerViewId { get; set; } = ElementId.InvalidElementId;

        public ParameterSet Parameters { get; set; } = new ParameterSet();

        [JsonIgnore]
        public Document Document { get; internal set; }

        [JsonIgnore]
        public bool IsValidObject => Document != null && Document.GetElement(Id) == this;

        /// <summary>The box around the element, as written in the document file (none when absent).</summary>
        public BoundingBoxXYZ BoundingBox { get; set; }

        public ElementId GetTypeId() => TypeId;

        public BoundingBoxXYZ get_BoundingBox(View view) => BoundingBox;

        public Parameter get_Parameter(BuiltInParameter parameterId)
        {
            foreach (Parameter parameter in Parameters)
            {
                if (parameter.BuiltIn == parameterId) { parameter.Element = this; return parameter; }
            }
            return IntrinsicParameter(parameterId);
        }

        public Parameter LookupParameter(string name)
        {
            foreach (Parameter parameter in Parameters)
            {
                if (parameter.Definition.Name == name) { parameter.Element = this; return parameter; }
            }
            return null;
        }

        public IList<Parameter> GetParameters(string name)
        {
            List<Parameter> found = new List<Parameter>();
            foreach (Parameter parameter in Parameters)
            {
                if (parameter.Definition.Name == name) { parameter.Element = this; found.Add(parameter); }
            }
            return found;
        }

        /// <summary>Reads a parameter's text, or null when the element has no such parameter.</summary>
        internal string GetText(BuiltInParameter parameterId) => get_Parameter(parameterId)?.AsString();

        /// <summary>Sets a parameter's text, adding the parameter when the element has none yet.</summary>
        internal void SetText(BuiltInParameter parameterId, string name, string value)
        {
            Parameter parameter = get_Parameter(parameterId);
            if (parameter == null)
            {
                Document?.CheckModifiable();
                parameter = new Parameter { Name = name, BuiltIn = parameterId, StorageType = StorageType.String };
                Parameters.Add(parameter);
            }
            parameter.Element = this;
            parameter.Set(value);
        }
    }
}
