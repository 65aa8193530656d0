// Stand-in for Revit's Autodesk.Revit.DB.FamilyManager (members the family utilities call): adding, removing,
// renaming, replacing and sorting family parameters, formulas, text and element id values, and the current type.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FamilyManager
    {
        public FamilyParameterSet Parameters => new FamilyParameterSet(document.FamilyParameters);

        public FamilyParameter AddParameter(ExternalDefinition familyDefinition, ForgeTypeId groupTypeId, bool isInstance)
        {
            if (familyDefinition == null) throw new ArgumentNullException(nameof(familyDefinition));
            if (document.FamilyParameters.Any(p => p.IsShared && p.GUID == familyDefinition.GUID))
                throw new Exceptions.InvalidOperationException("A parameter of this definition is already in the family.");
            return Add(new FamilyParameter { Name = familyDefinition.Name, DataType = familyDefinition.GetDataType().TypeId, GUID = familyDefinition.GUID }, groupTypeId, isInstance);
        }

        public FamilyParameter AddParameter(string parameterName, ForgeTypeId groupTypeId, ForgeTypeId specTypeId, bool isInstance)
        {
            if (string.IsNullOrWhiteSpace(parameterName)) throw new Exceptions.ArgumentException("The parameter name is empty.");
            return Add(new FamilyParameter { Name = parameterName, DataType = specTypeId?.TypeId ?? string.Empty }, groupTypeId, isInstance);
        }

        private FamilyParameter Add(FamilyParameter parameter, ForgeTypeId groupTypeId, bool isInstance)
        {
            document.CheckModifiable();
            if (get_Parameter(parameter.Name) != null) throw new Exceptions.ArgumentException("A parameter named " + parameter.Name + " is already in the family.");
            parameter.IsInstance = isInstance;
            parameter.Group = groupTypeId?.TypeId;
            document.FamilyParameters.Add(parameter);
            return parameter;
        }

        public void RemoveParameter(FamilyParameter familyParameter)
        {
            Check(familyParameter);
            document.FamilyParameters.Remove(familyParameter);
            foreach (FamilyType type in document.FamilyTypes) { type.Values.Remove(familyParameter.Name); type.Strings.Remove(familyParameter.Name); }
        }

        public void RenameParameter(FamilyParameter familyParameter, string name)
        {
            Check(familyParameter);
            if (familyParameter.IsShared) throw new Exceptions.InvalidOperationException("A shared parameter cannot be renamed.");
            if (string.IsNullOrWhiteSpace(name)) throw new Exceptions.ArgumentException("The parameter name is empty.");
            if (name != familyParameter.Name && get_Parameter(name) != null) throw new Exceptions.ArgumentException("A parameter named " + name + " is already in the family.");
            Rename(familyParameter, name);
        }

        /// <summary>Replaces a family parameter by a shared one of the definition, keeping its values.</summary>
        public FamilyParameter ReplaceParameter(FamilyParameter currentParameter, ExternalDefinition familyDefinition, ForgeTypeId groupTypeId, bool isInstance)
        {
            Check(currentParameter);
            if (familyDefinition == null) throw new ArgumentNullException(nameof(familyDefinition));
            if (currentParameter.IsShared) throw new Exceptions.InvalidOperationException("The parameter is already a shared parameter.");
            if (familyDefinition.Name != currentParameter.Name && get_Parameter(familyDefinition.Name) != null)
                throw new Exceptions.ArgumentException("A parameter named " + familyDefinition.Name + " is already in the family.");
            Rename(currentParameter, familyDefinition.Name);
            currentParameter.GUID = familyDefinition.GUID;
            currentParameter.DataType = familyDefinition.GetDataType().TypeId;
            currentParameter.Group = groupTypeId?.TypeId;
            currentParameter.IsInstance = isInstance;
            return currentParameter;
        }

        /// <summary>Replaces a shared parameter by a family parameter of the name, keeping its values.</summary>
        public FamilyParameter ReplaceParameter(FamilyParameter currentParameter, string parameterName, ForgeTypeId groupTypeId, bool isInstance)
        {
            Check(currentParameter);
            if (!currentParameter.IsShared) throw new Exceptions.InvalidOperationException("The parameter is not a shared parameter.");
            if (string.IsNullOrWhiteSpace(parameterName)) throw new Exceptions.ArgumentException("The parameter name is empty.");
            if (parameterName != currentParameter.Name && get_Parameter(parameterName) != null)
                throw new Exceptions.ArgumentException("A parameter named " + parameterName + " is already in the family.");
            Rename(currentParameter, parameterName);
            currentParameter.GUID = Guid.Empty;
            currentParameter.Group = groupTypeId?.TypeId;
            currentParameter.IsInstance = isInstance;
            return currentParameter;
        }

        public void MakeInstance(FamilyParameter familyParameter) { Check(familyParameter); familyParameter.IsInstance = true; }

        public void MakeType(FamilyParameter familyParameter) { Check(familyParameter); familyParameter.IsInstance = false; }

        public bool IsParameterLockable(FamilyParameter familyParameter) => false;

        public bool IsParameterLocked(FamilyParameter familyParameter) => false;

        /// <summary>The family parameter that stands for a built-in parameter.</summary>
        public FamilyParameter GetParameter(ForgeTypeId parameterTypeId) =>
            parameterTypeId == null ? null : document.FamilyParameters.FirstOrDefault(p => p.BuiltInParameterTypeId == parameterTypeId.TypeId);

        /// <summary>Sets the formula of the parameter (null or empty removes it).</summary>
        public void SetFormula(FamilyParameter familyParameter, string formula)
        {
            Check(familyParameter);
            if (!string.IsNullOrEmpty(formula) && !familyParameter.CanAssignFormula) throw new Exceptions.InvalidOperationException("The parameter cannot have a formula.");
            familyParameter.Formula = string.IsNullOrEmpty(formula) ? null : formula;
        }

        public void Set(FamilyParameter familyParameter, string value)
        {
            FamilyType current = CurrentValueType(familyParameter);
            if (familyParameter.StorageType != StorageType.String) throw new Exceptions.ArgumentException("The parameter does not hold text.");
            current.Strings[familyParameter.Name] = value;
        }

        public void Set(FamilyParameter familyParameter, int value) => Set(familyParameter, (double)value);

        public void Set(FamilyParameter familyParameter, ElementId value)
        {
            FamilyType current = CurrentValueType(familyParameter);
            if (familyParameter.StorageType != StorageType.ElementId) throw new Exceptions.ArgumentException("The parameter does not hold an element id.");
            if (value == null) throw new ArgumentNullException(nameof(value));
            current.Values[familyParameter.Name] = value.Value;
        }

        /// <summary>Sets a number given as text (invariant form, no unit symbol).</summary>
        public void SetValueString(FamilyParameter familyParameter, string value)
        {
            if (familyParameter == null) throw new ArgumentNullException(nameof(familyParameter));
            if (familyParameter.StorageType != StorageType.Double && familyParameter.StorageType != StorageType.Integer)
                throw new Exceptions.InvalidOperationException("The parameter does not hold a number.");
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                throw new Exceptions.ArgumentException("The text " + value + " is not a number.");
            Set(familyParameter, number);
        }

        public void RenameCurrentType(string typeName)
        {
            FamilyType current = CurrentType ?? throw new Exceptions.InvalidOperationException("The family has no current type.");
            if (string.IsNullOrWhiteSpace(typeName)) throw new Exceptions.ArgumentException("The type name is empty.");
            if (typeName != current.Name && document.FamilyTypes.Any(t => t.Name == typeName)) throw new Exceptions.ArgumentException("A type of that name exists.");
            document.CheckModifiable();
            current.Name = typeName;
            document.CurrentFamilyTypeName = typeName;
        }

        /// <summary>Deletes the current type; the first remaining type becomes current.</summary>
        public void DeleteCurrentType()
        {
            FamilyType current = CurrentType ?? throw new Exceptions.InvalidOperationException("The family has no current type.");
            document.CheckModifiable();
            document.FamilyTypes.Remove(current);
            document.CurrentFamilyTypeName = document.FamilyTypes.FirstOrDefault()?.Name;
        }

        public void SortParameters(ParametersOrder order)
        {
            document.CheckModifiable();
            List<FamilyParameter> sorted = document.FamilyParameters.OrderBy(p => p.Name, StringComparer.CurrentCulture).ToList();
            if (order == ParametersOrder.Descending) sorted.Reverse();
            document.FamilyParameters.Clear();
            document.FamilyParameters.AddRange(sorted);
        }

        private void Check(FamilyParameter familyParameter)
        {
            if (familyParameter == null) throw new ArgumentNullException(nameof(familyParameter));
            if (!document.FamilyParameters.Contains(familyParameter)) throw new Exceptions.ArgumentException("The parameter is not a parameter of this family.");
            document.CheckModifiable();
        }

        private FamilyType CurrentValueType(FamilyParameter familyParameter)
        {
            if (familyParameter == null) throw new ArgumentNullException(nameof(familyParameter));
            FamilyType current = CurrentType ?? throw new Exceptions.InvalidOperationException("The family has no current type.");
            document.CheckModifiable();
            return current;
        }

        private void Rename(FamilyParameter familyParameter, string name)
        {
            string oldName = familyParameter.Name;
            if (oldName == name) return;
            foreach (FamilyType type in document.FamilyTypes)
            {
                if (type.Values.TryGetValue(oldName, out double number)) { type.Values.Remove(oldName); type.Values[name] = number; }
                if (type.Strings.TryGetValue(oldName, out string text)) { type.Strings.Remove(oldName); type.Strings[name] = text; }
            }
            familyParameter.Name = name;
        }
    }
}
