// Stand-in for Revit's Autodesk.Revit.DB.FamilyManager (members the family geometry calls): family types, their
// values, and element parameters driven by family parameters.
using System;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FamilyManager
    {
        public FamilyTypeSet Types => new FamilyTypeSet(document.FamilyTypes);

        public FamilyType CurrentType
        {
            get => document.FamilyTypes.FirstOrDefault(t => t.Name == document.CurrentFamilyTypeName);
            set
            {
                if (value == null || !document.FamilyTypes.Contains(value)) throw new ArgumentException("The type is not a type of this family.");
                document.CurrentFamilyTypeName = value.Name;
            }
        }

        /// <summary>Adds a type (the current type's values copied) and makes it current.</summary>
        public FamilyType NewType(string typeName)
        {
            if (string.IsNullOrWhiteSpace(typeName)) throw new ArgumentNullException(nameof(typeName));
            if (document.FamilyTypes.Any(t => t.Name == typeName)) throw new ArgumentException("A type of that name exists.");
            document.CheckModifiable();
            FamilyType type = new FamilyType { Name = typeName };
            FamilyType current = CurrentType;
            if (current != null) foreach (var value in current.Values) type.Values[value.Key] = value.Value;
            document.FamilyTypes.Add(type);
            document.CurrentFamilyTypeName = typeName;
            return type;
        }

        /// <summary>Sets the family parameter's value in the current type.</summary>
        public void Set(FamilyParameter familyParameter, double value)
        {
            if (familyParameter == null) throw new ArgumentNullException(nameof(familyParameter));
            FamilyType current = CurrentType ?? throw new InvalidOperationException("The family has no current type.");
            document.CheckModifiable();
            current.Values[familyParameter.Name] = value;
        }

        public void AssociateElementParameterToFamilyParameter(Parameter elementParameter, FamilyParameter familyParameter)
        {
            if (elementParameter == null) throw new ArgumentNullException(nameof(elementParameter));
            document.CheckModifiable();
            elementParameter.AssociatedFamilyParameterName = familyParameter?.Name;
            if (elementParameter.Element != null) document.MarkModified(elementParameter.Element.Id);
        }

        public FamilyParameter GetAssociatedFamilyParameter(Parameter elementParameter) =>
            elementParameter?.AssociatedFamilyParameterName == null ? null : get_Parameter(elementParameter.AssociatedFamilyParameterName);
    }
}
