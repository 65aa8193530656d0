/*
 * Copies a Revit material's color, class, name, and cut and surface foreground pattern colors into
 * parameter value rows of one family instance row, each under its own virtual parameter. Repeat
 * keeps one set of locals for value, spec, group and storage type, fills them for each property
 * and hands them to FillProjectFamilyInstanceParameterValueRow. Every property write has its own
 * try block whose catch passes the material, the parameter being written and the exception to
 * Track, so one failing property does not stop the rest. Each color group is skipped when that
 * color is null, while class and name are always attempted.
 */
using System;
using System.Data;
using TELBEZO.Revit;
using TELBEZO.Revit.DashboardData;
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;
using TELBEZO.Revit.DashboardDataFactory;
using System.Windows.Forms;
using System.Data.SqlClient;
using TELBEZO.Util;
using Autodesk.Revit.DB.Structure;
using TELBEZO.Util.DataSetTools;

namespace TELBEZO.Revit.DashboardDAL
{
    class ProjectMaterialFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void Repeat
            (
            Material material,
            DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow
            )
        {
            // Both arguments are checked before anything is written, so a null input adds no rows
            // at all.
            if (material == null)
            {
                throw new System.ArgumentNullException("material");
            }

            if (projectFamilyInstanceRow == null)
            {
                throw new System.ArgumentNullException("projectFamilyInstanceRow");
            }

            // Rows are written into the DashboardDS that owns projectFamilyInstanceRow, so that
            // row must belong to a DashboardDS or this cast throws InvalidCastException.
            DashboardDS dashboardDS = (DashboardDS)projectFamilyInstanceRow.Table.DataSet;
            // These locals are shared by every block below; each block assigns all of them again
            // before its call, so nothing from a previous property reaches the next row.
            bool isInstance = true;
            bool isShared = false;
            ProjectVirtualParameter projectParameter = ProjectVirtualParameter.Invalid;
            // double.MinValue, string.Empty and int.MinValue mark the slots a property does not
            // use; for example, a color channel fills the number slot and leaves the string slot
            // empty.
            double valueAsDouble = double.MinValue;
            string valueAsString = string.Empty;
            // int.MinValue is widened to long here, so the marker for an unused element id is
            // -2147483648, not long.MinValue.
            long valueAsElementId = int.MinValue;
            DashboardDS.GroupTypeIdRow groupTypeIdRow = null;
            DashboardDS.SpecTypeIdRow specTypeIdRow = null;
            StorageType storageType = StorageType.None;
            ForgeTypeId potentialUnitSymbolTypeId = null;

            // Repeat Color

            if (material.Color != null)
            {
                // The null check on Color runs outside any try block, so an exception raised while
                // reading Color there is not caught in this method.
                try
                {
                    // The parameter is assigned first so that, if a later line in this block
                    // throws, Track receives the property that was being written.
                    projectParameter = ProjectVirtualParameter.MaterialProp_Red;
                    potentialUnitSymbolTypeId = null;
                    // Revit color channels are bytes, so Red is widened to a double; a red of 200
                    // is passed as 200.0 with Integer storage.
                    valueAsDouble = material.Color.Red;
                    valueAsString = string.Empty;
                    valueAsElementId = int.MinValue;
                    // The integer spec row is looked up in the data set's SpecTypeId table each
                    // time, and the fill call receives whatever that lookup returns.
                    specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Int.Integer);
                    // Every material property uses the virtual invalid group row rather than a
                    // real parameter group.
                    groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isShared = false;
                    // Each material property is recorded as non-shared and instance-level.
                    isInstance = true;

                    // The same call repeats for every property; only the parameter, the value slot
                    // in use, the spec and the storage type differ.
                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow
                        (
                        projectParameter,
                        projectFamilyInstanceRow,
                        isShared,
                        isInstance,
                        valueAsDouble,
                        valueAsString,
                        valueAsElementId,
                        potentialUnitSymbolTypeId,
                        groupTypeIdRow,
                        specTypeIdRow,
                        storageType
                        );
                }
                catch (System.Exception ex)
                {
                    // Only this channel's write is lost here; the green and blue blocks still run.
                    Track(material, projectParameter, ex);
                }

                try
                {
                    // Green follows the same steps as red under its own virtual parameter, so each
                    // channel is a separate row.
                    projectParameter = ProjectVirtualParameter.MaterialProp_Green;
                    potentialUnitSymbolTypeId = null;
                    valueAsDouble = material.Color.Green;
                    valueAsString = string.Empty;
                    valueAsElementId = int.MinValue;
                    specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Int.Integer);
                    groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isShared = false;
                    isInstance = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow
                        (
                        projectParameter,
                        projectFamilyInstanceRow,
                        isShared,
                        isInstance,
                        valueAsDouble,
                        valueAsString,
                        valueAsElementId,
                        potentialUnitSymbolTypeId,
                        groupTypeIdRow,
                        specTypeIdRow,
                        storageType
                        );
                }
                catch (System.Exception ex)
                {
                    Track(material, projectParameter, ex);
                }

