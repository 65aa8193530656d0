/*
 * Copies the text content, height, width and X/Y/Z position of a Revit text note into the
 * dashboard data set as virtual parameter rows attached to one project family instance row.
 * AddTextNoteParameters reads each property in its own try block, fills a shared set of locals
 * describing the value, its unit, spec and group, and passes them to
 * ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow. A failure while
 * reading or storing one property goes to HandleParameterError, and the remaining blocks still
 * run. The spec and group rows are looked up in tables of the same DashboardDS that owns the
 * target row.
 */
namespace TELBEZO.Revit.DashboardDAL
{
    using Autodesk.Revit.DB;
    using TELBEZO.Revit.DashboardData;
    using System;
    using System.Globalization;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Holds only static helpers and keeps no state between calls.
    /// </summary>
    internal class ProjectTextNoteFunctions
    {
        /// <summary>
        /// Writes up to six rows per call: the text block adds nothing when the note's text is
        /// null, empty or whitespace, while the five geometry blocks always attempt a row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTextNoteParameters(TextNote e, DashboardDS.ProjectFamilyInstanceRow o)
        {
            // The exception messages come from StringGenerator rather than literal parameter
            // names.
            if (e == null)
                throw new ArgumentNullException(StringGenerator.GeneratedString(Controls.ResourcesRevit.THCOLPFLMPPFMBAKNCALFFBMBDPDCPFFDDHB.NJHENLBFKGLEFINFPNCBMHKADOPFNAFEOOOADELAOBCAEMEMBJGCNMPGGCCFIMIFLGPPKRQJ0en));
            // Both arguments are checked before any data set access, so a null argument fails fast
            // instead of being reported through HandleParameterError.
            if (o == null)
                throw new ArgumentNullException(StringGenerator.GeneratedString(Controls.ResourcesRevit.THCOLPFLMPPFMBAKNCALFFBMBDPDCPFFDDHB.JDIIOCPOHIMKPPEIADENKHKNMKGBIICJNGFG12en));
            // These locals are shared by all blocks and fully overwritten in each one before use,
            // so no value leaks from one property to the next.
            bool visible = true;
            bool binaryValue = false;
            ProjectVirtualParameter virtualParameter = ProjectVirtualParameter.Invalid;
            double doubleValue = double.MinValue;
            string stringValue = string.Empty;
            // The value is stored in a long but set to int.MinValue, which every block here passes
            // because none of these properties is an integer.
            long integerValue = int.MinValue;
            // The target row must belong to a table inside a DashboardDS; this cast sits outside
            // every try block, so a wrong data set type ends the whole method.
            DashboardDS dashboardDataSet = (DashboardDS)o.Table.DataSet;
            DashboardDS.GroupTypeIdRow groupTypeIdRow = default(DashboardDS.GroupTypeIdRow);
            DashboardDS.SpecTypeIdRow specTypeIdRow = default(DashboardDS.SpecTypeIdRow);
            StorageType storageType = default(StorageType);
            ForgeTypeId unitTypeIdValue = default(ForgeTypeId);
            // The checked context turns integer overflow into an exception, which the catch below
            // would route to HandleParameterError.
            checked
            {
                //-------------------------------------------------------------------------------------------
                // Text Content
                //-------------------------------------------------------------------------------------------
                try
                {
                    // e.Text is read before virtualParameter is set, so an exception thrown here
                    // is reported with ProjectVirtualParameter.Invalid rather than
                    // TextNoteProp_Text.
                    if (!string.IsNullOrWhiteSpace(e.Text))
                    {
                        // For text, the unit is null and the double slot holds double.MinValue,
                        // since only the string value carries meaning.
                        virtualParameter = ProjectVirtualParameter.TextNoteProp_Text;
                        unitTypeIdValue = null;
                        doubleValue = double.MinValue;
                        stringValue = e.Text;
                        integerValue = int.MinValue;
                        // The typed data set lookup returns the row whose key matches the Revit
                        // spec identifier; the text spec and the Text group classify this entry.
                        specTypeIdRow = dashboardDataSet.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                        groupTypeIdRow = dashboardDataSet.GroupTypeId.FindByGroupTypeId(GroupTypeId.Text);
                        storageType = StorageType.String;
                        binaryValue = false;
                        visible = true;
                        // Every block ends in this same call, so any change to its parameter order
                        // must be made in all six places.
                        ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(virtualParameter, o, binaryValue, visible, doubleValue, stringValue, integerValue, unitTypeIdValue, groupTypeIdRow, specTypeIdRow, storageType);
                    }
                }
                catch (Exception exception)
                {
                    // Catching here lets the height, width and position blocks still run after the
                    // text content fails.
                    HandleParameterError(e, virtualParameter, exception);
                }
            }
            //-------------------------------------------------------------------------------------------
            // Height
            //-------------------------------------------------------------------------------------------
            checked
            {
                try
                {
                    // The parameter is set first, so an error on any later line in this block is
                    // reported against height.
                    virtualParameter = ProjectVirtualParameter.TextNoteProp_Height;
                    unitTypeIdValue = UnitTypeId.Feet;
                    // Revit returns lengths in internal feet, which matches the Feet unit set
                    // above.
                    doubleValue = e.Height;
                    // InvariantCulture keeps a dot as decimal separator on any locale, so a height
                    // of 0.0078125 becomes "0.0078125" followed by the length suffix, never
                    // "0,0078125".
                    stringValue = doubleValue.ToString(CultureInfo.InvariantCulture) + Common.LengthUnitSuffix;
                    integerValue = int.MinValue;
                    specTypeIdRow = dashboardDataSet.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                    groupTypeIdRow = dashboardDataSet.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                    storageType = StorageType.Double;
                    binaryValue = false;
                    visible = true;
                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(virtualParameter, o, binaryValue, visible, doubleValue, stringValue, integerValue, unitTypeIdValue, groupTypeIdRow, specTypeIdRow, storageType);
                }
                catch (Exception exception)
                {
                    HandleParameterError(e, virtualParameter, exception);
                }
            }
            //-------------------------------------------------------------------------------------------
            // Width
            //-------------------------------------------------------------------------------------------
            checked
            {
                try
                {
                    virtualParameter = ProjectVirtualParameter.TextNoteProp_Width;
                    unitTypeIdValue = UnitTypeId.Feet;
                    // Width follows the same pattern as height, with the value taken from e.Width.
                    doubleValue = e.Width;
                    stringValue = doubleValue.ToString(CultureInfo.InvariantCulture) + Common.LengthUnitSuffix;
                    integerValue = int.MinValue;
                    specTypeIdRow = dashboardDataSet.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                    groupTypeIdRow = dashboardDataSet.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                    storageType = StorageType.Double;
                    binaryValue = false;
                    visible = true;
                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(virtualParameter, o, binaryValue, visible, doubleValue, stringValue, integerValue, unitTypeIdValue, groupTypeIdRow, specTypeIdRow, storageType);
                }
                catch (Exception exception)
                {
                    HandleParameterError(e, virtualParameter, exception);
                }
            }
            //-------------------------------------------------------------------------------------------
            // Location X
            //-------------------------------------------------------------------------------------------
            checked
            {
                try
                {
                    virtualParameter = ProjectVirtualParameter.TextNoteProp_Position_X;
                    unitTypeIdValue = UnitTypeId.Feet;
                    // Coord is the note's anchor point in model coordinates; reading it again in
                    // each position block means a failure repeats per axis instead of skipping the
                    // others.
                    doubleValue = e.Coord.X;
                    stringValue = doubleValue.ToString(CultureInfo.InvariantCulture) + Common.LengthUnitSuffix;
                    integerValue = int.MinValue;
                    specTypeIdRow = dashboardDataSet.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                    groupTypeIdRow = dashboardDataSet.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                    storageType = StorageType.Double;
                    binaryValue = false;
                    visible = true;
                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(virtualParameter, o, binaryValue, visible, doubleValue, stringValue, integerValue, unitTypeIdValue, groupTypeIdRow, specTypeIdRow, storageType);
                }
                catch (Exception exception)
                {
                    HandleParameterError(e, virtualParameter, exception);
                }
            }
            //-------------------------------------------------------------------------------------------
            // Location Y
            //-------------------------------------------------------------------------------------------
            checked
            {
                try
                {
                    virtualParameter = ProjectVirtualParameter.TextNoteProp_Position_Y;
                    unitTypeIdValue = UnitTypeId.Feet;
                    // The Y component goes through the same feet, invariant string and Geometry
                    // group handling as X.
                    doubleValue = e.Coord.Y;
                    stringValue = doubleValue.ToString(CultureInfo.InvariantCulture) + Common.LengthUnitSuffix;
                    integerValue = int.MinValue;
                    specTypeIdRow = dashboardDataSet.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                    groupTypeIdRow = dashboardDataSet.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                    storageType = StorageType.Double;
                    binaryValue = false;
                    visible = true;
                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(virtualParameter, o, binaryValue, visible, doubleValue, stringValue, integerValue, unitTypeIdValue, groupTypeIdRow, specTypeIdRow, storageType);
                }
                catch (Exception exception)
                {
                    HandleParameterError(e, virtualParameter, exception);
                }
            }
            //-------------------------------------------------------------------------------------------
            // Location Z
            //-------------------------------------------------------------------------------------------
            checked
            {
                try
                {
                    virtualParameter = ProjectVirtualParameter.TextNoteProp_Position_Z;
                    unitTypeIdValue = UnitTypeId.Feet;
                    // The Z component is the last row written, so the method finishes after this
                    // block's error handling.
                    doubleValue = e.Coord.Z;
                    stringValue = doubleValue.ToString(CultureInfo.InvariantCulture) + Common.LengthUnitSuffix;
                    integerValue = int.MinValue;
                    specTypeIdRow = dashboardDataSet.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
                    groupTypeIdRow = dashboardDataSet.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
                    storageType = StorageType.Double;
                    binaryValue = false;
                    visible = true;
                    ProjectFamilyInstanceTableFunctions.FillProjectFamilyInstanceParameterValueRow(virtualParameter, o, binaryValue, visible, doubleValue, stringValue, integerValue, unitTypeIdValue, groupTypeIdRow, specTypeIdRow, storageType);
                }
                catch (Exception exception)
                {
                    HandleParameterError(e, virtualParameter, exception);
                }
            }
        }

        /// <summary>
        /// Receives the element, the parameter being processed and the caught exception; its body
        /// is empty, so a failed property is dropped without a row and control returns to the next
        /// block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleParameterError(Element e, ProjectVirtualParameter o, Exception v)
        {
        }
    }
}
