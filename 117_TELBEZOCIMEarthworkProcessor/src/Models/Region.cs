using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;

using TELBEZO.CIM.EarthworkProcessor.Converters;
using TELBEZO.CIM.EarthworkProcessor.Enums;

using Newtonsoft.Json;

using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
	/// <summary>
	/// Contains the basic information about the region
	/// </summary>
	[JsonObject(MemberSerialization.OptOut)]
	[JsonConverter(typeof(OverrideRegionJsonConverter))]
	internal abstract class Region
	{
		/// <summary>
		/// Store the internal handle to the Autocad object
		/// </summary>
		public Handle Handle { get; set; }

		/// <summary>
		/// The name of the region
		/// </summary>
		[JsonIgnore]
		public string Name { get; set; } = "";

		/// <summary>
		/// Unlike Name, this is serialized.
		/// </summary>
		public string DisplayName { get; set; } = "";

		/// <summary>
		/// Store the name of the layer within Autocad. Usually used for filtering
		/// </summary>
		[JsonIgnore]
		public string LayerName { get; set; }

		/// <summary>
		/// True to override the subgrade depth with a specified value
		/// </summary>
		[JsonIgnore]
		public bool IsOverrideSubgradeDepth { get; set; } = false;

		/// <summary>
		/// The value to use to override the subgrade depth. A value of zero should cause the
		/// region to use the depth of the surface it uses
		/// </summary>
		public string SubgradeDepth { get; set; }

		/// <summary>
		/// Holds the overriden subgrade depth
		/// </summary>
		[JsonIgnore]
		public double OverridenSubgradeDepth { get; set; }

		/// <summary>
		/// Cut factor for the region overrides the global cut factor from user settings
		/// </summary>
		public double CutFactor { get; set; } = UserSettings.Current.EarthworkProcessorSettings.CutFactor;

		/// <summary>
		/// Fill factor for the region overrides the global fill factor from user settings
		/// </summary>
		public double FillFactor { get; set; } = UserSettings.Current.EarthworkProcessorSettings.FillFactor;

		/// <summary>
		/// Volumes are kept as display text, empty until a result is stored.
		/// </summary>
		public string Cut { get; set; } = "";

		public string Fill { get; set; } = "";

		public string Net { get; set; } = "";

		/// <summary>
		/// Depth used for Stripping Analysis.
		/// </summary>
		public double StrippingDepth { get; set; } = UserSettings.Current.EarthworkProcessorSettings.StrippingDepth;

		/// <summary>
		/// Volume calculated from entered 'Stripping Depth'.
		/// </summary>
		public string StrippingVolume { get; set; } = "";

		/// <summary>
		/// True to include the label in the final output
		/// </summary>
		public bool IncludeLabel { get; set; }

		/// <summary>
		/// True to include the shade in the final output
		/// </summary>
		public bool IncludeShade { get; set; }

		/// <summary>
		/// Gets/sets the area
		/// </summary>
		[JsonIgnore]
		public double Area { get; set; }

		/// <summary>
		/// The points that make up the region
		/// </summary>
		public List<Points> Points { get; set; }

		/// <summary>
		/// The corners of the boundary. This does not reliably return the correct order.
		/// </summary>
		internal Point3dCollection Point3DCollection { get; set; }

		/// <summary>
		/// The description of the layer, the name and description of the style, and the centre of the outline's
		/// extents (survey figure regions read them).
		/// </summary>
		[JsonIgnore]
		public string LayerDescription { get; set; }

		[JsonIgnore]
		public string StyleName { get; set; }

		[JsonIgnore]
		public string StyleDescription { get; set; }

		[JsonIgnore]
		public Point3d Centroid { get; set; }

		/// <summary>
		/// Store the extents information for the region
		/// </summary>
		[JsonIgnore]
		public Extents3d Extents { get; set; }

		/// <summary>
		/// True if the regions is a closed polygon
		/// </summary>
		protected internal bool IsClosed = false;

		/// <summary>
		/// Clones this instance of this region
		/// </summary>
		internal abstract Region Clone(bool isNew);

		/// <summary>
		/// Override the subgrade depths for the polygon
		/// </summary>
		internal abstract void OverrideSubgradeDepth(double overrideSubgradeDepth);

		/// <summary>
		/// Gets a point on one side or the other of a line
		/// </summary>
		/// <returns>True if it was able to create a point on the specific side, False if not.</returns>
		internal abstract bool GetPointOnSideOfLine(OffsetDirection offsetDirection, out Point3d pointToSide);

		/// <summary>
		/// Reads the object inside the given transaction to build its filter criteria.
		/// </summary>
		internal abstract FilterCriteria GetFilterCriteria(Transaction trans, ObjectId objId);

		/// <summary>
		/// Get the Bulge at the specific index
		/// </summary>
		internal abstract double GetBulgeAt(int index);

		/// <summary>
		/// Creates a new instance of a region object from the objectId
		/// </summary>
		/// <param name="objectId">The objectId to create the region from</param>
		/// <returns>A new instance of the region object</returns>
		public static Region Create(Transaction trans, ObjectId objectId)
		{
			// Only these three entity classes become regions; any other class returns null, so
			// callers must check for it.
			if (objectId.ObjectClass.Equals(RXObject.GetClass(typeof(Polyline))))
			{
				return new PolylineRegion(trans, objectId);
			}

			if (objectId.ObjectClass.Equals(RXObject.GetClass(typeof(FeatureLine))))
			{
				return new FeatureLineRegion(trans, objectId);
			}

			if (objectId.ObjectClass.Equals(RXObject.GetClass(typeof(SurveyFigure))))
			{
				return new SurveyFiguresRegion(trans, objectId);
			}

			return null;
		}

		/// <summary>
		/// Also replaces Points with a copy of the given vertices as a side effect.
		/// </summary>
		protected internal string GetRegionSubgradeDepth(Point3dCollection point3dCollection)
		{
			var listOfPoints = new List<Points>();
			var listOfPointsValue = new List<double>();

			foreach (Point3d point in point3dCollection)
			{
				// For each point, create a new parsed points object, and add to list
				listOfPointsValue.Add(point.Z);
				listOfPoints.Add(new Points
				{
					X = point.X,
					Y = point.Y,
					Z = point.Z,
				});
			}

			Points = listOfPoints;

			// Ensure we do not have a tin surface, where the z-values for all the points are the same
			if (listOfPointsValue.Distinct().Count() != 1) return StringConstants.Undefined;
			return listOfPointsValue.FirstOrDefault().ToString();
		}


		/// <summary>
		/// From the Point3dCollection create a border profile
		/// </summary>
		protected internal MPolygon CreateMPolygon()
		{
			var mPolygonBulgeVertexCollection = new MPolygonLoop();

			// The last vertex is skipped, as the loop is closed again from the first vertex below;
			// segments whose bulge is NaN are left out.
			for (int i = 0; i < Point3DCollection.Count - 1; i++)
			{
				//get the bulge for the associated segment
				var bulge = GetBulgeAt(i);

				//build the geometry
				if (!double.IsNaN(bulge))
				{
					mPolygonBulgeVertexCollection.Add(
						new BulgeVertex(
							new Point2d(Point3DCollection[i].X, Point3DCollection[i].Y),
						bulge));
				}
			}

			//close it up
			mPolygonBulgeVertexCollection.Add(mPolygonBulgeVertexCollection[0]);

			//populate the final MPolygon object from the loop
			var mPolygon = new MPolygon();
			mPolygon.AppendMPolygonLoop(mPolygonBulgeVertexCollection, false, 0d);
			return mPolygon;
		}

		/// <summary>
		/// Gets a point on the side of the line
		/// </summary>
		/// <param name="mPolygon">The boundary to calculate againt</param>
		/// <param name="point3D">The start point on the line</param>
		/// <param name="ang">The current slope of the line</param>
		/// <param name="offsetDirection">The direction to offset the line</param>
		/// <param name="pointToSide">The resulting point</param>
		/// <returns>A boolean that is true if the points are reverseed from what was expected</returns>
		protected internal bool FindPointToSide(MPolygon mPolygon, Point3d point3D, Vector3d ang, OffsetDirection offsetDirection, out Point3d pointToSide)
		{
			var isReversed = false;
			pointToSide = Point3d.Origin;

			//turn the normalized vector 90 degrees
			ang = ang.GetNormal();
			// Crossing the unit direction with the Z axis turns it 90 degrees clockwise in plan,
			// so rightPoint lies one unit to the right of travel.
			ang = ang.CrossProduct(Vector3d.ZAxis);

			//create Left and Right points to work with
			var rightPoint = point3D.Add(ang);
			// A half turn about Z flips the offset to build the matching point one unit to the
			// left.
			ang = ang.TransformBy(Matrix3d.Rotation(System.Math.PI, Vector3d.ZAxis, Point3d.Origin));
			var leftPoint = point3D.Add(ang);

			//check for neither point being on the border
			var insidePoint = Point3d.Origin;
			var outsidePoint = Point3d.Origin;

			var isLeftPointInside = false;
			var isRightPointInside = false;

			// The global point tolerance is used for both the inside test and the on-boundary
			// test.
			var tolerence = Tolerance.Global.EqualPoint;

			// A point counts as inside only when exactly one loop contains it and it does not sit
			// on the boundary; a point on the boundary is neither inside nor outside.
			if (mPolygon.IsPointInsideMPolygon(rightPoint, tolerence).Count == 1)
			{
				if (!mPolygon.IsPointOnLoopBoundary(rightPoint, 0, tolerence))
				{
					isRightPointInside = true;
					insidePoint = rightPoint;
				}
			}
			else
			{
				outsidePoint = rightPoint;
			}

			if (mPolygon.IsPointInsideMPolygon(leftPoint, tolerence).Count == 1)
			{
				if (!mPolygon.IsPointOnLoopBoundary(leftPoint, 0, tolerence))
				{
					isLeftPointInside = true;
					insidePoint = leftPoint;
				}
			}
			else
			{
				outsidePoint = leftPoint;
			}

			// True only when one side is inside and the other is not, which is the normal case for
			// a point on the edge.
			if (isRightPointInside != isLeftPointInside)
			{
				//one of the points is outside the boundary and the other is not
				isReversed = true;
			}

			//determine witch point is the desired point
			if (offsetDirection == OffsetDirection.Left)
			{
				pointToSide = leftPoint;
			}
			else if (offsetDirection == OffsetDirection.Right)
			{
				pointToSide = rightPoint;
			}
			else if (offsetDirection == OffsetDirection.Outward)
			{
				// Outward and Inward fall back to the origin when no point was classed on that
				// side.
				pointToSide = outsidePoint;
			}
			else
			{
				pointToSide = insidePoint;
			}

			//convert the point from the Current UCS to the World UCS
			pointToSide = pointToSide.TransformBy(EarthworkProcessor.GetDocument().Editor.CurrentUserCoordinateSystem.Inverse());

			return isReversed;
		}
	}
}
