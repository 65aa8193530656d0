/*
 * Copies the group instances of one Revit group type into the DashboardDS dataset, with one
 * ProjectGroupInstance row per group, keyed by element id and project file snapshot.
 * PopulateProjectGroupInstances walks the groups and gets or creates each row through
 * GetOrAddProjectGroupInstanceRow. It then hands the group and its row to the family-instance and
 * parameter-value table functions. When parameter values are requested, it also adds computed
 * virtual values from the group's location: position, project coordinates and rotation for
 * point-located groups, and project coordinates of both ends for curve-located groups. Each
 * virtual value is written inside its own exception handler, so one failure does not stop the
 * others.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;
using Autodesk.Revit.DB;

/*
 * This is the DAL Table Functions class to populate the ProjectGroupInstance data table.
 */

namespace TELBEZO.Revit.DashboardDAL
{
	/// <summary>
	/// Holds only static methods and no state. All output goes into the DataSet reached through the
	/// rows passed in, so callers must pass rows that belong to a DashboardDS.
	/// </summary>
	internal class ProjectGroupInstanceTableFunctions
	{
		/// <summary>
		/// Populates the ProjectGroupInstance data table with the group instances ids, names, and type ids with their
		/// various properties and relationships from the document.
		/// </summary>
		/// <param name="groupType">The group type from the document to retrieve group instances from.</param>
		/// <param name="document">The document retrieved that contains the data.</param>
		/// <param name="projectFileSnapshotRow">The project file snapshot data row that contains the attributes for the project
		/// file snapshot interpretted from it's project file.</param>
		/// <param name="filters">The specifed filter flags for which data to populate. If a flag is not checked then
		/// the data for that table will not be populated into the data table.</param>
		internal static void PopulateProjectGroupInstances(GroupType groupType, Autodesk.Revit.DB.Document document, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters filters)
		{
			// The document is only checked here and is not read otherwise. Group data comes from
			// groupType and from each group's own Document.
			Common.Instance.ValidateProjectDocument(document);

			// The argument checks run before the filter test, so null arguments throw even when
			// the filters would populate nothing.
			if (groupType is null)
			{
				throw new ArgumentNullException(nameof(groupType));
			}

			if (projectFileSnapshotRow is null)
			{
				throw new ArgumentNullException(nameof(projectFileSnapshotRow));
			}

			if (filters is null)
			{
				throw new ArgumentNullException(nameof(filters));
			}

			// With this flag off the method adds nothing at all: no group rows, no family
			// instances and no parameter values, whatever the other flags say.
			if (filters.IncludeProjectGroupInstances)
			{
				foreach (Group group in groupType.Groups)
				{
					// The row is fetched first because the family-instance step needs it as the
					// parent. Calling this again for the same group and snapshot reuses the
					// existing row instead of adding a duplicate.
					DashboardDS.ProjectGroupInstanceRow groupRow = GetOrAddProjectGroupInstanceRow(group, projectFileSnapshotRow);
					// Receives the same filters, so it decides on its own which of its data to
					// add.
					ProjectGroupInstanceFamilyInstanceTableFunctions.GetGroupInstanceFamilyInstances(group, groupRow, projectFileSnapshotRow, filters);

					// Both the definition flag and the value flag must be set. With only one of
					// them, no parameter values, real or virtual, are written for the group.
					if (filters.IncludeProjectGroupParameterDefinitions && filters.IncludeProjectGroupInstanceParameterValues)
					{
						// Writes the group's ordinary parameter values for this snapshot before
						// the virtual ones below are added.
						ProjectGroupInstanceParameterValueTableFunctions.GetGroupInstanceParameterValues(group, projectFileSnapshotRow, filters);
						// Writes the location-derived values against groupRow, the row that
						// GetOrAddProjectGroupInstanceRow just returned.
						AddVirtualParameterValues(group, groupRow);
					}
				}
			}
		}

