/*
 * Copies the model group instances of one Revit group type into the typed DashboardDS data set,
 * under a given project file snapshot row. The entry method checks its inputs, then, for each
 * group of the type, gets or creates that group's instance row. It hands the group to the
 * family-instance and parameter-value table helpers, then adds location-derived values. Rows are
 * keyed by the group's element id together with the snapshot id, so a second pass over the same
 * snapshot updates the existing row instead of adding another. Location values are written as
 * read-only virtual parameters, each in its own try block whose failure is logged rather than
 * thrown.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.DashboardDAL
{
	/// <summary>
	/// Holds only static helpers and keeps no state of its own. Every call reads and writes through
	/// the data set that owns the snapshot row it is given.
	/// </summary>
	internal class ProjectGroupInstanceTableFunctions
	{
		/// <summary>
		/// Adds one row per group of the given type, plus the rows the child helpers produce. The
		/// document is used only for validation; everything else comes from the group type, the
		/// snapshot row and the filters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddProjectGroupInstances(Autodesk.Revit.DB.GroupType groupType, Autodesk.Revit.DB.Document document, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters getProjectDataFilters)
		{
			Common.GetDocumentValidator().ValidateProjectDocument(document);
			if (groupType == null)
			{
				throw new ArgumentNullException("groupType");
			}
			if (projectFileSnapshotRow == null)
			{
				throw new ArgumentNullException("projectFileSnapshotRow");
			}
			if (getProjectDataFilters == null)
			{
				throw new ArgumentNullException("getProjectDataFilters");
			}
			// When IncludeProjectGroupInstances is false, the method returns without adding
			// anything. No family instance or parameter rows are added for these groups either.
			if (getProjectDataFilters.IncludeProjectGroupInstances)
			{
				foreach (Autodesk.Revit.DB.Group group in groupType.Groups)
				{
					// The instance row is obtained first because the family-instance helper and
					// the location values below both attach to it.
					DashboardDS.ProjectGroupInstanceRow projectGroupInstanceRow = ProjectGroupInstanceTableFunctions.GetOrAddProjectGroupInstanceRow(group, projectFileSnapshotRow);
					ProjectGroupInstanceFamilyInstanceTableFunctions.AddFamilyInstances(group, projectGroupInstanceRow, projectFileSnapshotRow, getProjectDataFilters);
					// Both flags must be set. Location values carry no flag of their own and are
					// written only under the same condition as the group's ordinary parameter
					// values.
					if (getProjectDataFilters.IncludeProjectGroupParameterDefinitions && getProjectDataFilters.IncludeProjectGroupInstanceParameterValues)
					{
						ProjectGroupInstanceParameterValueTableFunctions.AddParameterValues(group, projectFileSnapshotRow, getProjectDataFilters);
						// Runs after the ordinary parameter values for the same group, so the
						// virtual location values are added last for each group.
						ProjectGroupInstanceTableFunctions.AddLocationParameterValues(group, projectGroupInstanceRow);
					}
				}
			}
		}

		/// <summary>
		/// Returns the row for this group in this snapshot, creating it on first sight. On later
		/// calls it only updates the stored group type id, so a group that changed type is
		/// re-linked without a duplicate row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DashboardDS.ProjectGroupInstanceRow GetOrAddProjectGroupInstanceRow(Autodesk.Revit.DB.Group group, DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow)
		{
			if (projectFileSnapshotRow == null)
			{
				throw new ArgumentNullException("projectFileSnapshotRow");
			}
			if (group == null)
			{
				throw new ArgumentNullException("group");
			}
			// The data set is reached through the snapshot row's table, so the snapshot row must
			// belong to a DashboardDS table. If that table is in no data set, the cast yields null
			// and the lookup on the next line throws.
			DashboardDS dataSet = (DashboardDS)projectFileSnapshotRow.Table.DataSet;
			// The lookup key is the pair (group element id, snapshot id). The same group in two
			// snapshots therefore gets two separate rows.
			DashboardDS.ProjectGroupInstanceRow projectGroupInstanceRow = dataSet.ProjectGroupInstance.FindByElementIDProjectFileSnapshotID(Common.GetElementIdValue(group.Id), projectFileSnapshotRow.ID);
			if (projectGroupInstanceRow != null)
			{
				// Only the group type link is refreshed for a found row. Level, owner view, unique
				// id and the attached-group columns keep the values written when the row was
				// created.
				projectGroupInstanceRow.ProjectGroupTypeID = Common.GetElementIdValue(group.GroupType.Id);
			}
			else
			{
				bool isAttachedModelGroup = false;
				string attachedModelGroupName = string.Empty;
				// A group whose category id equals -2000097 is recorded as attached. A group with
				// a null category is treated as not attached.
				if (group.Category != null && Common.GetElementIdValue(group.Category.Id) == -2000097L)
				{
					isAttachedModelGroup = true;
					Parameter parameter = null;
					parameter = group.get_Parameter(BuiltInParameter.GROUP_ATTACHED_PARENT_NAME);
					if (parameter != null)
					{
						// If the parameter is absent, the name stays an empty string, so an
						// attached group can be stored with an empty parent name.
						attachedModelGroupName = parameter.AsString();
					}
				}
				// The new row takes the group id, snapshot id, group type id and unique id from
				// the group. It passes -2147483648, which is int.MinValue widened to long, in the
				// fourth and sixth positions.
				projectGroupInstanceRow = dataSet.ProjectGroupInstance.AddProjectGroupInstanceRow(Common.GetElementIdValue(group.Id), projectFileSnapshotRow.ID, Common.GetElementIdValue(group.GroupType.Id), -2147483648L, Common.GetUniqueIdProvider().GetUniqueID(group), -2147483648L, isAttachedModelGroup, attachedModelGroupName);
				if (!isAttachedModelGroup)
				{
					// For non-attached groups the parent name column is set to DBNull rather than
					// left as the empty string passed above.
					projectGroupInstanceRow.SetParentModelGroupNameNull();
				}
				// A null id and Revit's invalid element id (-1) both map to DBNull. For example, a
				// group whose LevelId reads -1 gets a null LevelElementID column, not -1.
				if (group.LevelId != null && Common.GetElementIdValue(group.LevelId) != -1L)
				{
					projectGroupInstanceRow.LevelElementID = Common.GetElementIdValue(group.LevelId);
				}
				else
				{
					projectGroupInstanceRow.SetLevelElementIDNull();
				}
				// The same rule applies to the owner view: only a real view id is stored, and a
				// missing or invalid one becomes DBNull.
				if (group.OwnerViewId != null && Common.GetElementIdValue(group.OwnerViewId) != -1L)
				{
					projectGroupInstanceRow.OwnerViewElementID = Common.GetElementIdValue(group.OwnerViewId);
				}
				else
				{
					projectGroupInstanceRow.SetOwnerViewElementIDNull();
				}
			}
			return projectGroupInstanceRow;
		}

		/// <summary>
		/// Writes coordinate-like values for the group as virtual parameters. Point-located groups
		/// get X, Y and Z, project position and rotation; curve-located groups get project
		/// positions for both curve ends. The two branches sit in separate outer try blocks, so a
		/// failure while reading one kind of location cannot suppress the other.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddLocationParameterValues(Autodesk.Revit.DB.Group group, DashboardDS.ProjectGroupInstanceRow projectGroupInstanceRow)
		{
			// This is declared outside every try so that each catch can log which virtual
			// parameter was in progress. It stays Invalid when group.Location itself throws before
			// any value is attempted.
			ProjectVirtualParameter projectVirtualParameter = ProjectVirtualParameter.Invalid;
			string value = string.Empty;
			try
			{
				// The as-cast gives null for groups located by a curve or with no location, so
				// this branch is skipped for them without an exception.
				LocationPoint locationPoint = group.Location as LocationPoint;
				if (locationPoint != null && locationPoint.Point != null)
				{
					bool readOnly = true;
					// These defaults are overwritten at the start of every block below. They only
					// give each variable a value before its first use.
					double dbValue = double.MinValue;
					long groupingParameterDefinitionID = -2147483648L;
					BuiltInParameterGroup builtInParameterGroup = BuiltInParameterGroup.INVALID;
					ParameterType dataType = ParameterType.Invalid;
					StorageType dbStorageType = StorageType.None;
					DisplayUnitType? displayUnitType = default(DisplayUnitType?);
					try
					{
						// The parameter id is assigned before any reading is done, so if a later
						// line in this block throws, the catch below logs the right parameter.
						projectVirtualParameter = ProjectVirtualParameter.LocationPointX;
						displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
						dbValue = locationPoint.Point.X;
						// Invariant culture keeps '.' as the decimal separator whatever the user's
						// locale. For example, an X of 12.5 becomes "12.5" followed by
						// Common.NumberSuffix, never "12,5".
						value = dbValue.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
						groupingParameterDefinitionID = -2147483648L;
						dataType = ParameterType.Length;
						builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
						dbStorageType = StorageType.Double;
						readOnly = true;
						// Values stay in Revit's internal length unit, feet, which matches
						// DUT_DECIMAL_FEET. The raw double and the formatted string are passed
						// together.
						ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly, dbValue, value, groupingParameterDefinitionID, displayUnitType, builtInParameterGroup, dataType, dbStorageType);
					}
					catch (Exception ex)
					{
						ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex);
					}
					try
					{
						projectVirtualParameter = ProjectVirtualParameter.LocationPointY;
						displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
						dbValue = locationPoint.Point.Y;
						value = dbValue.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
						groupingParameterDefinitionID = -2147483648L;
						dataType = ParameterType.Length;
						builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
						dbStorageType = StorageType.Double;
						readOnly = true;
						ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly, dbValue, value, groupingParameterDefinitionID, displayUnitType, builtInParameterGroup, dataType, dbStorageType);
					}
					catch (Exception ex2)
					{
						ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex2);
					}
					try
					{
						projectVirtualParameter = ProjectVirtualParameter.LocationPointZ;
						displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
						dbValue = locationPoint.Point.Z;
						value = dbValue.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
						groupingParameterDefinitionID = -2147483648L;
						dataType = ParameterType.Length;
						builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
						dbStorageType = StorageType.Double;
						readOnly = true;
						ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly, dbValue, value, groupingParameterDefinitionID, displayUnitType, builtInParameterGroup, dataType, dbStorageType);
					}
					catch (Exception ex3)
					{
						ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex3);
					}
					// Converts the internal point into coordinates of the document's active
					// project location. If this call throws, the outer catch logs it under
					// LocationPointZ, the last id assigned, and the rotation block is skipped.
					ProjectPosition projectPosition = group.Document.ActiveProjectLocation.GetProjectPosition(locationPoint.Point);
					// A null position skips only the three position values. Rotation below is
					// still recorded.
					if (projectPosition != null)
					{
						try
						{
							projectVirtualParameter = ProjectVirtualParameter.ProjectPositionEastWest;
							displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
							dbValue = projectPosition.EastWest;
							value = dbValue.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
							groupingParameterDefinitionID = -2147483648L;
							dataType = ParameterType.Length;
							builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
							dbStorageType = StorageType.Double;
							readOnly = true;
							ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly, dbValue, value, groupingParameterDefinitionID, displayUnitType, builtInParameterGroup, dataType, dbStorageType);
						}
						catch (Exception ex4)
						{
							ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex4);
						}
						try
						{
							projectVirtualParameter = ProjectVirtualParameter.ProjectPositionNorthSouth;
							displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
							dbValue = projectPosition.NorthSouth;
							value = dbValue.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
							groupingParameterDefinitionID = -2147483648L;
							dataType = ParameterType.Length;
							builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
							dbStorageType = StorageType.Double;
							readOnly = true;
							ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly, dbValue, value, groupingParameterDefinitionID, displayUnitType, builtInParameterGroup, dataType, dbStorageType);
						}
						catch (Exception ex5)
						{
							ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex5);
						}
						try
						{
							projectVirtualParameter = ProjectVirtualParameter.ProjectPositionElevation;
							displayUnitType = DisplayUnitType.DUT_DECIMAL_FEET;
							dbValue = projectPosition.Elevation;
							value = dbValue.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
							groupingParameterDefinitionID = -2147483648L;
							dataType = ParameterType.Length;
							builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
							dbStorageType = StorageType.Double;
							readOnly = true;
							ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly, dbValue, value, groupingParameterDefinitionID, displayUnitType, builtInParameterGroup, dataType, dbStorageType);
						}
						catch (Exception ex6)
						{
							ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex6);
						}
					}
					try
					{
						projectVirtualParameter = ProjectVirtualParameter.Rotation;
						// Rotation is stored in radians, Revit's internal angle unit. Only the
						// display string is produced by FormatAngle with a degree sign.
						displayUnitType = DisplayUnitType.DUT_RADIANS;
						dbValue = locationPoint.Rotation;
						value = UnitsOfMeasureFunctions.FormatAngle(dbValue, "°");
						groupingParameterDefinitionID = -2147483648L;
						dataType = ParameterType.Angle;
						builtInParameterGroup = BuiltInParameterGroup.PG_GEOMETRY;
						dbStorageType = StorageType.Double;
						readOnly = true;
						ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly, dbValue, value, groupingParameterDefinitionID, displayUnitType, builtInParameterGroup, dataType, dbStorageType);
					}
					catch (Exception ex7)
					{
						ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex7);
					}
				}
			}
			catch (Exception ex8)
			{
				// Reached only by failures outside the inner blocks, such as reading Location or
				// computing the project position. It logs whichever parameter id was assigned
				// last.
				ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex8);
			}
			// This is an independent try. A failure in the point branch above does not stop it.
			// For any one group, at most one of the two casts can succeed.
			try
			{
				LocationCurve locationCurve = group.Location as LocationCurve;
				if (locationCurve != null && locationCurve.Curve != null)
				{
					bool readOnly2 = true;
					double dbValue2 = double.MinValue;
					long groupingParameterDefinitionID2 = -2147483648L;
					BuiltInParameterGroup builtInParameterGroup2 = BuiltInParameterGroup.INVALID;
					ParameterType dataType2 = ParameterType.Invalid;
					StorageType dbStorageType2 = StorageType.None;
					DisplayUnitType? displayUnitType2 = default(DisplayUnitType?);
					// GetEndPoint(0) is the curve's start point. Its project position feeds both
					// the generic ProjectPosition values and the StartPoint values below.
					ProjectPosition projectPosition2 = group.Document.ActiveProjectLocation.GetProjectPosition(locationCurve.Curve.GetEndPoint(0));
					if (projectPosition2 != null)
					{
						try
						{
							// For a curve-located group, the generic project position values are
							// taken from the curve's start point.
							projectVirtualParameter = ProjectVirtualParameter.ProjectPositionEastWest;
							displayUnitType2 = DisplayUnitType.DUT_DECIMAL_FEET;
							dbValue2 = projectPosition2.EastWest;
							value = dbValue2.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
							groupingParameterDefinitionID2 = -2147483648L;
							dataType2 = ParameterType.Length;
							builtInParameterGroup2 = BuiltInParameterGroup.PG_GEOMETRY;
							dbStorageType2 = StorageType.Double;
							readOnly2 = true;
							ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly2, dbValue2, value, groupingParameterDefinitionID2, displayUnitType2, builtInParameterGroup2, dataType2, dbStorageType2);
						}
						catch (Exception ex9)
						{
							ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex9);
						}
						try
						{
							projectVirtualParameter = ProjectVirtualParameter.ProjectPositionNorthSouth;
							displayUnitType2 = DisplayUnitType.DUT_DECIMAL_FEET;
							dbValue2 = projectPosition2.NorthSouth;
							value = dbValue2.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
							groupingParameterDefinitionID2 = -2147483648L;
							dataType2 = ParameterType.Length;
							builtInParameterGroup2 = BuiltInParameterGroup.PG_GEOMETRY;
							dbStorageType2 = StorageType.Double;
							readOnly2 = true;
							ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly2, dbValue2, value, groupingParameterDefinitionID2, displayUnitType2, builtInParameterGroup2, dataType2, dbStorageType2);
						}
						catch (Exception ex10)
						{
							ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex10);
						}
						try
						{
							projectVirtualParameter = ProjectVirtualParameter.ProjectPositionElevation;
							displayUnitType2 = DisplayUnitType.DUT_DECIMAL_FEET;
							dbValue2 = projectPosition2.Elevation;
							value = dbValue2.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
							groupingParameterDefinitionID2 = -2147483648L;
							dataType2 = ParameterType.Length;
							builtInParameterGroup2 = BuiltInParameterGroup.PG_GEOMETRY;
							dbStorageType2 = StorageType.Double;
							readOnly2 = true;
							ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly2, dbValue2, value, groupingParameterDefinitionID2, displayUnitType2, builtInParameterGroup2, dataType2, dbStorageType2);
						}
						catch (Exception ex11)
						{
							ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex11);
						}
						try
						{
							// This reuses the same start-point position as the ProjectPosition
							// blocks above, so the StartPoint values hold the same numbers as the
							// ProjectPosition values.
							projectVirtualParameter = ProjectVirtualParameter.StartPointEastWest;
							displayUnitType2 = DisplayUnitType.DUT_DECIMAL_FEET;
							dbValue2 = projectPosition2.EastWest;
							value = dbValue2.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
							groupingParameterDefinitionID2 = -2147483648L;
							dataType2 = ParameterType.Length;
							builtInParameterGroup2 = BuiltInParameterGroup.PG_GEOMETRY;
							dbStorageType2 = StorageType.Double;
							readOnly2 = true;
							ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly2, dbValue2, value, groupingParameterDefinitionID2, displayUnitType2, builtInParameterGroup2, dataType2, dbStorageType2);
						}
						catch (Exception ex12)
						{
							ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex12);
						}
						try
						{
							projectVirtualParameter = ProjectVirtualParameter.StartPointNorthSouth;
							displayUnitType2 = DisplayUnitType.DUT_DECIMAL_FEET;
							dbValue2 = projectPosition2.NorthSouth;
							value = dbValue2.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
							groupingParameterDefinitionID2 = -2147483648L;
							dataType2 = ParameterType.Length;
							builtInParameterGroup2 = BuiltInParameterGroup.PG_GEOMETRY;
							dbStorageType2 = StorageType.Double;
							readOnly2 = true;
							ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly2, dbValue2, value, groupingParameterDefinitionID2, displayUnitType2, builtInParameterGroup2, dataType2, dbStorageType2);
						}
						catch (Exception ex13)
						{
							ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex13);
						}
						try
						{
							projectVirtualParameter = ProjectVirtualParameter.StartPointElevation;
							displayUnitType2 = DisplayUnitType.DUT_DECIMAL_FEET;
							dbValue2 = projectPosition2.Elevation;
							value = dbValue2.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
							groupingParameterDefinitionID2 = -2147483648L;
							dataType2 = ParameterType.Length;
							builtInParameterGroup2 = BuiltInParameterGroup.PG_GEOMETRY;
							dbStorageType2 = StorageType.Double;
							readOnly2 = true;
							ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly2, dbValue2, value, groupingParameterDefinitionID2, displayUnitType2, builtInParameterGroup2, dataType2, dbStorageType2);
						}
						catch (Exception ex14)
						{
							ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex14);
						}
					}
					// The variable is reused for the end point, GetEndPoint(1). This runs even
					// when the start position was null, so end values can exist without start
					// values.
					projectPosition2 = group.Document.ActiveProjectLocation.GetProjectPosition(locationCurve.Curve.GetEndPoint(1));
					if (projectPosition2 != null)
					{
						try
						{
							projectVirtualParameter = ProjectVirtualParameter.EndPointEastWest;
							displayUnitType2 = DisplayUnitType.DUT_DECIMAL_FEET;
							dbValue2 = projectPosition2.EastWest;
							value = dbValue2.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
							groupingParameterDefinitionID2 = -2147483648L;
							dataType2 = ParameterType.Length;
							builtInParameterGroup2 = BuiltInParameterGroup.PG_GEOMETRY;
							dbStorageType2 = StorageType.Double;
							readOnly2 = true;
							ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly2, dbValue2, value, groupingParameterDefinitionID2, displayUnitType2, builtInParameterGroup2, dataType2, dbStorageType2);
						}
						catch (Exception ex15)
						{
							ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex15);
						}
						try
						{
							projectVirtualParameter = ProjectVirtualParameter.EndPointNorthSouth;
							displayUnitType2 = DisplayUnitType.DUT_DECIMAL_FEET;
							dbValue2 = projectPosition2.NorthSouth;
							value = dbValue2.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
							groupingParameterDefinitionID2 = -2147483648L;
							dataType2 = ParameterType.Length;
							builtInParameterGroup2 = BuiltInParameterGroup.PG_GEOMETRY;
							dbStorageType2 = StorageType.Double;
							readOnly2 = true;
							ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly2, dbValue2, value, groupingParameterDefinitionID2, displayUnitType2, builtInParameterGroup2, dataType2, dbStorageType2);
						}
						catch (Exception ex16)
						{
							ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex16);
						}
						try
						{
							projectVirtualParameter = ProjectVirtualParameter.EndPointElevation;
							displayUnitType2 = DisplayUnitType.DUT_DECIMAL_FEET;
							dbValue2 = projectPosition2.Elevation;
							value = dbValue2.ToString(CultureInfo.InvariantCulture) + Common.NumberSuffix;
							groupingParameterDefinitionID2 = -2147483648L;
							dataType2 = ParameterType.Length;
							builtInParameterGroup2 = BuiltInParameterGroup.PG_GEOMETRY;
							dbStorageType2 = StorageType.Double;
							readOnly2 = true;
							ProjectGroupInstanceParameterValueTableFunctions.AddVirtualParameterValue(projectVirtualParameter, projectGroupInstanceRow, readOnly2, dbValue2, value, groupingParameterDefinitionID2, displayUnitType2, builtInParameterGroup2, dataType2, dbStorageType2);
						}
						catch (Exception ex17)
						{
							ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex17);
						}
					}
				}
			}
			catch (Exception ex18)
			{
				// Catches failures in reading the curve or in either GetProjectPosition call, and
				// logs them under the last parameter id that was set.
				ProjectGroupInstanceParameterValueTableFunctions.LogVirtualParameterError(group, projectVirtualParameter, ex18);
			}
		}
	}
}
