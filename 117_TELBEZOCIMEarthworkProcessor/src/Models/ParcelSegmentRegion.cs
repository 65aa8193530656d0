/*
 * Wraps a Civil 3D parcel segment as an earthwork region. The constructor samples the segment's
 * points by whole parameter values and treats the segment as closed when it is flagged closed or
 * its ends meet. Only a closed segment receives its handle, names, subgrade depth, area and
 * extents. Elevation cannot be overridden, every bulge is reported as zero, and filter criteria
 * come from the layer alone.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using System;

namespace TELBEZO.CIM.EarthworkProcessor.Models {
	/// <summary>
	/// A wrapper around Autodesk.Civil.DatabaseServices.ParcelSegment
	/// </summary>
	internal class ParcelSegmentRegion : Region {
#pragma warning disable IDE1006 // Naming Styles
		private readonly ParcelSegment ps;
#pragma warning restore IDE1006 // Naming Styles

		/// <summary>
		/// Required parameterless constructor
		/// </summary>
		public ParcelSegmentRegion() { }

		/// <summary>
		/// Creates a fully initialized ParcelSegmentRegion
		/// </summary>
		public ParcelSegmentRegion(Transaction trans, ObjectId id) {

			ps = trans.GetObject<ParcelSegment>(id, OpenMode.ForRead);
			Point3DCollection = GetRegionPoints();

			// This is not a closed solid.
			if(ps.Closed == false) {
				// An open segment whose first and last sampled points coincide within
				// Tolerance.Global is still accepted as closed.
				if(Point3DCollection[0].IsEqualTo(Point3DCollection[Point3DCollection.Count - 1], Tolerance.Global) == false) {
					IsClosed = false;
					// Everything after this point, including Handle and Area, stays unset for an
					// open segment.
					return;
				}
			}

			Handle = id.Handle;
			IsClosed = true;
			LayerName = String.IsNullOrWhiteSpace(ps.Layer) ? "None" : ps.Layer;
			Name = String.IsNullOrWhiteSpace(ps.Name) ? "None" : ps.Name;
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

			SubgradeDepth = GetRegionSubgradeDepth(Point3DCollection);
			Area = ps.Area;
			Extents = ps.GeometricExtents;
		}

		internal override Region Clone(bool includeVolumes) {
			// The clone has no wrapped parcel segment. When includeVolumes is true the volume
			// values are nulled; otherwise they are carried over.
			ParcelSegmentRegion regionClone = new ParcelSegmentRegion {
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

		/// <summary>
		/// Point3DCollection and SubgradeDepth are left exactly as they were.
		/// </summary>
		internal override void OverrideSubgradeDepth(double elevation) {
			// There is no way to change the elevation of a parcel
			// you must change the elevation of its boundary entities
		}

		internal override FilterCriteria GetFilterCriteria(Transaction trans, ObjectId id) {
			// Get LT Name			
			using(LayerTableRecord ltr = trans.GetObject<LayerTableRecord>(ps.LayerId, OpenMode.ForRead)) {
				return new FilterCriteria(ltr);
			}
		}

		/// <summary>
		/// We had to do this because GetPoints on a parcel just returned a collection of null Points
		/// </summary>
		internal Point3dCollection GetRegionPoints() {
			Point3dCollection points = new Point3dCollection();
			// Samples at each whole parameter from StartParam to EndParam inclusive. For example,
			// StartParam 0 and EndParam 4 give points at 0, 1, 2, 3 and 4, five in all. A
			// fractional EndParam stops at the last whole step below it.
			for(double i = ps.StartParam; i <= ps.EndParam; i++) {
				points.Add(ps.GetPointAtParameter(i));
			}

			return points;
		}

		internal override double GetBulgeAt(int index) {
			// Every segment is treated as straight, whatever its shape.
			return 0.0d;
		}

		internal override bool GetPointOnSideOfLine(Enums.OffsetDirection side, out Point3d offsetPt) {
			bool done = false;
			offsetPt = Point3d.Origin;
			using(MPolygon mPoly = CreateMPolygon()) {
				// Tries each vertex parameter and then the midpoint at i + 0.5. The !done
				// condition ends the loop at the first point FindPointToSide accepts. Without a
				// success, offsetPt remains the origin.
				for(int i = 0; i <= Point3DCollection.Count - 2 && !done; i++) {
					Point3d pt = ps.GetPointAtParameter(i);
					done = FindPointToSide(mPoly, pt, ps.GetFirstDerivative(pt), side, out offsetPt);
					if(done == false) {
						Point3d halfPt = ps.GetPointAtParameter(i + 0.5);
						done = FindPointToSide(mPoly, halfPt, ps.GetFirstDerivative(halfPt), side, out offsetPt);
					}
				}
			}
			return done;
		}
	}
}
