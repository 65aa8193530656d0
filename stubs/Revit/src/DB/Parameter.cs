// Stand-in for Revit's Autodesk.Revit.DB.Parameter: a parameter of an element; its value is kept as written in the document file.
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Parameter
    {
        /// <summary>The parameter's name, as written in the document file.</summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>The built-in parameter it stands for, or INVALID for a shared/project parameter.</summary>
        public BuiltInParameter BuiltIn { get; set; } = BuiltInParameter.INVALID;

        public StorageType StorageType { get; set; } = StorageType.String;

        public override bool IsReadOnly { get; set; }

        /// <summary>The stored value: text, a whole number, a double or an element id number.</summary>
        public object Value { get; set; }

        [JsonIgnore]
        public Definition Definition => new Definition(Name) { ParameterType = ParameterType != ParameterType.Invalid ? ParameterType : Definition.ParameterTypeOf(StorageType) };

        [JsonIgnore]
        public Element Element { get; internal set; }

        [JsonIgnore]
        public ElementId Id => ParameterElementId != 0 ? new ElementId(ParameterElementId) : new ElementId(BuiltIn);

        [JsonIgnore]
        public bool HasValue => Value != null && !(Value is string text && text.Length == 0);

        public string AsString()
        {
            if (StorageType != StorageType.String) return null;
            return Value == null ? null : Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        public int AsInteger() => StorageType == StorageType.Integer && Value != null ? Convert.ToInt32(Value, CultureInfo.InvariantCulture) : 0;

        public double AsDouble() => StorageType == StorageType.Double && Value != null ? Convert.ToDouble(Value, CultureInfo.InvariantCulture) : 0.0;

        public ElementId AsElementId() => StorageType == StorageType.ElementId && Value != null ? new ElementId(Convert.ToInt64(Value, CultureInfo.InvariantCulture)) : ElementId.InvalidElementId;

        public string AsValueString()
        {
            switch (StorageType)
            {
                case StorageType.String: return AsString();
                case StorageType.Integer: return AsInteger().ToString(CultureInfo.InvariantCulture);
                case StorageType.Double: return AsDouble().ToString(CultureInfo.InvariantCulture);
                case StorageType.ElementId:
                    Element target = Element?.Document?.GetElement(AsElementId());
                    return target?.Name;
                default: return null;
            }
        }

        public bool Set(string value) => Store(StorageType.String, value);

        public bool Set(int value) => Store(StorageType.Integer, value);

        public bool Set(double value) => Store(StorageType.Double, value);

        public bool Set(ElementId value) => Store(StorageType.ElementId, value?.Value);

        private bool Store(StorageType storageType, object value)
        {
            if (IsReadOnly || StorageType != storageType) return false;
            Element?.Document?.CheckModifiable();
            Value = value;
            OnStored();
            Element?.Document?.MarkModified(Element.Id);
            return true;
        }
    }
}
