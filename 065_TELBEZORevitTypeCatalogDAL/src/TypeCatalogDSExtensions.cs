/*
 * Maps the integer unit columns of a type catalog parameter definition row to and from Revit's
 * UnitType and DisplayUnitType enums. The getters cast the stored integer and return -2 when the
 * column is null or reading it throws. The setters store the enum's integer value, so a value
 * written with a setter reads back as the same enum.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.TypeCatalogData;

namespace TELBEZO.Revit.TypeCatalogDAL
{
    public static class TypeCatalogDSExtensions
    {
        /// <summary>
        /// This method will convert the UnitTypeID to its enum value
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete as of Revit 2021.  It will be removed in Revit 2022.")]
        public static UnitType GetUnitTypeEnum(this TypeCatalogDS.ParameterDefinitionRow parameterDefinitionRow)
        {
            // Starts at -2, which is returned unchanged when UnitTypeID is null or reading it
            // throws.
            var returnValue = (UnitType)(-2);

            // Any exception from the row accessors is swallowed here, leaving the -2 fallback in
            // place.
            try
            {
                if (parameterDefinitionRow.IsUnitTypeIDNull() == false)
                {
                    // The cast does no range check, so any stored integer, for example 7, becomes
                    // (UnitType)7 whether or not that is a defined member.
                    returnValue = (UnitType)parameterDefinitionRow.UnitTypeID;
                }
            }
            catch
            {
            }

            return returnValue;
        }

        /// <summary>
        /// This method will set the value on the row object
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete as of Revit 2021.  It will be removed in Revit 2022.")]
        public static void SetUnitTypeEnum(this TypeCatalogDS.ParameterDefinitionRow parameterDefinitionRow, UnitType newUnitType)
        {
            // Stores the enum's underlying integer, so GetUnitTypeEnum afterwards returns the same
            // value.
            parameterDefinitionRow.UnitTypeID = (int)newUnitType;
        }
        /// <summary>
        /// This method will convert the DisplayUnitTypeID to its enum value
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete as of Revit 2021.  It will be removed in Revit 2022.")]
        public static DisplayUnitType GetDisplayUnitTypeEnum(this TypeCatalogDS.ParameterDefinitionRow parameterDefinitionRow)
        {
            // Same pattern as GetUnitTypeEnum: -2 comes back when DisplayUnitTypeID is null or
            // reading it throws.
            var returnValue = (DisplayUnitType)(-2);

            try
            {
                if (parameterDefinitionRow.IsDisplayUnitTypeIDNull() == false)
                {
                    // As with UnitType, any stored integer is cast without checking that it names
                    // a defined DisplayUnitType member.
                    returnValue = (DisplayUnitType)parameterDefinitionRow.DisplayUnitTypeID;
                }
            }
            catch
            {
            }

            return returnValue;
        }

        /// <summary>
        /// This method will set the value on the row object
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete as of Revit 2021.  It will be removed in Revit 2022.")]
        public static void SetDisplayUnitTypeEnum(this TypeCatalogDS.ParameterDefinitionRow parameterDefinitionRow, DisplayUnitType newDisplayUnitType)
        {
            // Stores the integer value so GetDisplayUnitTypeEnum reads back the same enum.
            parameterDefinitionRow.DisplayUnitTypeID = (int)newDisplayUnitType;
        }
    }
}