		/// <summary>
		/// Create and add a new group instance row to the ProjectGroupInstance data table for the
		/// group given. Or returns it if it has already been added.
		/// </summary>
		/// <param name="group">The group to retrieve information and add to the data table.</param>
		/// <param name="projectFileSnapshotRow">The project file snapshot that the data will correspond with.</param>
		/// <returns>The assigned project group instance row corresponding with the group instance
		/// </returns>
		/// <exception cref="ArgumentNullException">Thrown when the group or the project file snapshot is null.</exception>
		internal static DashboardDS.ProjectGroupInstanceRow GetOrAddProjectGroupInstanceRow(Group group, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow)
		{
			if (projectFileSnapshotRow is null)
			{
				throw new ArgumentNullException(nameof(projectFileSnapshotRow));
			}

			if (group is null)
			{
				throw new ArgumentNullException(nameof(group));
			}

			// The new row goes into the same dataset that holds the snapshot row, so the snapshot
			// row's table must belong to a DashboardDS for this cast to succeed.
			DashboardDS dataset = (DashboardDS)projectFileSnapshotRow.Table.DataSet;
			// Looks up the composite key (group element id, snapshot id). For example, group 1234
			// in snapshot 7 is found only if a row with exactly that pair exists; the same group
			// in snapshot 8 gets a separate row.
			DashboardDS.ProjectGroupInstanceRow groupInstanceRow = dataset.ProjectGroupInstance.FindByElementIDProjectFileSnapshotID(Common.Instance.CastElementId(group.Id), projectFileSnapshotRow.ID);
			// These defaults stay in place for every group that is not an attached detail group.
			bool isAttached = false;
			string parentModelGroupName = string.Empty;

			// If we do not yet have a group instance row for this project file snapshot, make
			// a new row for it.
			if (groupInstanceRow is null)
			{
				// Determine if is attached group instance in model.
				if (!(group.Category is null) && Common.Instance.CastElementId(group.Category.Id) == (long)BuiltInCategory.OST_IOSAttachedDetailGroups)
				{
					// A group counts as attached only when its category is the built-in attached
					// detail groups category. A group with no category is treated as unattached.
					isAttached = true;
					Parameter param = null;
					// The parent model group name is read from the attached-parent-name parameter.
					// If the group has no such parameter, the name stays the empty string rather
					// than null.
					param = group.GetParameter(ParameterTypeId.GroupAttachedParentName);

					if (!(param is null))
					{
						parentModelGroupName = param.AsString();
					}
				}

				// The columns are, in order: element id, snapshot id, group type id, a long set to
				// int.MinValue, the unique id from the element utility, another long set to
				// int.MinValue, the attached flag and the parent name. An existing row skips this
				// whole block, so its values are never refreshed.
				groupInstanceRow = dataset.ProjectGroupInstance.AddProjectGroupInstanceRow(
						Common.Instance.CastElementId(group.Id),
						projectFileSnapshotRow.ID,
						Common.Instance.CastElementId(group.GroupType.Id),
						(long)int.MinValue,
						Common.Instance.ProjectGroupInstanceElementUtility.GetUniqueID(group),
						(long)int.MinValue,
						isAttached,
						parentModelGroupName);

				// Unattached groups store null in place of the empty string passed above, so a
				// non-null parent name appears only on attached groups.
				if (!isAttached)
				{
					groupInstanceRow.SetParentModelGroupNameNull();
				}

				// An id of -1 is Revit's invalid element id, meaning the group has no level. Both
				// that case and a null id are stored as a null column, never as -1.
				if (!(group.LevelId is null) && Common.Instance.CastElementId(group.LevelId) != -1L)
				{
					groupInstanceRow.LevelElementID = Common.Instance.CastElementId(group.LevelId);
				}
				else
				{
					groupInstanceRow.SetLevelElementIDNull();
				}

				// The owner view follows the same rule: a null id or -1 becomes a null column.
				if (!(group.OwnerViewId is null) && Common.Instance.CastElementId(group.OwnerViewId) != -1L)
				{
					groupInstanceRow.OwnerViewElementID = Common.Instance.CastElementId(group.OwnerViewId);
				}
				else
				{
					groupInstanceRow.SetOwnerViewElementIDNull();
				}
			}

			// Returns either the row that already existed or the newly filled one, and callers
			// cannot tell which.
			return groupInstanceRow;
		}

