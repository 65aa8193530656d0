/*
 * Copies a Revit element's parameter values into the ProjectFamilyInstanceParameterValue table of
 * the DashboardDS that holds the snapshot. AddParameterValueRows runs only when the filters
 * request instance parameter values. It finds the element's family-instance row, gathers
 * parameters through the shared parameter utilities and passes each filtered one to
 * AddParameterValueRow. That method reuses an existing row for the same definition, snapshot and
 * instance, and adds rows only for instance parameters. It fills the value columns according to
 * the definition's storage type.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;
using System.Data;

namespace TELBEZO.Revit.DashboardDAL
{
    internal static class ProjectFamilyInstanceParameterValueTableFunctions
    {
        #region Methods
        #region ExtendedProperties

        /// <summary>
        /// Arguments must be non-null, and the snapshot row must belong to a DashboardDS table. The
        /// family-instance row for this element and snapshot has to exist already; if the lookup
        /// returns null, AddParameterValueRow throws ArgumentNullException at the first included
        /// parameter.
        /// </summary>
        internal static void AddParameterValueRows(
          Element Element,
          DashboardDS.ProjectFileSnapshotRow ProjectFileSnapshotRow,
          GetProjectDataFilters GetProjectDataFilters)
        {
            if (Element == null)
            {
                throw new System.ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(992));
            }
            if (ProjectFileSnapshotRow == null)
            {
                throw new System.ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1102));
            }
            if (GetProjectDataFilters == null)
            {
                throw new System.ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1150));
            }

            if (GetProjectDataFilters.IncludeProjectFamilyInstanceParameterValues)
            {
                #region As Required By: GetAllParameters
                DashboardDS CachedProperties_DashboardDS = (DashboardDS)ProjectFileSnapshotRow.Table.DataSet;
                #endregion

                DashboardDS.ProjectFamilyInstanceRow ProjectFamilyInstanceRow =
                  CachedProperties_DashboardDS.ProjectFamilyInstance.FindByElementIDProjectFileSnapshotID(
                    Common.GetElementIdValue(Element.Id),
                    ProjectFileSnapshotRow.ID);

                // GetAllParameters receives the filters, yet each parameter is checked again with
                // IncludeParameter before a row is written.
                List<Parameter> ParameterSet = Common.GetParameterUtils()
                  .GetAllParameters(
                    Element,
                    CachedProperties_DashboardDS,
                    true,
                    GetProjectDataFilters);
                foreach (Parameter CurrentParameter in ParameterSet)
                {
                    if (GetProjectDataFilters.IncludeParameter(CurrentParameter))
                    {
                        ProjectFamilyInstanceParameterValueTableFunctions.AddParameterValueRow(
                          CurrentParameter,
                          ProjectFamilyInstanceRow,
                          Element.Document);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the existing row unchanged when one matches the key. Returns null when the
        /// parameter has no definition row or that row is a type parameter; otherwise returns a
        /// newly added row. Calling it twice for the same parameter and instance therefore adds
        /// only one row.
        /// </summary>
        internal static DashboardDS.ProjectFamilyInstanceParameterValueRow
          AddParameterValueRow(Parameter Parameter, DashboardDS.ProjectFamilyInstanceRow ProjectFamilyInstanceRow, Document Document)
        {
            if (Parameter == null)
            {
                throw new System.ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1196));
            }
            if (ProjectFamilyInstanceRow == null)
            {
                throw new System.ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1038));
            }

            #region As Required By: GetAllParameters
            DashboardDS CachedProperties_DashboardDS = (DashboardDS)ProjectFamilyInstanceRow.Table.DataSet;
            #endregion

            // The parameter's own id is used as the definition element id in the row key.
            long CurrentProjectFamilyParameterDefinitionElementID = Common.GetElementIdValue(Parameter.Id);

            DashboardDS.ProjectFamilyInstanceParameterValueRow ProjectFamilyInstanceParameterValueRow =
              CachedProperties_DashboardDS.ProjectFamilyInstanceParameterValue.FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(
                CurrentProjectFamilyParameterDefinitionElementID,
                ProjectFamilyInstanceRow.ProjectFileSnapshotID,
                ProjectFamilyInstanceRow.ElementID);

            double? CurrentOverriddenParameterDisplayUnitsValue = null;
            int? CurrentOverriddenParameterSystemUnitsValue = null;
            DashboardDS.SymbolTypeIdRow OverriddenParameterDisplayUnitsSymbolTypeIdRow = null;

            if (ProjectFamilyInstanceParameterValueRow == null)
            {
                // Resolves the definition row under the instance's family, which is reached
                // through the instance's type row.
                DashboardDS.ProjectFamilyParameterDefinitionRow CurrentProjectFamilyParameterDefinitionRow =
                  ProjectFamilyParameterDefinitionTableFunctions.GetProjectFamilyParameterDefinitionRow(
                    Parameter,
                    true,
                    ProjectFamilyInstanceRow.ProjectFamilyTypeRowParent
                      .ProjectFamilyRowParent);
                if (CurrentProjectFamilyParameterDefinitionRow == null)
                {
                    return null;
                }
                // Type parameters belong to the family type, so they produce no per-instance row.
                if (!(CurrentProjectFamilyParameterDefinitionRow.IsInstance))
                {
                    return null;
                }

                // Only numeric parameters get a unit symbol row, and converted values through the
                // two out parameters of UnitsOfMeasureFunctions.
                if (Parameter.StorageType == StorageType.Double || Parameter.StorageType == StorageType.Integer)
                {
                    OverriddenParameterDisplayUnitsSymbolTypeIdRow =
                      UnitsOfMeasureFunctions.GetSymbolTypeIdRowForParameter(
                        Parameter,
                        CachedProperties_DashboardDS,
                        out CurrentOverriddenParameterDisplayUnitsValue,
                        out CurrentOverriddenParameterSystemUnitsValue);

                    // For integer parameters the display value is replaced by the system value as
                    // a double; for example, an integer 3 is stored as 3.0. Without a system value
                    // it becomes null.
                    if (Parameter.StorageType == StorageType.Integer)
                    {
                        if (CurrentOverriddenParameterSystemUnitsValue != null)
                        {
                            CurrentOverriddenParameterDisplayUnitsValue =
                              System.Convert.ToDouble(CurrentOverriddenParameterSystemUnitsValue.Value);
                        }
                        else
                        {
                            CurrentOverriddenParameterDisplayUnitsValue = null;
                        }
                    }
                }

                // Value columns are first filled with fixed initial values (Int32.MinValue, an
                // empty string, Double.MinValue twice and null). The steps below overwrite these
                // or set them to DBNull according to storage type. The symbol text and its prefix
                // flag come from the symbol row when one was found.
                ProjectFamilyInstanceParameterValueRow = CachedProperties_DashboardDS.ProjectFamilyInstanceParameterValue.AddProjectFamilyInstanceParameterValueRow(
                  CurrentProjectFamilyParameterDefinitionRow.ElementID,
                  ProjectFamilyInstanceRow.ProjectFileSnapshotID,
                  ProjectFamilyInstanceRow.ElementID,
                  ProjectFamilyInstanceRow.ProjectFamilyTypeRowParent.ProjectFamilyElementID,
                  Parameter.HasValue,
                  Parameter.IsReadOnly,
                  System.Int32.MinValue,
                  System.String.Empty,
                  System.Double.MinValue,
                  System.Double.MinValue,
                  null,
                  ((object)OverriddenParameterDisplayUnitsSymbolTypeIdRow == null) ? null :
                    OverriddenParameterDisplayUnitsSymbolTypeIdRow.Symbol,
                  ((object)OverriddenParameterDisplayUnitsSymbolTypeIdRow == null) ? false :
                    OverriddenParameterDisplayUnitsSymbolTypeIdRow.IsPrefixed);
                // Without a symbol row, the false written above is turned into DBNull, so readers
                // can tell "no symbol" apart from a symbol that is not prefixed.
                if (((object)OverriddenParameterDisplayUnitsSymbolTypeIdRow == null))
                {
                    ProjectFamilyInstanceParameterValueRow.SetDisplayUnitsSymbolIsPrefixedNull();
                }

                // A parameter without a value keeps its row, but with empty text and null
                // element-id and numeric columns. It also skips the storage-type switch.
                if (!(Parameter.HasValue))
                {
                    ProjectFamilyInstanceParameterValueRow.ValueAsString = System.String.Empty;
                    ProjectFamilyInstanceParameterValueRow.SetValueAsElementIDNull();
                    ProjectFamilyInstanceParameterValueRow.SetValueInSystemUnitsNull();
                    ProjectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                    return ProjectFamilyInstanceParameterValueRow;
                }

                double TempValueInSystemUnits = 0.0;
                string TempAsValueString;
                ElementId TempAsElementID;
                bool IsCategoryParameter;
                Element TempElement;
                // The switch follows the storage type recorded on the definition row, not
                // Parameter.StorageType, so the stored definition decides which columns are
                // filled.
                StorageType ParameterStorageType = (StorageType)CurrentProjectFamilyParameterDefinitionRow.StorageTypeID;
                switch (ParameterStorageType)
                {
                    case StorageType.Double:

                        // AsDouble returns the value in Revit's internal units. AsValueString
                        // supplies the text as Revit displays it, and a null result is stored as
                        // an empty string.
                        TempValueInSystemUnits = Parameter.AsDouble();
                        ProjectFamilyInstanceParameterValueRow.ValueInSystemUnits = TempValueInSystemUnits;

                        ProjectFamilyInstanceParameterValueRow.ValueAsString = Parameter.AsValueString() ?? System.String.Empty;

                        ProjectFamilyInstanceParameterValueRow.SetValueAsElementIDNull();

                        // The display value is set only when UnitsOfMeasureFunctions produced one;
                        // otherwise the column is DBNull.
                        if (CurrentOverriddenParameterDisplayUnitsValue != null)
                        {
                            ProjectFamilyInstanceParameterValueRow.ValueInDisplayUnits =
                              CurrentOverriddenParameterDisplayUnitsValue.Value;
                        }
                        else
                        {
                            ProjectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                        }
                        break;
                    case StorageType.Integer:

                        // Integer values are stored in the system-units column as doubles, so 7
                        // becomes 7.0.
                        TempValueInSystemUnits = System.Convert.ToDouble(Parameter.AsInteger());
                        ProjectFamilyInstanceParameterValueRow.ValueInSystemUnits = TempValueInSystemUnits;

                        ProjectFamilyInstanceParameterValueRow.ValueAsString = Parameter.AsValueString() ?? System.String.Empty;

                        ProjectFamilyInstanceParameterValueRow.SetValueAsElementIDNull();

                        if (CurrentOverriddenParameterDisplayUnitsValue != null)
                        {
                            ProjectFamilyInstanceParameterValueRow.ValueInDisplayUnits =
                              CurrentOverriddenParameterDisplayUnitsValue.Value;
                        }
                        else
                        {
                            ProjectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                        }
                        break;
                    case StorageType.ElementId:

                        // The referenced element's id is stored. When Revit gives no displayable
                        // text, the element's Name is used; if the element cannot be found, the
                        // text set when the row was added remains.
                        TempAsElementID = Parameter.AsElementId();
                        ProjectFamilyInstanceParameterValueRow.ValueAsElementID = Common.GetElementIdValue(
                           TempAsElementID);

                        TempAsValueString = Parameter.AsValueString();
                        if (!string.IsNullOrWhiteSpace(TempAsValueString))
                        {
                            ProjectFamilyInstanceParameterValueRow.ValueAsString = TempAsValueString;
                        }
                        else
                        {
                            TempElement = Common.GetElementUtils().GetElementByID(
                               Document,
                               TempAsElementID);
                            if (TempElement != null)
                            {
                                ProjectFamilyInstanceParameterValueRow.ValueAsString = TempElement.Name;
                            }
                        }

                        ProjectFamilyInstanceParameterValueRow.SetValueInSystemUnitsNull();
                        ProjectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                        ProjectFamilyInstanceParameterValueRow.SetDisplayUnitsSymbolIDNull();

                        // A definition data type that is a built-in category marks a family type
                        // parameter. Its category is looked up once and recorded on the shared
                        // definition row, so later instances skip the lookup.
                        IsCategoryParameter = false;
                        if (Category.IsBuiltInCategory(Parameter.Definition.GetDataType()))
                        {
                            IsCategoryParameter = true;
                        }
                        if (IsCategoryParameter && CurrentProjectFamilyParameterDefinitionRow.IsFamilyTypeParameterCategoryIDNull())
                        {
                            BuiltInCategory? FamilyTypeParameterCategory =
                              Common.GetParameterUtils().GetFamilyTypeParameterCategory(
                                Document,
                                Parameter);
                            // Without a category the switch is left, and the definition's category
                            // id stays null.
                            if (!FamilyTypeParameterCategory.HasValue)
                            {
                                break;
                            }

                            DashboardDS.CategoryRow CategoryRow = CachedProperties_DashboardDS.Category
                              .FindByID((int)FamilyTypeParameterCategory.Value);
                            // The category id is set only if that category already exists in the
                            // Category table.
                            if (CategoryRow != null)
                            {
                                CurrentProjectFamilyParameterDefinitionRow
                                  .FamilyTypeParameterCategoryID = CategoryRow.ID;
                            }
                        }
                        break;
                    case StorageType.String:

                        // String parameters keep only text; a null from AsString becomes an empty
                        // string, and the numeric and element-id columns are nulled.
                        ProjectFamilyInstanceParameterValueRow.ValueAsString = Parameter.AsString() ?? System.String.Empty;
                        ProjectFamilyInstanceParameterValueRow.SetValueAsElementIDNull();
                        ProjectFamilyInstanceParameterValueRow.SetValueInSystemUnitsNull();
                        ProjectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                        ProjectFamilyInstanceParameterValueRow.SetDisplayUnitsSymbolIDNull();
                        break;
                    default:

                        // Other storage types, such as None, are stored with empty text and every
                        // value column null.
                        ProjectFamilyInstanceParameterValueRow.ValueAsString = System.String.Empty;
                        ProjectFamilyInstanceParameterValueRow.SetValueAsElementIDNull();
                        ProjectFamilyInstanceParameterValueRow.SetValueInSystemUnitsNull();
                        ProjectFamilyInstanceParameterValueRow.SetValueInDisplayUnitsNull();
                        ProjectFamilyInstanceParameterValueRow.SetDisplayUnitsSymbolIDNull();
                        break;
                }
            }

            // Also reached when the row already existed, in which case it is returned without
            // changes.
            return ProjectFamilyInstanceParameterValueRow;
        }
        #endregion
        #endregion
    }
}