                try
                {
                    // Blue is the last of the three material color channels.
                    projectParameter = ProjectVirtualParameter.MaterialProp_Blue;
                    potentialUnitSymbolTypeId = null;
                    valueAsDouble = material.Color.Blue;
                    valueAsString = string.Empty;
                    valueAsElementId = int.MinValue;
                    specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Int.Integer);
                    groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isShared = false;
                    isInstance = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow
                        (
                        projectParameter,
                        projectFamilyInstanceRow,
                        isShared,
                        isInstance,
                        valueAsDouble,
                        valueAsString,
                        valueAsElementId,
                        potentialUnitSymbolTypeId,
                        groupTypeIdRow,
                        specTypeIdRow,
                        storageType
                        );
                }
                catch (System.Exception ex)
                {
                    Track(material, projectParameter, ex);
                }
            }
            
            // Repeat MaterialClass

            try
            {
                // MaterialClass has no null guard around it, so it is attempted even when the
                // material color was null.
                projectParameter = ProjectVirtualParameter.MaterialProp_Class;
                potentialUnitSymbolTypeId = null;
                // The number slot is reset to its marker because the color blocks above left a
                // channel value in it.
                valueAsDouble = double.MinValue;
                // The class text goes in the string slot; an empty class still reaches the fill
                // call as an empty string.
                valueAsString = material.MaterialClass;
                valueAsElementId = int.MinValue;
                // Text spec with String storage marks this as a string value, unlike the integer
                // spec used for colors.
                specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                storageType = StorageType.String;
                isShared = false;
                isInstance = true;

                ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow
                    (
                    projectParameter,
                    projectFamilyInstanceRow,
                    isShared,
                    isInstance,
                    valueAsDouble,
                    valueAsString,
                    valueAsElementId,
                    potentialUnitSymbolTypeId,
                    groupTypeIdRow,
                    specTypeIdRow,
                    storageType
                    );
            }
            catch (System.Exception ex)
            {
                // A failure on the class does not stop the pattern color and name blocks that
                // follow.
                Track(material, projectParameter, ex);
            }

            // Repeat CutForegroundPatternColor

            if (material.CutForegroundPatternColor != null)
            {
                // The cut foreground pattern color mirrors the material color blocks, using the
                // Cut_Pattern_Color virtual parameters, and is skipped as a whole when that color
                // is null.
                try
                {
                    projectParameter = ProjectVirtualParameter.MaterialProp_Cut_Pattern_Color_Red;
                    potentialUnitSymbolTypeId = null;
                    // Passed as a double with Integer storage, like the material color channels.
                    valueAsDouble = material.CutForegroundPatternColor.Red;
                    valueAsString = string.Empty;
                    valueAsElementId = int.MinValue;
                    specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Int.Integer);
                    groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isShared = false;
                    isInstance = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow
                        (
                        projectParameter,
                        projectFamilyInstanceRow,
                        isShared,
                        isInstance,
                        valueAsDouble,
                        valueAsString,
                        valueAsElementId,
                        potentialUnitSymbolTypeId,
                        groupTypeIdRow,
                        specTypeIdRow,
                        storageType
                        );
                }
                catch (System.Exception ex)
                {
                    Track(material, projectParameter, ex);
                }

                // Green channel of the cut pattern color, under its own virtual parameter.
                try
                {
                    projectParameter = ProjectVirtualParameter.MaterialProp_Cut_Pattern_Color_Green;
                    potentialUnitSymbolTypeId = null;
                    valueAsDouble = material.CutForegroundPatternColor.Green;
                    valueAsString = string.Empty;
                    valueAsElementId = int.MinValue;
                    specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Int.Integer);
                    groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isShared = false;
                    isInstance = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow
                        (
                        projectParameter,
                        projectFamilyInstanceRow,
                        isShared,
                        isInstance,
                        valueAsDouble,
                        valueAsString,
                        valueAsElementId,
                        potentialUnitSymbolTypeId,
                        groupTypeIdRow,
                        specTypeIdRow,
                        storageType
                        );
                }
                catch (System.Exception ex)
                {
                    Track(material, projectParameter, ex);
                }

                // Blue channel of the cut pattern color, the last of that group.
                try
                {
                    projectParameter = ProjectVirtualParameter.MaterialProp_Cut_Pattern_Color_Blue;
                    potentialUnitSymbolTypeId = null;
                    valueAsDouble = material.CutForegroundPatternColor.Blue;
                    valueAsString = string.Empty;
                    valueAsElementId = int.MinValue;
                    specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Int.Integer);
                    groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isShared = false;
                    isInstance = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow
                        (
                        projectParameter,
                        projectFamilyInstanceRow,
                        isShared,
                        isInstance,
                        valueAsDouble,
                        valueAsString,
                        valueAsElementId,
                        potentialUnitSymbolTypeId,
                        groupTypeIdRow,
                        specTypeIdRow,
                        storageType
                        );
                }
                catch (System.Exception ex)
                {
                    Track(material, projectParameter, ex);
                }
            }
            
            // Repeat Name

            try
            {
                // Name is written after the cut pattern color; the order here only sets the order
                // of the fill calls, since each property stands alone.
                projectParameter = ProjectVirtualParameter.MaterialProp_Material_Name;
                potentialUnitSymbolTypeId = null;
                valueAsDouble = double.MinValue;
                // The material name goes in the string slot, while the number and element id slots
                // carry their markers.
                valueAsString = material.Name;
                valueAsElementId = int.MinValue;
                // Like the class, the name uses the text spec with String storage.
                specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                storageType = StorageType.String;
                isShared = false;
                isInstance = true;

                ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow
                    (
                    projectParameter,
                    projectFamilyInstanceRow,
                    isShared,
                    isInstance,
                    valueAsDouble,
                    valueAsString,
                    valueAsElementId,
                    potentialUnitSymbolTypeId,
                    groupTypeIdRow,
                    specTypeIdRow,
                    storageType
                    );
            }
            catch (System.Exception ex)
            {
                Track(material, projectParameter, ex);
            }
            
            // Repeat SurfaceForegroundPatternColor

            if (material.SurfaceForegroundPatternColor != null)
            {
                // The surface foreground pattern color is the last group; as with the other
                // colors, nothing is written for it when the color is null.
                try
                {
                    projectParameter = ProjectVirtualParameter.MaterialProp_Surface_Pattern_Color_Red;
                    potentialUnitSymbolTypeId = null;
                    // Passed as a double with Integer storage, like the other color channels.
                    valueAsDouble = material.SurfaceForegroundPatternColor.Red;
                    valueAsString = string.Empty;
                    valueAsElementId = int.MinValue;
                    specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Int.Integer);
                    groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isShared = false;
                    isInstance = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow
                        (
                        projectParameter,
                        projectFamilyInstanceRow,
                        isShared,
                        isInstance,
                        valueAsDouble,
                        valueAsString,
                        valueAsElementId,
                        potentialUnitSymbolTypeId,
                        groupTypeIdRow,
                        specTypeIdRow,
                        storageType
                        );
                }
                catch (System.Exception ex)
                {
                    Track(material, projectParameter, ex);
                }

                try
                {
                    // Green channel of the surface pattern color, under its own virtual parameter.
                    projectParameter = ProjectVirtualParameter.MaterialProp_Surface_Pattern_Color_Green;
                    potentialUnitSymbolTypeId = null;
                    valueAsDouble = material.SurfaceForegroundPatternColor.Green;
                    valueAsString = string.Empty;
                    valueAsElementId = int.MinValue;
                    specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Int.Integer);
                    groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isShared = false;
                    isInstance = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow
                        (
                        projectParameter,
                        projectFamilyInstanceRow,
                        isShared,
                        isInstance,
                        valueAsDouble,
                        valueAsString,
                        valueAsElementId,
                        potentialUnitSymbolTypeId,
                        groupTypeIdRow,
                        specTypeIdRow,
                        storageType
                        );
                }
                catch (System.Exception ex)
                {
                    Track(material, projectParameter, ex);
                }

                try
                {
                    // Blue channel of the surface pattern color, the final write of this method.
                    projectParameter = ProjectVirtualParameter.MaterialProp_Surface_Pattern_Color_Blue;
                    potentialUnitSymbolTypeId = null;
                    valueAsDouble = material.SurfaceForegroundPatternColor.Blue;
                    valueAsString = string.Empty;
                    valueAsElementId = int.MinValue;
                    specTypeIdRow = dashboardDS.SpecTypeId.FindBySpecTypeId(SpecTypeId.Int.Integer);
                    groupTypeIdRow = dashboardDS.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
                    storageType = StorageType.Integer;
                    isShared = false;
                    isInstance = true;

                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow
                        (
                        projectParameter,
                        projectFamilyInstanceRow,
                        isShared,
                        isInstance,
                        valueAsDouble,
                        valueAsString,
                        valueAsElementId,
                        potentialUnitSymbolTypeId,
                        groupTypeIdRow,
                        specTypeIdRow,
                        storageType
                        );
                }
                catch (System.Exception ex)
                {
                    Track(material, projectParameter, ex);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static internal void Track
            (
            Element element,
            ProjectVirtualParameter projectVirtualParameter,
            System.Exception ex
            )
        {
        }
    }
}