		/// <summary>
		/// Creates and adds all the virtual parameters relating to a group instance.
		/// </summary>
		/// <param name="group">The group retrieved to grab information from.</param>
		/// <param name="groupInstanceRow">The group instance corresponding with the group element id.</param>
		private static void AddVirtualParameterValues(Group group, DashboardDS.ProjectGroupInstanceRow groupInstanceRow)
		{
			// virtualParameter is shared by every try block and is set first in each one. That way
			// every catch reports the value being written when the failure happened; it starts as
			// Invalid to cover failures before any value is chosen.
			ProjectVirtualParameter virtualParameter = ProjectVirtualParameter.Invalid;
			string displayValue = string.Empty;
			// All spec and group lookup rows come from the dataset that owns groupInstanceRow.
			DashboardDS dataset = (DashboardDS)groupInstanceRow.Table.DataSet;
			DashboardDS.GroupTypeIdRow groupTypeIdRow = null;
			DashboardDS.SpecTypeIdRow specTypeIdRow = null;

			// The point branch and the curve branch have separate outer handlers. Location is cast
			// with as in each, so at most one branch finds a usable location, and a group with
			// neither kind writes no virtual values.
			try
			{
				LocationPoint locationPoint = group.Location as LocationPoint;
				if (!(locationPoint is null) && !(locationPoint.Point is null))
				{
					bool successful = true;
					// These locals are fully reassigned before each write. The long value stays
					// int.MinValue for every parameter here, because all of them are stored as
					// doubles.
					double paramDoubleVal = double.MinValue;
					long paramLongVal = (long)int.MinValue;
					StorageType paramStorageType = StorageType.None;
					ForgeTypeId unitTypeId = null;

					// Each value has its own try, so that, for example, a failure on X still lets
					// Y, Z and the rotation be written.
					try
					{
						// Position X, Y and Z take the raw coordinates of the location point,
						// recorded with the feet unit id.
						virtualParameter = ProjectVirtualParameter.GroupInstProp_Position_X;
						unitTypeId = UnitTypeId.Feet;
						paramDoubleVal = locationPoint.Point.X;
						// The invariant culture keeps a dot as the decimal separator, so 12.5
						// becomes "12.5" followed by the feet abbreviation regardless of the
						// user's locale.
						displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
						paramLongVal = (long)int.MinValue;
						// The Length spec row and the Geometry group row tag the value; every
						// coordinate in this method uses the same pair.
						specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
						groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
						paramStorageType = StorageType.Double;
						// successful is always true on this path. Failures never reach the row
						// writer and are reported by the catch instead.
						successful = true;

						// Hands the assembled value, its units, its spec and group rows, and its
						// storage type to the parameter-value table functions, which record it for
						// groupInstanceRow.
						ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
							virtualParameter,
							groupInstanceRow,
							successful,
							paramDoubleVal,
							displayValue,
							paramLongVal,
							unitTypeId,
							groupTypeIdRow,
							specTypeIdRow,
							paramStorageType);
					}
					catch (Exception ex)
					{
						// Reports the failed value through the shared handler and carries on with
						// the next value.
						ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
					}

					try
					{
						// Y and Z repeat the X pattern with the point's other two coordinates.
						virtualParameter = ProjectVirtualParameter.GroupInstProp_Position_Y;
						unitTypeId = UnitTypeId.Feet;
						paramDoubleVal = locationPoint.Point.Y;
						displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
						paramLongVal = (long)int.MinValue;
						specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
						groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
						paramStorageType = StorageType.Double;
						successful = true;

						ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
							virtualParameter,
							groupInstanceRow,
							successful,
							paramDoubleVal,
							displayValue,
							paramLongVal,
							unitTypeId,
							groupTypeIdRow,
							specTypeIdRow,
							paramStorageType);
					}
					catch (Exception ex)
					{
						ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
					}

					try
					{
						virtualParameter = ProjectVirtualParameter.GroupInstProp_Position_Z;
						unitTypeId = UnitTypeId.Feet;
						paramDoubleVal = locationPoint.Point.Z;
						displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
						paramLongVal = (long)int.MinValue;
						specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
						groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
						paramStorageType = StorageType.Double;
						successful = true;

						ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
							virtualParameter,
							groupInstanceRow,
							successful,
							paramDoubleVal,
							displayValue,
							paramLongVal,
							unitTypeId,
							groupTypeIdRow,
							specTypeIdRow,
							paramStorageType);
					}
					catch (Exception ex)
					{
						ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
					}

