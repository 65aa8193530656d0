/*
 * Wraps a Civil 3D feature line as an earthwork region. The constructor reads the line's elevation
 * points and decides whether the line closes. Only a closed line goes on to get its handle, names,
 * subgrade depth, area and extents. A clone of the line and its elevation points are kept at
 * construction so that GetBulgeAt can still match vertices after OverrideSubgradeDepth rewrites
 * elevations and rereads Point3DCollection. Clone copies the stored values into a new instance
 * without reading the drawing again.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using System;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.EarthworkProcessor.Models {
	/// <summary>
	/// A wrapper around Autodesk.Civil.DatabaseSevices.FeatureLine
	/// </summary>
	internal class FeatureLineRegion : Region {
		private readonly FeatureLine fl;
		/// <summary>
		/// Bulges are read from this clone, indexed in step with originalPoints, rather than from
		/// fl.
		/// </summary>
		private readonly FeatureLine clonedFL;
		private readonly Point3dCollection originalPoints;

		/// <summary>
		/// Required parameterless constructor
		/// </summary>
		public FeatureLineRegion() { }

		/// <summary>
		/// Creates a fully initialized FeatureLineRegion
		/// </summary>
		public FeatureLineRegion(Transaction trans, ObjectId id) {

			fl = trans.GetObject<FeatureLine>(id, OpenMode.ForRead);
			Point3DCollection = GetRegionPoints();

			// This is not a closed solid.
			if(fl.Closed == false) {
				// A line not flagged Closed still counts as closed when its first and last
				// elevation points coincide within Tolerance.Global.
				if(Point3DCollection[0].IsEqualTo(Point3DCollection[Point3DCollection.Count - 1],
					Tolerance.Global) == false) {
					IsClosed = false;
					// Returning here leaves Handle, names, Area, Extents, clonedFL and
					// originalPoints unset, so callers must check IsClosed before using anything
					// else.
					return;
				}
			}

			Handle = id.Handle;
			IsClosed = true;
			LayerName = String.IsNullOrWhiteSpace(fl.Layer) ? "None" : fl.Layer;
			Name = String.IsNullOrWhiteSpace(fl.Name) ? "None" : fl.Name;
			// If the settings cannot be read, the exception is swallowed and DisplayName keeps its
			// default.
			try {
				if(UserSettings.GetSettings().EarthworkProcessorSettings.RegionNaming
					.Equals(TELBEZO.CIM.EarthworkProcessor.Enums.RegionNaming.UseObjectLayer.ToString())) {
					DisplayName = LayerName;
				}
				else {
					DisplayName = Name;
				}
			}
			catch { }

			clonedFL = fl.Clone() as FeatureLine;
			originalPoints = clonedFL.GetPoints(FeatureLinePointType.ElevationPoint);

			SubgradeDepth = GetRegionSubgradeDepth(Point3DCollection);
			Area = fl.Area;
			Extents = fl.GeometricExtents;
		}

		internal override Region Clone(bool includeVolumes) {
			// The clone is built through the parameterless constructor, so fl, clonedFL and
			// originalPoints are null in it. When includeVolumes is true, Cut, Fill, Net and
			// StrippingVolume are set to null; otherwise they are copied.
			FeatureLineRegion regionClone = new FeatureLineRegion {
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

			return regionClone;
		}


		internal override void OverrideSubgradeDepth(double elevation) {
			// Sets elevation point indices 0 through Count - 2, so with 5 points, indices 0 to 3
			// are changed and the last point is not set here.
			for(int i = 0; i < Point3DCollection.Count - 1; i++) {
				fl.SetPointElevation(i, elevation);
			}

			// Rereads the points so Point3DCollection reflects the new elevations.
			Point3DCollection = GetRegionPoints();
		}

		internal override FilterCriteria GetFilterCriteria(Transaction trans, ObjectId id) {
			// Get LT Name
			using(LayerTableRecord ltr = trans.GetObject<LayerTableRecord>(fl.LayerId, OpenMode.ForRead)) {
				// Get Site
				string siteName = null;
				if(fl.SiteId.IsNull == false) {
					using(Site site = trans.GetObject<Site>(fl.SiteId, OpenMode.ForRead)) {
						siteName = site.Name;
					}
				}

				// A feature line with no site, or a site with a null name, reports "No Site".
				siteName = siteName ?? "No Site";

				return new FilterCriteria(ltr) {
					ObjectName = fl.Name,
					ObjectStyle = fl.StyleName,
					Site = siteName
				};
			}
		}

		internal Point3dCollection GetRegionPoints() {
			return fl.GetPoints(FeatureLinePointType.ElevationPoint);
		}

		internal override double GetBulgeAt(int index) {
			try {
				Point3d pt = Point3DCollection[index];
				// Lookup is by exact plan (X, Y) position, so a point whose elevation has changed
				// since construction is still found.
				int i = -1;
				for(int j = 0; j < originalPoints.Count; j++) {
					if(originalPoints[j].X == pt.X && originalPoints[j].Y == pt.Y) {
						i = j;
						break;
					}
				}

				// Returns NaN when no original point shares the exact X and Y, or when indexing or
				// GetBulge throws.
				if(i != -1) {
					return clonedFL.GetBulge(i);
				}
			}
			catch {
				return Double.NaN;
			}

			return Double.NaN;
		}

		internal override bool GetPointOnSideOfLine(Enums.OffsetDirection side, out Point3d offsetPt) {
			bool done = false;
			offsetPt = Point3d.Origin;
			// Walks each segment, first trying its starting vertex at whole parameter i and then
			// its midpoint. The tangent there and the MPolygon are passed to FindPointToSide, and
			// the walk stops at the first success. If none succeeds, the result is false and
			// offsetPt stays at the origin.
			using(MPolygon mPoly = CreateMPolygon()) {
				// iterate over the length of the feature line
				for(int i = 0; i <= Point3DCollection.Count - 2; i++) {
					// get point at i
					Point3d pt = fl.GetPointAtParameter(i);
					// get first derivative at that point
					Vector3d fd = fl.GetFirstDerivative(pt);

					done = FindPointToSide(mPoly, pt, fd, side, out offsetPt);

					if(done == false) {
						// Parameter i + 0.5 lies halfway along segment i, giving a second chance
						// where the vertex itself failed.
						Point3d halfPt = fl.GetPointAtParameter(i + 0.5);
						fd = fl.GetFirstDerivative(halfPt);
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
