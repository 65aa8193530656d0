/*
 * Builds ProjectFamilyType rows and their virtual parameter values in a DashboardDS dataset for
 * one project snapshot. Each AddFamilyTypesForPhases overload first looks up the row by element ID
 * and snapshot ID and creates it only when it is missing, so repeated calls return the existing
 * row untouched. For a new row, if the filters ask for virtual values and the parent family's
 * category is not excluded, AddProjectFamilyTypeParameterValuesVirtualStandard picks which virtual
 * parameters apply and passes each to AddProjectFamilyTypeParameterValue. That method creates the
 * parameter definition on first use and then the value row. The dataset is always reached through
 * the passed-in row's Table.DataSet, so those rows must already belong to a DashboardDS.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    internal static class ProjectFamilyTypeTableFunctions
    {
        #region ProjectFamilyType

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFamilyTypesForPhasesForInstance(Element e, DashboardDS.ProjectFileSnapshotRow o, GetProjectDataFilters v)
        {
            if (v == null) { throw new ArgumentNullException("filters"); }
            if (!v.IncludeProjectFamilyTypes) { return; }

            DashboardDS.ProjectFamilyRow p = ((DashboardDS)o.Table.DataSet).ProjectFamily.FindByElementIDProjectFileSnapshotID(Common.GetElementIdValue(e.Id), o.ID);
            foreach (Element p1 in Common.GetFamilyFunctions().GetFamilySymbols(e)) { AddFamilyTypesForPhases(p1, p, v); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyTypeRow AddFamilyTypesForPhases(Element e, DashboardDS.ProjectFamilyRow o, GetProjectDataFilters v)
        {
            if (e == null) { throw new ArgumentNullException("e"); } 
            if (o == null) { throw new ArgumentNullException("projectFamilyTable"); }

            DashboardDS k = (DashboardDS)o.Table.DataSet;
            DashboardDS.ProjectFamilyTypeRow p = k.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(Common.GetElementIdValue(e.Id), o.ProjectFileSnapshotID);
            if (p == null)
            {
                bool q = false;
                bool n = false;
                p = k.ProjectFamilyType.AddProjectFamilyTypeRow(Common.GetElementIdValue(e.Id), o.ProjectFileSnapshotID, o.ElementID, q, e.Name, n, Common.GetElementFunctions().GetUniqueID(e));
                BuiltInCategory p1 = (BuiltInCategory)o.CategoryID;
                // A null v just skips virtual values here, while
                // AddFamilyTypesForPhasesForInstance throws on null filters. The exclusion check
                // casts the parent family's CategoryID to BuiltInCategory, so it tests the
                // family's category, not the type's own.
                if (v != null && v.IncludeAllVirtualParameterValues && !v.ExcludeVirtualParametersByBuiltInCategories.Contains(p1)) { AddProjectFamilyTypeParameterValuesVirtualStandard(p, e.Document, e.UniqueId, e.Name, v); }
                ProjectFamilyTypeConstructionLayerTableFunctions.CreateProjectFamilyTypeConstructionLayerRows(e, o.ProjectFileSnapshotID, p);
            }
            return p;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyTypeRow AddFamilyTypesForPhases(Element e, DashboardDS.ProjectFamilyRow o, Document v, GetProjectDataFilters x)
        {
            if (o == null) { throw new ArgumentNullException("projectFamilyTable"); }

            int q = Common.GetFamilyElementTypeElementID(e);
            // Defaults for an element that has no category and is not an ImportInstance: a fixed
            // brace-form identifier and the name "FAMILY TYPE".
            string p = "{69E823FE-3092-4A19-8552-906325D17D0D}";
            string n = "FAMILY TYPE";
            // With a category, the identifier is "{-2000" followed by the category ID value as
            // text, so an ID value of -2000100 gives "{-2000-2000100", and the category name
            // becomes the type name.
            if (e.Category != null) { p = "{-2000" + Common.GetElementIdValue(e.Category.Id).ToString(); n = e.Category.Name; }
            else if (e is ImportInstance) { p = "{0EFE3E77-6CE3-4A9A-A341-D91189B140B4}"; n = "ImportInstance"; }

            bool k = false;
            DashboardDS p1 = (DashboardDS)o.Table.DataSet;
            DashboardDS.ProjectFamilyTypeRow p2 = p1.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(q, o.ProjectFileSnapshotID);
            if (p2 == null)
            {
                bool n1 = true;
                p2 = p1.ProjectFamilyType.AddProjectFamilyTypeRow(q, o.ProjectFileSnapshotID, o.ElementID, n1, n, k, string.Empty);
                BuiltInCategory p3 = (BuiltInCategory)o.CategoryID;
                if (x != null && x.IncludeAllVirtualParameterValues && !x.ExcludeVirtualParametersByBuiltInCategories.Contains(p3)) { AddProjectFamilyTypeParameterValuesVirtualStandard(p2, v, p, n, x); }
            }
            return p2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DashboardDS.ProjectFamilyTypeRow AddFamilyTypesForPhases(VirtualCategory e, DashboardDS.ProjectFamilyRow o, Document v, GetProjectDataFilters x)
        {
            if (o == null) { throw new ArgumentNullException("projectFamilyTable"); }

            int q = (int)e;
            string p = "{-2000" + ((int)e).ToString();
            string n = e.ToString();
            bool k = true;
            DashboardDS p1 = (DashboardDS)o.Table.DataSet;
            DashboardDS.ProjectFamilyTypeRow p2 = p1.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(q, o.ProjectFileSnapshotID);
            if (p2 == null)
            {
                bool k1 = false;
                p2 = p1.ProjectFamilyType.AddProjectFamilyTypeRow(q, o.ProjectFileSnapshotID, o.ElementID, k1, n, k, string.Empty);
                BuiltInCategory p3 = (BuiltInCategory)o.CategoryID;
                if (x != null && x.IncludeAllVirtualParameterValues && !x.ExcludeVirtualParametersByBuiltInCategories.Contains(p3)) { AddProjectFamilyTypeParameterValuesVirtualStandard(p2, v, p, n, x); }
            }
            return p2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddProjectFamilyTypeParameterValuesVirtualStandard(DashboardDS.ProjectFamilyTypeRow e, Document o, string v, string x, GetProjectDataFilters y)
        {
            if (e == null) { throw new ArgumentNullException("projectFamilyTypeRow"); }
            if (o == null) { throw new ArgumentNullException("doc"); }
            if (y == null) { throw new ArgumentNullException("filters"); }
            DashboardDS p = (DashboardDS)e.Table.DataSet;
            bool n = true;
            // A placeholder that is not a named parameter; each try block overwrites it before
            // use.
            ProjectVirtualParameter q = (ProjectVirtualParameter)(-1);
            string k = String.Empty;
            Double p1 = Double.MinValue;
            string n1 = String.Empty;
            // int.MinValue is the "no element ID" marker, tested at the end of
            // AddProjectFamilyTypeParameterValue. The variable is typed long, but the comparison
            // there is against int.MinValue.
            long k1 = int.MinValue;
            DashboardDS.GroupTypeIdRow p2 = null;
            DashboardDS.SpecTypeIdRow p3 = null;
            StorageType n2 = StorageType.None;
            ForgeTypeId p4 = null;
            try
            {
                q = (ProjectVirtualParameter)ProjectVirtualParameter.FamTypeProp_Family_Type_Unique_ID;
                k = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(q);
                bool n3 = y.IsParameterNameForDisplay(k);
                // The unique ID is written only when the filters show this parameter's name and v
                // has at least one character that is not whitespace; empty or blank identifiers
                // add no row.
                if (n3 && !String.IsNullOrEmpty(v) && !String.IsNullOrEmpty(v.Trim()))
                {
                    p4 = null;
                    n1 = v;
                    p1 = Double.MinValue;
                    k1 = int.MinValue;
                    p3 = p.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                    p2 = p.GroupTypeId.FindByGroupTypeId(GroupTypeId.IdentityData);
                    n2 = (StorageType)StorageType.String;
                    n = true;
                    AddProjectFamilyTypeParameterValue(q, e, n, p1, n1, k1, p4, p2, p3, n2);
                }
            }
            catch { }
            try
            {
                q = (ProjectVirtualParameter)ProjectVirtualParameter.FamTypeProp_Type_Name;
                k = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(q);
                bool n4 = y.IsParameterNameForDisplay(k);
                // The type name follows the same rule as the unique ID: it must be a displayed
                // name and must not be blank.
                if (n4 && !String.IsNullOrEmpty(x) && !String.IsNullOrEmpty(x.Trim()))
                {
                    p4 = null;
                    n1 = x;
                    p1 = Double.MinValue;
                    k1 = int.MinValue;
                    p3 = p.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                    p2 = p.GroupTypeId.FindByGroupTypeId(GroupTypeId.IdentityData);
                    n2 = (StorageType)StorageType.String;
                    n = true;
                    AddProjectFamilyTypeParameterValue(q, e, n, p1, n1, k1, p4, p2, p3, n2);
                }
            }
            catch { }
            // Looks up the Revit element behind the row's ElementID, converted to int. If the
            // lookup returns null or an element of any other class, neither type test below
            // matches and only the two values above are written.
            ElementId p5 = new ElementId(Convert.ToInt32(e.ElementID));
            Element p6 = Common.GetElementFunctions().GetElementByID(o, p5);
            if (p6 is RevitLinkType)
            {
                try
                {
                    q = (ProjectVirtualParameter)ProjectVirtualParameter.RevitLinkType_Path;
                    k = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(q);
                    bool n4 = y.IsParameterNameForDisplay(k);
                    if (n4)
                    {
                        p4 = null;
                        n1 = String.Empty;
                        p1 = Double.MinValue;
                        k1 = int.MinValue;
                        p3 = p.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                        p2 = p.GroupTypeId.FindByGroupTypeId(GroupTypeId.IdentityData);
                        n2 = (StorageType)StorageType.String;
                        n = true;
                        // For rows flagged as system or virtual family types the path is not read,
                        // but a row is still added with an empty string. The same happens when the
                        // link is not an external file reference.
                        if (!e.IsSystemFamilyType && !e.IsVirtualFamilyType)
                        {
                            RevitLinkType p7 = p6 as RevitLinkType;
                            // GetPath gives the stored reference path, while the next block uses
                            // GetAbsolutePath. Both are converted to the path form shown to users.
                            if (p7.IsExternalFileReference()) { n1 = ModelPathUtils.ConvertModelPathToUserVisiblePath(p7.GetExternalFileReference().GetPath()); }
                        }
                        AddProjectFamilyTypeParameterValue(q, e, n, p1, n1, k1, p4, p2, p3, n2);
                    }
                }
                catch { }
                try
                {
                    q = (ProjectVirtualParameter)ProjectVirtualParameter.RevitLinkType_Absolute_Path;
                    k = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(q);
                    bool n4 = y.IsParameterNameForDisplay(k);
                    if (n4)
                    {
                        p4 = null;
                        n1 = String.Empty;
                        p1 = Double.MinValue;
                        k1 = int.MinValue;
                        p3 = p.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                        p2 = p.GroupTypeId.FindByGroupTypeId(GroupTypeId.IdentityData);
                        n2 = (StorageType)StorageType.String;
                        n = true;
                        if (!e.IsSystemFamilyType && !e.IsVirtualFamilyType)
                        {
                            RevitLinkType p7 = p6 as RevitLinkType;
                            if (p7.IsExternalFileReference()) { n1 = ModelPathUtils.ConvertModelPathToUserVisiblePath(p7.GetExternalFileReference().GetAbsolutePath()); }
                        }
                        AddProjectFamilyTypeParameterValue(q, e, n, p1, n1, k1, p4, p2, p3, n2);
                    }
                }
                catch { }
            }
            // A CAD link type goes through the same two steps as a Revit link: the stored path
            // first, then the absolute path, each only if its parameter name is displayed.
            if (p6 is CADLinkType)
            {
                try
                {
                    q = (ProjectVirtualParameter)ProjectVirtualParameter.CADImportLink_Path;
                    k = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(q);
                    bool n5 = y.IsParameterNameForDisplay(k);
                    if (n5)
                    {
                        p4 = null;
                        n1 = String.Empty;
                        p1 = Double.MinValue;
                        k1 = int.MinValue;
                        p3 = p.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                        p2 = p.GroupTypeId.FindByGroupTypeId(GroupTypeId.IdentityData);
                        n2 = (StorageType)StorageType.String;
                        n = true;
                        if (!e.IsSystemFamilyType && !e.IsVirtualFamilyType)
                        {
                            CADLinkType p8 = p6 as CADLinkType;
                            if (p8.IsExternalFileReference()) { n1 = ModelPathUtils.ConvertModelPathToUserVisiblePath(p8.GetExternalFileReference().GetPath()); }
                        }
                        AddProjectFamilyTypeParameterValue(q, e, n, p1, n1, k1, p4, p2, p3, n2);
                    }
                }
                catch { }
                try
                {
                    q = (ProjectVirtualParameter)ProjectVirtualParameter.CADImportLink_Absolute_Path;
                    k = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(q);
                    bool n6 = y.IsParameterNameForDisplay(k);
                    if (n6)
                    {
                        p4 = null;
                        n1 = String.Empty;
                        p1 = Double.MinValue;
                        k1 = int.MinValue;
                        p3 = p.SpecTypeId.FindBySpecTypeId(SpecTypeId.String.Text);
                        p2 = p.GroupTypeId.FindByGroupTypeId(GroupTypeId.IdentityData);
                        n2 = (StorageType)StorageType.String;
                        n = true;
                        if (!e.IsSystemFamilyType && !e.IsVirtualFamilyType)
                        {
                            CADLinkType p8 = p6 as CADLinkType;
                            if (p8.IsExternalFileReference()) { n1 = ModelPathUtils.ConvertModelPathToUserVisiblePath(p8.GetExternalFileReference().GetAbsolutePath()); }
                        }
                        AddProjectFamilyTypeParameterValue(q, e, n, p1, n1, k1, p4, p2, p3, n2);
                    }
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DashboardDS.ProjectFamilyTypeParameterValueRow AddProjectFamilyTypeParameterValue(ProjectVirtualParameter e, DashboardDS.ProjectFamilyTypeRow o, bool v, Double x, string y, long ao, ForgeTypeId ap, DashboardDS.GroupTypeIdRow aq, DashboardDS.SpecTypeIdRow ar, StorageType @as)
        {
            if (o == null) { throw new ArgumentNullException("projectFamilyTypeRow"); }

            DashboardDS.ProjectFamilyParameterDefinitionRow at = null;
            DashboardDS.ProjectFamilyTypeParameterValueRow au = null;
            DashboardDS j = (DashboardDS)o.Table.DataSet;
            at = j.ProjectFamilyParameterDefinition.FindByElementIDProjectFileSnapshotIDProjectFamilyElementID((int)e, o.ProjectFileSnapshotID, o.ProjectFamilyRowParent.ElementID);
            if (at == null)
            {
                String av = String.Empty;
                bool aw = false;
                bool ax = false;
                bool ay = false;
                bool az = true;
                bool ba = false;
                bool bb = false;
                DashboardDS.ParameterGroupRow bc = null;
                // The parameter group comes from the group row's legacy enum value. When that
                // value or the group row is missing, the row with ID -1 is used.
                if (aq != null && !aq.IsLegacyBuiltInParameterGroupEnumValueNull()) { bc = j.ParameterGroup.FindByID(aq.LegacyBuiltInParameterGroupEnumValue); }
                if (bc == null) { bc = j.ParameterGroup.FindByID(-1); }
                DashboardDS.ParameterTypeRow bd = null;
                // When the spec row has no linked parameter type, the parameter type falls back to
                // the row with ID 0.
                DashboardDS.StorageTypeRow be = j.StorageType.FindByID((int)@as, false);
                if (ar != null) { bd = ar.ParameterTypeRow; }
                if (bd == null) { bd = j.ParameterType.FindByID(0); }
                string bf = ProjectVirtualParameterFunctions.getVirtualProjectParameterName(e);
                string bg = String.Empty;
                bool bh = true;
                at = j.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow((int)e, o.ProjectFileSnapshotID, o.ProjectFamilyElementID, bf, bc, bd, be, aw, ba, v, ax, ay, az, bb, av, Int32.MinValue, (int)e, null, bg, bh, ar, aq, null);
                // Virtual parameters have no built-in parameter, type ID or shared GUID, so these
                // columns are set to null right after the row is created.
                at.SetBuiltInParameterIDNull();
                at.SetParameterTypeIdTypeIDNull();
                at.SetSharedParameterGUIDNull();
            }
            bool bi = true;
            double? bj = null;
            int? bk = null;
            DashboardDS.SymbolTypeIdRow bl = null;
            double? bm = null;
            int? bn = null;
            // A numeric value is kept only for Integer or Double storage. Convert.ToInt32 rounds
            // to the nearest even number on halves, so 2.5 becomes 2 and 3.5 becomes 4. For every
            // other storage type it is ignored here.
            if (x != Double.MinValue)
            {
                switch (at.StorageTypeID)
                {
                    case (int)StorageType.Integer:
                        bn = Convert.ToInt32(x);
                        break;
                    case (int)StorageType.Double:
                        bm = x;
                        break;
                }
            }
            // Display unit lookup runs only for numeric storage. From the calls in this file,
            // storage is always String and x is always Double.MinValue, so this branch and the
            // numeric conversion above are not reached from here.
            if ((at.StorageTypeID == (int)StorageType.Double) || (at.StorageTypeID == (int)StorageType.Integer))
            {
                bl = UnitsOfMeasureFunctions.GetSymbolTypeIdRowForParameter(at.Name,
                    (StorageType)at.StorageTypeID, ap, at.SpecTypeIdRow, bi, bm, bn, y, j, out bj, out bk);
                // Tests the storage type passed in, not the one on the definition: for Integer it
                // replaces the display value with the integer result as a double, or null when
                // there is none.
                if (@as == StorageType.Integer)
                {
                    if (bk.HasValue) { bj = Convert.ToDouble(bk.Value); } else { bj = null; }
                }
            }
            au = j.ProjectFamilyTypeParameterValue.AddProjectFamilyTypeParameterValueRow(at.ElementID, o.ProjectFileSnapshotID, o.ElementID, o.ProjectFamilyRowParent.ElementID, bi, at.IsReadOnly, ao, y, x, Double.MinValue, null, bl != null ? bl.Symbol : null, bl != null ? bl.IsPrefixed : false);
            // These lines turn the "no value" markers into DBNull, so readers see null and not
            // Double.MinValue or int.MinValue. Without a units symbol, the prefix flag is cleared
            // as well.
            if (bl == null) { au.SetDisplayUnitsSymbolIsPrefixedNull(); }
            if (ao == int.MinValue) { au.SetValueAsElementIDNull(); }
            if (x == Double.MinValue) { au.SetValueInSystemUnitsNull(); }
            if (bj.HasValue) { au.ValueInDisplayUnits = bj.Value; } else { au.SetValueInDisplayUnitsNull(); }
            return au;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogException(Element e, ProjectVirtualParameter o, Exception v)
        {
        }
        #endregion ProjectFamilyType
    }
}