					// Converts the same point into a position relative to the document's active
					// project location. This call sits outside the inner tries, so a failure here
					// goes to the outer handler and also skips the rotation value.
					ProjectPosition projectPosition = group.Document.ActiveProjectLocation.GetProjectPosition(locationPoint.Point);

					// When no position is returned, the project coordinates are skipped but the
					// rotation is still written.
					if (!(projectPosition is null))
					{
						try
						{
							// EastWest, NorthSouth and Elevation become project X, Y and Z,
							// respectively.
							virtualParameter = ProjectVirtualParameter.GroupInstProp_Coordinate_Project_X;
							unitTypeId = UnitTypeId.Feet;
							paramDoubleVal = projectPosition.EastWest;
							displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
							paramLongVal = (long)int.MinValue;
							specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
							groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
							paramStorageType = StorageType.Double;
							successful = true;

							ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
								virtualParameter,
								groupInstanceRow,
								successful,
								paramDoubleVal,
								displayValue,
								paramLongVal,
								unitTypeId,
								groupTypeIdRow,
								specTypeIdRow,
								paramStorageType);
						}
						catch (Exception ex)
						{
							ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
						}

						try
						{
							virtualParameter = ProjectVirtualParameter.GroupInstProp_Coordinate_Project_Y;
							unitTypeId = UnitTypeId.Feet;
							paramDoubleVal = projectPosition.NorthSouth;
							displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
							paramLongVal = (long)int.MinValue;
							specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
							groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
							paramStorageType = StorageType.Double;
							successful = true;

							ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
								virtualParameter,
								groupInstanceRow,
								successful,
								paramDoubleVal,
								displayValue,
								paramLongVal,
								unitTypeId,
								groupTypeIdRow,
								specTypeIdRow,
								paramStorageType);
						}
						catch (Exception ex)
						{
							ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
						}

