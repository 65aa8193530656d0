using System;

namespace TELBEZO.Hive.Cms.Shared.Revit.Models
{
    /// <summary>
    /// A model representing a parameter of a <see cref="Autodesk.Revit.DB.Element"/>.
    /// </summary>
    public class RevitParameter
    {
        /// <summary>
        /// The name of the parameter as it shows up in Revit.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Differentiates between an instance parameter and a type parameter.
        /// </summary>
        public bool IsInstance { get; set; }

        /// <summary>
        /// Differentiates between a parameter that cannot be edited versus one that can.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// The ID of the <see cref="Autodesk.Revit.DB.ForgeTypeId"/>, containing the type of data the parameter holds.
        /// </summary>
        public int ParameterTypeId { get; set; }

        /// <summary>
        /// The ID of the <see cref="Autodesk.Revit.DB.ForgeTypeId"/> for the group the parameter belongs to.
        /// </summary>
        public int ParameterGroupId { get; set; }

        /// <summary>
        /// The type of data (<see cref="int"/> , <see cref="double"/> , string, etc) that the <see cref="Autodesk.Revit.DB.Parameter"/> stores.
        /// </summary>
        public int StorageTypeId { get; set; }

        /// <summary>
        /// The displaying unit of a <see cref="double"/> type parameter.
        /// </summary>
        public int? DisplayUnitTypeId { get; set; }

        /// <summary>
        /// Provided in the Units and Identifiers versions prior to Revit 2021 for a <see cref="double"/> type parameter.
        /// </summary>
        public string UnitTypeIdVersionless { get; set; }

        /// <summary>
        /// The value of the <see cref="Autodesk.Revit.DB.Parameter"/> as a string.
        /// <para>
        /// If the <see cref="Autodesk.Revit.DB.Parameter"/> is a <see cref="double"/>,
        /// <see cref="ValueAsString"/> would be the value in the "project unit",
        /// which represents the displayed value.
        /// </para>
        /// </summary>
        public string ValueAsString { get; set; }

        /// <summary>
        /// The <see cref="Autodesk.Revit.DB.Parameter"/> value in the project's <see cref="Autodesk.Revit.DB.Units"/>.
        /// This value is not the same as <see cref="ValueAsString"/>,
        /// which represents the <see cref="Autodesk.Revit.DB.Parameter"/> value in the active <see cref="Autodesk.Revit.DB.Document"/>.
        /// <para>
        /// Important for <see cref="ParameterTypeId"/> containing <see cref="double"/> values.
        /// </para>
        /// </summary>
        public double? ValueInSystemUnit { get; set; }

        /// <summary>
        /// The <see cref="Guid"/> of a <see cref="Autodesk.Revit.DB.Parameter"/>
        /// if it is a <see cref="Autodesk.Revit.DB.ParameterElement"/>.
        /// </summary>
        public Guid? SharedParameterGuid { get; set; }

        /// <summary>
        /// The required default constructor for a <see cref="RevitParameter"/>.
        /// </summary>
        public RevitParameter() { }

        /// <summary>
        ///  The parameter constructor for a <see cref="RevitParameter"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="name"/> is null, empty, or white space.
        /// </exception>
        public RevitParameter(
            string name,
            bool isInstance,
            bool isReadOnly,
            int parameterTypeId,
            int parameterGroupId,
            int storageTypeId,
            string valueAsString,
            int? displayUnitTypeId = null,
            double? valueInSystemUnit = null,
            Guid? sharedParameterGuid = null)
        {
            // The check runs before any property is set, so a rejected name leaves no half-filled
            // object behind; white space alone counts as missing.
            if (string.IsNullOrWhiteSpace(name))
            {
                // ArgumentNullException is thrown even for an empty or blank name, so callers
                // catching ArgumentException still see it as a base type.
                throw new ArgumentNullException(
                    nameof(name),
                    $"{nameof(name)} is null, empty, or white space.");
            }
            // The name is kept as given, without trimming, so surrounding spaces stay part of the
            // stored name.
            Name = name;
            IsInstance = isInstance;
            IsReadOnly = isReadOnly;
            ParameterTypeId = parameterTypeId;
            ParameterGroupId = parameterGroupId;
            StorageTypeId = storageTypeId;
            // DisplayUnitTypeId stays null unless passed, which marks a parameter with no display
            // unit rather than unit zero.
            DisplayUnitTypeId = displayUnitTypeId;
            ValueAsString = valueAsString;
            // ValueInSystemUnit is kept apart from ValueAsString because the string follows the
            // document's display units while this number does not.
            ValueInSystemUnit = valueInSystemUnit;
            SharedParameterGuid = sharedParameterGuid;
        }

        /// <summary>
        /// An overload to the <see cref="RevitParameter(string, bool, bool, int, int, int, string, int?, double?, Guid?)"/> constructor
        /// specifically used for versions of Revit earlier than Revit 2021,
        /// which used a <see langword="string"/> value to represent <see cref="Autodesk.Revit.DB.UnitType"/>,
        /// <see cref="Autodesk.Revit.DB.UnitTypeId"/>, and <see cref="Autodesk.Revit.DB.DisplayUnitType"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="name"/> is null, empty, or white space.
        /// </exception>
        public RevitParameter(
            string name,
            bool isInstance,
            bool isReadOnly,
            int parameterTypeId,
            int parameterGroupId,
            int storageTypeId,
            string valueAsString,
            string unitTypeId,
            int? displayUnitTypeId = null,
            double? valueInSystemUnit = null,
            Guid? sharedParameterGuid = null)
        {
            // Same guard as the other constructor; both overloads must reject a blank name in the
            // same way.
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException(
                    nameof(name),
                    $"{nameof(name)} is null, empty, or white space.");
            }
            Name = name;
            IsInstance = isInstance;
            IsReadOnly = isReadOnly;
            ParameterTypeId = parameterTypeId;
            ParameterGroupId = parameterGroupId;
            StorageTypeId = storageTypeId;
            // Both overloads fill the shared properties identically, so a change to one should be
            // copied to the other.
            DisplayUnitTypeId = displayUnitTypeId;
            ValueAsString = valueAsString;
            ValueInSystemUnit = valueInSystemUnit;
            SharedParameterGuid = sharedParameterGuid;
            // Only this overload sets UnitTypeIdVersionless; objects built by the other
            // constructor leave it null.
            UnitTypeIdVersionless = unitTypeId;
        }
    }
}
