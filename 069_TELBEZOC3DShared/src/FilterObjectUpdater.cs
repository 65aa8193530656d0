/*
 * Refreshes a FilterSettings object from the current drawing. A provider picked from the requested
 * object types collects the ids that pass the filter, and their handles replace
 * FilterSelectedObjects. The stored ManuallySelectedObjects handles are then resolved back to ids,
 * kept only if they derive from a requested type and are still live, and written back. Each pass
 * uses its own transaction on the current database.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;

namespace TELBEZO.C3D.Shared
{
	public class FilterObjectUpdater
	{
		/// <summary>
		/// filterObjectTypes must form a combination GetDataSourceProvider recognizes.
		/// findOnlyClosedLines and popUpMessageWhenOpenLineFound are handed only to the three-type
		/// provider.
		/// </summary>
		public void UpdateFilterObjects(FilterSettings filterSettings, List<Type> filterObjectTypes, bool findOnlySurveyPoints = false, bool findOnlyClosedLines = false, bool popUpMessageWhenOpenLineFound = false)
		{
			var handles = new List<Handle>();
			var provider = GetDataSourceProvider(filterObjectTypes, findOnlySurveyPoints, findOnlyClosedLines, popUpMessageWhenOpenLineFound);

			using (var transaction = Common.GetDatabase().TransactionManager.StartTransaction())
			{
				handles = provider.GetFilteredObjectIds(Common.GetDatabase(), transaction, filterSettings).Select(i => i.Handle).ToList();

				transaction.Commit();
			}

			// FilterSelectedObjects is set before the manual list is rebuilt; the rebuild reads
			// the old ManuallySelectedObjects, so handles whose objects are gone or of other types
			// drop out.
			filterSettings.FilterSelectedObjects = handles;
			filterSettings.ManuallySelectedObjects = ManuallySelectObjectIdsFromDatabase(filterSettings, filterObjectTypes, findOnlySurveyPoints);
		}

		/// <summary>
		/// Chooses by list size first, then by type. One type must equal a listed class exactly, so
		/// a derived type does not match; for two to four types Contains is used, so order is
		/// irrelevant. Example: [Structure, Pipe] gives PipeNetworkProvider, [Pipe, Pipe] gives
		/// null, and a list of five gives null.
		/// </summary>
		private DataSourceProvider GetDataSourceProvider(List<Type> filterObjectTypes, bool findOnlySurveyPoints, bool findOnlyClosedLines, bool popUpMessageWhenOpenLineFound)
		{
			if (filterObjectTypes.Count == 1)
			{
				var dataSourceType = filterObjectTypes.ElementAt(0);

				if (dataSourceType == typeof(Autodesk.Civil.DatabaseServices.Alignment))
					return new AlignmentProvider();
				else if (dataSourceType == typeof(BlockReference))
					return new BlockProvider();
				else if (dataSourceType == typeof(Autodesk.Civil.DatabaseServices.CogoPoint))
					return findOnlySurveyPoints ? (DataSourceProvider)new SurveyPointProvider() : new CogoPointProvider();
				else if (dataSourceType == typeof(Autodesk.Civil.DatabaseServices.FeatureLine))
					return new FeatureLineProvider();
				else if (dataSourceType == typeof(Autodesk.Civil.DatabaseServices.ParcelSegment))
					return new ParcelSegmentProvider();
				else if (dataSourceType == typeof(Polyline3d))
					return new Polyline3dProvider();
				else if (dataSourceType == typeof(Polyline))
					return new PolylineProvider();
				else if (dataSourceType == typeof(Solid3d))
					return new Solid3dProvider();
				else if (dataSourceType == typeof(Autodesk.Civil.DatabaseServices.SurveyFigure))
					return new SurveyFigureProvider();
				else if (dataSourceType == typeof(Autodesk.Civil.DatabaseServices.TinSurface))
					return new TINSurfaceProvider();
				else
					return null;
			}
			else if (filterObjectTypes.Count == 2)
			{
				if (filterObjectTypes.Contains(typeof(Line)) && filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Arc)))
					return new LineAndArcProvider();
				else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.Pipe)) && filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.Structure)))
					return new PipeNetworkProvider();
				else if (filterObjectTypes.Contains(typeof(Polyline)) && filterObjectTypes.Contains(typeof(Polyline2d)))
					return new PolylineAndPolyline2dProvider();
				else
					return null;
			}
			else if (filterObjectTypes.Count == 3)
			{
				if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.FeatureLine)) && filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.SurveyFigure)) && filterObjectTypes.Contains(typeof(Polyline)))
					return new FeatureLineSurveyFigureAndPolylineProvider(findOnlyClosedLines, popUpMessageWhenOpenLineFound, "");
				else
					return null;
			}
			else if (filterObjectTypes.Count == 4)
			{
				if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.FeatureLine)) && filterObjectTypes.Contains(typeof(Polyline)) && filterObjectTypes.Contains(typeof(Line)) && filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Arc)))
					return new FeatureLinePolylineLineAndArcProvider();
				else
					return null;
			}
			else
				return null;
		}

		/// <summary>
		/// Returns the handles from the earlier manual selection whose objects derive from a
		/// requested type and are neither erased nor invalid, each handle once.
		/// </summary>
		private List<Handle> ManuallySelectObjectIdsFromDatabase(FilterSettings filterSettings, List<Type> filterObjectTypes, bool findOnlySurveyPoints = false)
		{
			var handles = new List<Handle>();
			var objectIds = new List<ObjectId>();

			using (var transaction = Common.GetDatabase().TransactionManager.StartTransaction())
			{
				var database = Common.GetDatabase();

				foreach (var item in filterSettings.ManuallySelectedObjects)
				{
					try
					{
						// GetObjectId is called with createIfNotFound false; any handle whose
						// lookup throws is skipped by the empty catch.
						objectIds.Add(database.GetObjectId(false, item, 0));
					}
					catch
					{
					}
				}

				List<ObjectId> manualObjectIds = new List<ObjectId>();

				// An id is added once per requested type it derives from, so with overlapping
				// types (for example Polyline and Polyline2d sharing a base) the same id can
				// appear more than once here; the loop below takes each id once.
				foreach (var item in filterObjectTypes)
				{
					// IsDerivedFrom keeps subclasses of a requested type too, unlike the exact
					// match used when choosing a single-type provider.
					var rxClass = RXObject.GetClass(item);
					manualObjectIds.AddRange(objectIds.Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList());
				}

				foreach (var item in manualObjectIds.Distinct())
				{
					// Erased, effectively erased and invalid ids are skipped before opening, so
					// GetObject is asked only for live objects.
					if (item.IsErased || item.IsEffectivelyErased || !item.IsValid)
						continue;

					using (var entity = transaction.GetObject(item, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity)
					{
						handles.Add(entity.Handle);
					}
				}

				transaction.Commit();
			}

			return handles;
		}
	}
}