						try
						{
							virtualParameter = ProjectVirtualParameter.GroupInstProp_Coordinate_Project_Z;
							unitTypeId = UnitTypeId.Feet;
							paramDoubleVal = projectPosition.Elevation;
							displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
							paramLongVal = (long)int.MinValue;
							specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
							groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
							paramStorageType = StorageType.Double;
							successful = true;

							ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
								virtualParameter,
								groupInstanceRow,
								successful,
								paramDoubleVal,
								displayValue,
								paramLongVal,
								unitTypeId,
								groupTypeIdRow,
								specTypeIdRow,
								paramStorageType);
						}
						catch (Exception ex)
						{
							ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
						}
					}

					try
					{
						// Rotation is stored in radians, under the family-instance rotation
						// parameter, with the Angle spec.
						virtualParameter = ProjectVirtualParameter.FamInstProp_Rotation;
						unitTypeId = UnitTypeId.Radians;
						paramDoubleVal = locationPoint.Rotation;
						// Unlike the coordinates, this display text comes from the unit formatting
						// helper given the radian unit id, rather than from appending an
						// abbreviation.
						displayValue = UnitsOfMeasureFunctions.GetDoubleValueAsStringTextForBalloons(
							paramDoubleVal,
							DashboardDS.UnitTypeIdRow.ToDataRowUnitTypeID(unitTypeId));
						paramLongVal = (long)int.MinValue;
						specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Angle);
						groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
						paramStorageType = StorageType.Double;
						successful = true;

						ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
							virtualParameter,
							groupInstanceRow,
							successful,
							paramDoubleVal,
							displayValue,
							paramLongVal,
							unitTypeId,
							groupTypeIdRow,
							specTypeIdRow,
							paramStorageType);
					}
					catch (Exception ex)
					{
						ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
					}
				}
			}
			catch (Exception ex)
			{
				// Catches failures outside the inner tries, such as reading Location or converting
				// the point; values already written stay in the table. virtualParameter then names
				// the last value attempted, or Invalid if none was chosen.
				ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
			}

			try
			{
				// Curve-located groups get only project coordinates, with no internal position or
				// rotation.
				LocationCurve locationCurve = group.Location as LocationCurve;

				if (!(locationCurve is null) && !(locationCurve.Curve is null))
				{
					bool successful = true;
					double paramDoubleVal = double.MinValue;
					long paramLongVal = (long)int.MinValue;
					// The lookup rows start as the dataset's virtual invalid rows, but each try
					// below replaces them before writing.
					specTypeIdRow = dataset.SpecTypeId.GetVirtualInvalidSpecTypeIdRow();
					groupTypeIdRow = dataset.GroupTypeId.GetVirtualInvalidGroupTypeIdRow();
					StorageType paramStorageType = StorageType.None;
					// unitTypeId has no initial value; every try assigns it before the write.
					ForgeTypeId unitTypeId;

					// End point 0 is the curve's start. Its project position is written twice, as
					// plain project X, Y and Z and again as Start X, Y and Z, with identical
					// numbers. For example, a start at EastWest 10 yields 10 for both
					// Coordinate_Project_X and Coordinate_Project_Start_X.
					ProjectPosition projectPosition = group.Document.ActiveProjectLocation.GetProjectPosition(locationCurve.Curve.GetEndPoint(0));

					if (!(projectPosition is null))
					{
						try
						{
							// Uses the same mapping as the point branch: EastWest to X, NorthSouth
							// to Y, Elevation to Z.
							virtualParameter = ProjectVirtualParameter.GroupInstProp_Coordinate_Project_X;
							unitTypeId = UnitTypeId.Feet;
							paramDoubleVal = projectPosition.EastWest;
							displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
							paramLongVal = (long)int.MinValue;
							specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
							groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
							paramStorageType = StorageType.Double;
							successful = true;

							ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
								virtualParameter,
								groupInstanceRow,
								successful,
								paramDoubleVal,
								displayValue,
								paramLongVal,
								unitTypeId,
								groupTypeIdRow,
								specTypeIdRow,
								paramStorageType);
						}
						catch (Exception ex)
						{
							ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
						}

						try
						{
							virtualParameter = ProjectVirtualParameter.GroupInstProp_Coordinate_Project_Y;
							unitTypeId = UnitTypeId.Feet;
							paramDoubleVal = projectPosition.NorthSouth;
							displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
							paramLongVal = (long)int.MinValue;
							specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
							groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
							paramStorageType = StorageType.Double;
							successful = true;

							ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
								virtualParameter,
								groupInstanceRow,
								successful,
								paramDoubleVal,
								displayValue,
								paramLongVal,
								unitTypeId,
								groupTypeIdRow,
								specTypeIdRow,
								paramStorageType);
						}
						catch (Exception ex)
						{
							ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
						}

						try
						{
							virtualParameter = ProjectVirtualParameter.GroupInstProp_Coordinate_Project_Z;
							unitTypeId = UnitTypeId.Feet;
							paramDoubleVal = projectPosition.Elevation;
							displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
							paramLongVal = (long)int.MinValue;
							specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
							groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
							paramStorageType = StorageType.Double;
							successful = true;

							ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
								virtualParameter,
								groupInstanceRow,
								successful,
								paramDoubleVal,
								displayValue,
								paramLongVal,
								unitTypeId,
								groupTypeIdRow,
								specTypeIdRow,
								paramStorageType);
						}
						catch (Exception ex)
						{
							ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
						}

						try
						{
							// The same start-point values as above, filed under the Start
							// parameters.
							virtualParameter = ProjectVirtualParameter.GroupInstProp_Coordinate_Project_Start_X;
							unitTypeId = UnitTypeId.Feet;
							paramDoubleVal = projectPosition.EastWest;
							displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
							paramLongVal = (long)int.MinValue;
							specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
							groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
							paramStorageType = StorageType.Double;
							successful = true;

							ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
								virtualParameter,
								groupInstanceRow,
								successful,
								paramDoubleVal,
								displayValue,
								paramLongVal,
								unitTypeId,
								groupTypeIdRow,
								specTypeIdRow,
								paramStorageType);
						}
						catch (Exception ex)
						{
							ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
						}

						try
						{
							virtualParameter = ProjectVirtualParameter.GroupInstProp_Coordinate_Project_Start_Y;
							unitTypeId = UnitTypeId.Feet;
							paramDoubleVal = projectPosition.NorthSouth;
							displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
							paramLongVal = (long)int.MinValue;
							specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
							groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
							paramStorageType = StorageType.Double;
							successful = true;

							ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
								virtualParameter,
								groupInstanceRow,
								successful,
								paramDoubleVal,
								displayValue,
								paramLongVal,
								unitTypeId,
								groupTypeIdRow,
								specTypeIdRow,
								paramStorageType);
						}
						catch (Exception ex)
						{
							ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
						}

						try
						{
							virtualParameter = ProjectVirtualParameter.GroupInstProp_Coordinate_Project_Start_Z;
							unitTypeId = UnitTypeId.Feet;
							paramDoubleVal = projectPosition.Elevation;
							displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
							paramLongVal = (long)int.MinValue;
							specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
							groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
							paramStorageType = StorageType.Double;
							successful = true;

							ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
								virtualParameter,
								groupInstanceRow,
								successful,
								paramDoubleVal,
								displayValue,
								paramLongVal,
								unitTypeId,
								groupTypeIdRow,
								specTypeIdRow,
								paramStorageType);
						}
						catch (Exception ex)
						{
							ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
						}
					}

					// End point 1 is the curve's end. A failure converting it goes to the outer
					// handler, and the start values already written remain.
					projectPosition = group.Document.ActiveProjectLocation.GetProjectPosition(locationCurve.Curve.GetEndPoint(1));

					// A null end position skips only the End values.
					if (!(projectPosition is null))
					{
						try
						{
							// End X, Y and Z follow the start mapping: EastWest, NorthSouth,
							// Elevation.
							virtualParameter = ProjectVirtualParameter.GroupInstProp_Coordinate_Project_End_X;
							unitTypeId = UnitTypeId.Feet;
							paramDoubleVal = projectPosition.EastWest;
							displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
							paramLongVal = (long)int.MinValue;
							specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
							groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
							paramStorageType = StorageType.Double;
							successful = true;

							ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
								virtualParameter,
								groupInstanceRow,
								successful,
								paramDoubleVal,
								displayValue,
								paramLongVal,
								unitTypeId,
								groupTypeIdRow,
								specTypeIdRow,
								paramStorageType);
						}
						catch (Exception ex)
						{
							ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
						}

						try
						{
							virtualParameter = ProjectVirtualParameter.GroupInstProp_Coordinate_Project_End_Y;
							unitTypeId = UnitTypeId.Feet;
							paramDoubleVal = projectPosition.NorthSouth;
							displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
							paramLongVal = (long)int.MinValue;
							specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
							groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
							paramStorageType = StorageType.Double;
							successful = true;

							ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
								virtualParameter,
								groupInstanceRow,
								successful,
								paramDoubleVal,
								displayValue,
								paramLongVal,
								unitTypeId,
								groupTypeIdRow,
								specTypeIdRow,
								paramStorageType);
						}
						catch (Exception ex)
						{
							ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group,virtualParameter, ex);
						}

						try
						{
							virtualParameter = ProjectVirtualParameter.GroupInstProp_Coordinate_Project_End_Z;
							unitTypeId = UnitTypeId.Feet;
							paramDoubleVal = projectPosition.Elevation;
							displayValue = paramDoubleVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + Common.Instance.Constant.FeetAbbreviation;
							paramLongVal = (long)int.MinValue;
							specTypeIdRow = dataset.SpecTypeId.FindBySpecTypeId(SpecTypeId.Length);
							groupTypeIdRow = dataset.GroupTypeId.FindByGroupTypeId(GroupTypeId.Geometry);
							paramStorageType = StorageType.Double;
							successful = true;

							ProjectGroupInstanceParameterValueTableFunctions.GetCreateProjectGroupInstanceParameterValueRow(
								virtualParameter,
								groupInstanceRow,
								successful,
								paramDoubleVal,
								displayValue,
								paramLongVal,
								unitTypeId,
								groupTypeIdRow,
								specTypeIdRow,
								paramStorageType);
						}
						catch (Exception ex)
						{
							ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Plays the same outer role as in the point branch. An error outside the inner
				// tries ends the curve values for this group, but it is reported here rather than
				// thrown back to PopulateProjectGroupInstances.
				ProjectGroupInstanceParameterValueTableFunctions.HandleProvisionalParameterException(group, virtualParameter, ex);
			}
		}
	}
}
