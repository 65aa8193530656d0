/*
 * Records properties of a Revit Material as virtual parameter rows under a family instance row.
 * AddMaterialVirtualParameters makes one call to
 * ProjectFamilyInstanceTableFunctions.AddVirtualParameterRow per property, so at most eleven rows
 * are added per material. The order is colour red, green and blue, then material class, then cut
 * pattern colour channels, then name, then surface pattern colour channels. Each colour triple is
 * attempted only when that colour object is not null. Every call sits in its own try block, and a
 * failure goes to HandleVirtualParameterException, so only that one parameter is lost.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;

namespace TELBEZO.Revit.DashboardDAL
{
    internal class ProjectMaterialFunctions
    {
        /// <summary>
        /// Both arguments are checked first. A null familyInstanceRow would otherwise fail inside
        /// every try block below and be silently dropped eleven times instead of raising an
        /// exception here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMaterialVirtualParameters(Material material, DashboardDS.ProjectFamilyInstanceRow familyInstanceRow)
        {
            if (material == null)
            {
                throw new ArgumentNullException(TELBEZO.Revit.DashboardDAL.Properties.Resources.ErrorMessage_Parameter_NullNotAllowed_Material);
            }
            if (familyInstanceRow == null)
            {
                throw new ArgumentNullException(TELBEZO.Revit.DashboardDAL.Properties.Resources.ErrorMessage_Parameter_NullNotAllowed_ProjectFamilyInstance);
            }


            // Every block below sets firstFlag to false and secondFlag to true again before its
            // call, so all material parameters are added with the same pair of values. What each
            // flag controls is decided inside AddVirtualParameterRow.
            Boolean secondFlag = true;
            Boolean firstFlag = false;

            //HACK: To solve "Use of unassigned local variable" compiler error
            //while allowing use of these variables in [Try...Catch]
            //Can't use nullable type because AddVirtualParameterRow() expects non-nullable type
            TELBEZO.Revit.DashboardData.ProjectVirtualParameter virtualParameter = (TELBEZO.Revit.DashboardData.ProjectVirtualParameter)(-1);
            // These placeholders are reassigned in every block for the slots a property does not
            // use. Text properties carry Double.MinValue as the number, and colour channels carry
            // string.Empty as the text. Int32.MinValue widened to Int64 goes in the long slot,
            // which no block here fills.
            Double numericValue = Double.MinValue;
            String stringValue = string.Empty;
            Int64 longValue = Int32.MinValue;
            Autodesk.Revit.DB.BuiltInParameterGroup parameterGroup = BuiltInParameterGroup.INVALID;
            Autodesk.Revit.DB.ParameterType parameterType = Autodesk.Revit.DB.ParameterType.Invalid;
            Autodesk.Revit.DB.StorageType storageType = Autodesk.Revit.DB.StorageType.None;
            Nullable<Autodesk.Revit.DB.DisplayUnitType> displayUnitType = new Nullable<DisplayUnitType>();

            //Color
            if (material.Color != null)
            {
                //Red
                try
                {
                    // virtualParameter is set first inside the try. If any later line throws, the
                    // catch therefore reports MaterialColorRed rather than the value left over
                    // from an earlier block.
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.MaterialColorRed;
                    // Colour channels have no display unit, so the nullable is reset to empty
                    // rather than keeping whatever an earlier block assigned.
                    displayUnitType = new Nullable<DisplayUnitType>();
                    // Revit colour channels are bytes widened to double here; for example, a red
                    // of 128 is passed as 128.0 in the numeric slot.
                    numericValue = material.Color.Red;
                    stringValue = string.Empty;
                    longValue = Int32.MinValue;
                    // Integer parameter and storage types describe the channel as a whole number,
                    // even though the value travels in the double slot.
                    parameterType = Autodesk.Revit.DB.ParameterType.Integer;
                    parameterGroup = BuiltInParameterGroup.INVALID;
                    storageType = Autodesk.Revit.DB.StorageType.Integer;
                    firstFlag = false;
                    secondFlag = true;
                    // The arguments are positional in this order: parameter, row, the two flags,
                    // number, text, long, unit, group, type and storage. Changing the order of one
                    // call without the others would misfile values.
                    ProjectFamilyInstanceTableFunctions.AddVirtualParameterRow(virtualParameter, familyInstanceRow, firstFlag, secondFlag, numericValue, stringValue, longValue, displayUnitType, parameterGroup, parameterType, storageType);
                }
                catch (Exception ex)
                {
                    // The material is passed as an Element along with the parameter that failed.
                    HandleVirtualParameterException(material, virtualParameter, ex);
                }
                //Green
                try
                {
                    // Every variable is reassigned again so nothing from the red block carries
                    // into green, even though the values happen to match.
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.MaterialColorGreen;
                    displayUnitType = new Nullable<DisplayUnitType>();
                    numericValue = material.Color.Green;
                    stringValue = string.Empty;
                    longValue = Int32.MinValue;
                    parameterType = Autodesk.Revit.DB.ParameterType.Integer;
                    parameterGroup = BuiltInParameterGroup.INVALID;
                    storageType = Autodesk.Revit.DB.StorageType.Integer;
                    firstFlag = false;
                    secondFlag = true;
                    ProjectFamilyInstanceTableFunctions.AddVirtualParameterRow(virtualParameter, familyInstanceRow, firstFlag, secondFlag, numericValue, stringValue, longValue, displayUnitType, parameterGroup, parameterType, storageType);
                }
                catch (Exception ex)
                {
                    HandleVirtualParameterException(material, virtualParameter, ex);
                }
                //Blue
                try
                {
                    // Separate try blocks per channel mean a failure on red or green does not stop
                    // blue from being recorded.
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.MaterialColorBlue;
                    displayUnitType = new Nullable<DisplayUnitType>();
                    numericValue = material.Color.Blue;
                    stringValue = string.Empty;
                    longValue = Int32.MinValue;
                    parameterType = Autodesk.Revit.DB.ParameterType.Integer;
                    parameterGroup = BuiltInParameterGroup.INVALID;
                    storageType = Autodesk.Revit.DB.StorageType.Integer;
                    firstFlag = false;
                    secondFlag = true;
                    ProjectFamilyInstanceTableFunctions.AddVirtualParameterRow(virtualParameter, familyInstanceRow, firstFlag, secondFlag, numericValue, stringValue, longValue, displayUnitType, parameterGroup, parameterType, storageType);
                }
                catch (Exception ex)
                {
                    HandleVirtualParameterException(material, virtualParameter, ex);
                }
            }

            //MaterialClass
            try
            {
                // Material class is not under any null check, so it is attempted whether or not
                // the colour triple above ran.
                virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.MaterialClass;
                displayUnitType = new Nullable<DisplayUnitType>();
                // The numeric slot goes back to the sentinel because the previous colour block
                // left a channel value in it.
                numericValue = double.MinValue;
                // Text properties carry their value in stringValue, with the numeric and long
                // slots holding their sentinels.
                stringValue = material.MaterialClass;
                longValue = Int32.MinValue;
                // Text parameter type paired with String storage marks this row as a string value,
                // unlike the Integer pairs used for channels.
                parameterType = Autodesk.Revit.DB.ParameterType.Text;
                parameterGroup = BuiltInParameterGroup.INVALID;
                storageType = Autodesk.Revit.DB.StorageType.String;
                firstFlag = false;
                secondFlag = true;
                ProjectFamilyInstanceTableFunctions.AddVirtualParameterRow(virtualParameter, familyInstanceRow, firstFlag, secondFlag, numericValue, stringValue, longValue, displayUnitType, parameterGroup, parameterType, storageType);
            }
            catch (Exception ex)
            {
                HandleVirtualParameterException(material, virtualParameter, ex);
            }

            //CutPatternColor
            if (material.CutForegroundPatternColor != null)
            {
                //Red
                try
                {
                    // The cut pattern triple reads CutForegroundPatternColor and is guarded by its
                    // own null check, independent of Color.
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.MaterialCutPatternColorRed;
                    displayUnitType = new Nullable<DisplayUnitType>();
                    // The property is read again for each channel rather than cached, so each
                    // channel's read happens inside that channel's own try.
                    numericValue = material.CutForegroundPatternColor.Red;
                    stringValue = string.Empty;
                    longValue = Int32.MinValue;
                    parameterType = Autodesk.Revit.DB.ParameterType.Integer;
                    parameterGroup = BuiltInParameterGroup.INVALID;
                    storageType = Autodesk.Revit.DB.StorageType.Integer;
                    firstFlag = false;
                    secondFlag = true;
                    ProjectFamilyInstanceTableFunctions.AddVirtualParameterRow(virtualParameter, familyInstanceRow, firstFlag, secondFlag, numericValue, stringValue, longValue, displayUnitType, parameterGroup, parameterType, storageType);
                }
                catch (Exception ex)
                {
                    HandleVirtualParameterException(material, virtualParameter, ex);
                }
                //Green
                try
                {
                    // Green repeats the full reset so the red channel's value cannot leak into
                    // this call.
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.MaterialCutPatternColorGreen;
                    displayUnitType = new Nullable<DisplayUnitType>();
                    numericValue = material.CutForegroundPatternColor.Green;
                    stringValue = string.Empty;
                    longValue = Int32.MinValue;
                    parameterType = Autodesk.Revit.DB.ParameterType.Integer;
                    parameterGroup = BuiltInParameterGroup.INVALID;
                    storageType = Autodesk.Revit.DB.StorageType.Integer;
                    firstFlag = false;
                    secondFlag = true;
                    ProjectFamilyInstanceTableFunctions.AddVirtualParameterRow(virtualParameter, familyInstanceRow, firstFlag, secondFlag, numericValue, stringValue, longValue, displayUnitType, parameterGroup, parameterType, storageType);
                }
                catch (Exception ex)
                {
                    // A failure here drops only the cut pattern green row; blue is still attempted
                    // next.
                    HandleVirtualParameterException(material, virtualParameter, ex);
                }
                //Blue
                try
                {
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.MaterialCutPatternColorBlue;
                    displayUnitType = new Nullable<DisplayUnitType>();
                    numericValue = material.CutForegroundPatternColor.Blue;
                    stringValue = string.Empty;
                    longValue = Int32.MinValue;
                    parameterType = Autodesk.Revit.DB.ParameterType.Integer;
                    parameterGroup = BuiltInParameterGroup.INVALID;
                    storageType = Autodesk.Revit.DB.StorageType.Integer;
                    firstFlag = false;
                    secondFlag = true;
                    ProjectFamilyInstanceTableFunctions.AddVirtualParameterRow(virtualParameter, familyInstanceRow, firstFlag, secondFlag, numericValue, stringValue, longValue, displayUnitType, parameterGroup, parameterType, storageType);
                }
                catch (Exception ex)
                {
                    HandleVirtualParameterException(material, virtualParameter, ex);
                }
            }

            //Name
            try
            {
                // The name is recorded between the cut and surface triples. The block order is the
                // order in which rows reach AddVirtualParameterRow.
                virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.MaterialName;
                displayUnitType = new Nullable<DisplayUnitType>();
                numericValue = double.MinValue;
                // As with material class, the name goes in the text slot and the numeric slot is
                // reset to the sentinel.
                stringValue = material.Name;
                longValue = Int32.MinValue;
                parameterType = Autodesk.Revit.DB.ParameterType.Text;
                parameterGroup = BuiltInParameterGroup.INVALID;
                storageType = Autodesk.Revit.DB.StorageType.String;
                firstFlag = false;
                secondFlag = true;
                ProjectFamilyInstanceTableFunctions.AddVirtualParameterRow(virtualParameter, familyInstanceRow, firstFlag, secondFlag, numericValue, stringValue, longValue, displayUnitType, parameterGroup, parameterType, storageType);
            }
            catch (Exception ex)
            {
                HandleVirtualParameterException(material, virtualParameter, ex);
            }

            //SurfacePatternColor
            if (material.SurfaceForegroundPatternColor != null)
            {
                //Red
                try
                {
                    // The surface triple reads SurfaceForegroundPatternColor under its own null
                    // check, following the same per-channel layout as the two triples above.
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.MaterialSurfacePatternColorRed;
                    displayUnitType = new Nullable<DisplayUnitType>();
                    numericValue = material.SurfaceForegroundPatternColor.Red;
                    stringValue = string.Empty;
                    longValue = Int32.MinValue;
                    parameterType = Autodesk.Revit.DB.ParameterType.Integer;
                    parameterGroup = BuiltInParameterGroup.INVALID;
                    storageType = Autodesk.Revit.DB.StorageType.Integer;
                    firstFlag = false;
                    secondFlag = true;
                    ProjectFamilyInstanceTableFunctions.AddVirtualParameterRow(virtualParameter, familyInstanceRow, firstFlag, secondFlag, numericValue, stringValue, longValue, displayUnitType, parameterGroup, parameterType, storageType);
                }
                catch (Exception ex)
                {
                    HandleVirtualParameterException(material, virtualParameter, ex);
                }
                //Green
                try
                {
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.MaterialSurfacePatternColorGreen;
                    displayUnitType = new Nullable<DisplayUnitType>();
                    numericValue = material.SurfaceForegroundPatternColor.Green;
                    stringValue = string.Empty;
                    longValue = Int32.MinValue;
                    parameterType = Autodesk.Revit.DB.ParameterType.Integer;
                    parameterGroup = BuiltInParameterGroup.INVALID;
                    storageType = Autodesk.Revit.DB.StorageType.Integer;
                    firstFlag = false;
                    secondFlag = true;
                    ProjectFamilyInstanceTableFunctions.AddVirtualParameterRow(virtualParameter, familyInstanceRow, firstFlag, secondFlag, numericValue, stringValue, longValue, displayUnitType, parameterGroup, parameterType, storageType);
                }
                catch (Exception ex)
                {
                    HandleVirtualParameterException(material, virtualParameter, ex);
                }
                //Blue
                try
                {
                    // Blue for the surface pattern is the last call, so after this block the
                    // method returns with no further rows.
                    virtualParameter = TELBEZO.Revit.DashboardData.ProjectVirtualParameter.MaterialSurfacePatternColorBlue;
                    displayUnitType = new Nullable<DisplayUnitType>();
                    numericValue = material.SurfaceForegroundPatternColor.Blue;
                    stringValue = string.Empty;
                    longValue = Int32.MinValue;
                    parameterType = Autodesk.Revit.DB.ParameterType.Integer;
                    parameterGroup = BuiltInParameterGroup.INVALID;
                    storageType = Autodesk.Revit.DB.StorageType.Integer;
                    firstFlag = false;
                    secondFlag = true;
                    ProjectFamilyInstanceTableFunctions.AddVirtualParameterRow(virtualParameter, familyInstanceRow, firstFlag, secondFlag, numericValue, stringValue, longValue, displayUnitType, parameterGroup, parameterType, storageType);
                }
                catch (Exception ex)
                {
                    // As with every other block, a failure on this last channel reaches the
                    // handler and does not propagate out of the method.
                    HandleVirtualParameterException(material, virtualParameter, ex);
                }
            }
        }

        /// <summary>
        /// The body is empty, so any exception passed in is discarded and the caller carries on
        /// with its next property. It accepts any Element, not only a Material.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleVirtualParameterException(Element element, TELBEZO.Revit.DashboardData.ProjectVirtualParameter virtualParameter, Exception exception)
        {
        }
    }
}
