/*
 * Wraps an AutoCAD lightweight polyline as an earthwork region. GetRegionPoints lists its vertices
 * and then repeats the start point, and the constructor's closing test relies on that extra entry.
 * Only closed polylines get their handle, layer, subgrade depth, area and extents.
 * OverrideSubgradeDepth writes a new elevation through its own transaction and rereads the points.
 * GetBulgeAt and GetPointOnSideOfLine read the polyline directly.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using System;

namespace TELBEZO.CIM.EarthworkProcessor.Models {
	/// <summary>
	/// A wrapper around Autodesk.AutoCAD.DatabaseSevices.Polyline
	/// </summary>
	internal class PolylineRegion : Region {
		private readonly Polyline pl;

		/// <summary>
		/// Required parameterless constructor
		/// </summary>
		public PolylineRegion() { }

		/// <summary>
		/// Creates a fully initialized PolylineRegion
		/// </summary>
		public PolylineRegion(Transaction trans, ObjectId id) {

			pl = trans.GetObject<Polyline>(id, OpenMode.ForRead);
			Point3DCollection = GetRegionPoints();

			// This is not a closed solid.
			if(pl.Closed == false) {
				// The last entry is always the appended start point, so the closing test compares
				// the first vertex with the last real vertex at Count - 2. For example, 4 vertices
				// give 5 entries, and index 0 is compared with index 3.
				if(Point3DCollection[0].IsEqualTo(Point3DCollection[Point3DCollection.Count - 2], Tolerance.Global) == false) {
					IsClosed = false;
					return;
				}
			}

			Handle = id.Handle;
			IsClosed = true;
			LayerName = String.IsNullOrWhiteSpace(pl.Layer) ? "None" : pl.Layer;
			// Name is never set here. DisplayName is set only when naming by layer is chosen;
			// otherwise, or if settings fail to load, it keeps its default.
			try {
				if(UserSettings.GetSettings().EarthworkProcessorSettings.RegionNaming
				  .Equals(TELBEZO.CIM.EarthworkProcessor.Enums.RegionNaming.UseObjectLayer.ToString())) {
					DisplayName = LayerName;
				}
			}
			catch { }

			SubgradeDepth = GetRegionSubgradeDepth(Point3DCollection);
			Area = pl.Area;
			Extents = pl.GeometricExtents;
		}

		internal override Region Clone(bool includeVolumes) {
			// Built through the parameterless constructor, so pl is null in the clone. Volume
			// values are nulled when includeVolumes is true.
			PolylineRegion polyRegion = new PolylineRegion {
				Handle = Handle,
				Name = Name,
				DisplayName = DisplayName,
				LayerName = LayerName,
				SubgradeDepth = SubgradeDepth,
				CutFactor = CutFactor,
				FillFactor = FillFactor,
				Cut = includeVolumes ? null : Cut,
				Fill = includeVolumes ? null : Fill,
				Net = includeVolumes ? null : Net,
				StrippingDepth = StrippingDepth,
				StrippingVolume = includeVolumes ? null : StrippingVolume,
				IncludeLabel = IncludeLabel,
				IncludeShade = IncludeShade,
				Area = Area,
				Points = Points,
				Point3DCollection = Point3DCollection,
				Extents = Extents
			};

			return polyRegion;
		}


		internal override void OverrideSubgradeDepth(double elevation) {
			// Opens a separate transaction on the active document, because pl was opened
			// read-only. The polyline's single Elevation moves every vertex at once.
			using(Transaction t = EarthworkProcessor.GetActiveDocument().Database.TransactionManager.StartTransaction()) {
				Polyline plClone = t.GetObject<Polyline>(pl.ObjectId, OpenMode.ForWrite);
				plClone.Elevation = elevation;
				t.Commit();
			}

			// Rebuilds the points so Point3DCollection reflects the committed elevation.
			Point3DCollection = GetRegionPoints();
		}

		internal override FilterCriteria GetFilterCriteria(Transaction trans, ObjectId id) {
			// Get LT Name			
			using(LayerTableRecord ltr = trans.GetObject<LayerTableRecord>(pl.LayerId, OpenMode.ForRead)) {
				return new FilterCriteria(ltr);
			}
		}

		internal Point3dCollection GetRegionPoints() {
			Point3dCollection rv = new Point3dCollection();
			for(int i = 0; i < pl.NumberOfVertices; i++) {
				rv.Add(pl.GetPoint3dAt(i));
			}
			// Repeats the start point so the collection ends where it began.
			rv.Add(pl.StartPoint);
			return rv;
		}

		internal override double GetBulgeAt(int index) {
			// Passes the index straight to the polyline, so it must be a valid vertex index.
			return pl.GetBulgeAt(index);
		}

		internal override bool GetPointOnSideOfLine(Enums.OffsetDirection side, out Point3d offsetPt) {
			bool done = false;
			offsetPt = Point3d.Origin;

			using(MPolygon mPoly = CreateMPolygon()) {
				// iterate over the length of the polyline
				for(int i = 0; i <= Point3DCollection.Count - 2; i++) {

					// get point at i
					Point3d pt = pl.GetPointAtParameter(i);
					// get first derivative at that point
					Vector3d fd = pl.GetFirstDerivative(pt);

					done = FindPointToSide(mPoly, pt, fd, side, out offsetPt);

					if(done == false) {
						Point3d halfPt = pl.GetPointAtParameter(i + 0.5);
						fd = pl.GetFirstDerivative(halfPt);
						done = FindPointToSide(mPoly, halfPt, fd, side, out offsetPt);
					}

					if(done == true) {
						break;
					}
				}
			}

			return done;
		}
	}
}
