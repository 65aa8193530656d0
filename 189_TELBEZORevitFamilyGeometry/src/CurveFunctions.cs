using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyGeometry
{
	/// <summary>
	/// Builds Revit curve arrays from ordered point lists, either as given or closed back to the
	/// first point, and wraps single loops in a CurveArrArray where a profile set is needed.
	/// </summary>
	public class CurveFunctions
	{
		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurveFunctions(string authorizationKey)
		{
			// Construction fails unless the key passes validation, so no curve method can run
			// without it.
			Common.ValidateAuthenticationKey(authorizationKey);
		}
		#endregion

		#region Public Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurveArray CreateCurveArray(PointsDS.PointDataTable pointsTable)
		{
			if (pointsTable == null)
			{
				throw new ArgumentNullException(nameof(pointsTable));
			}

			// Create ICurve objects for each pair of xyz points
			var curvePoints = pointsTable.ConvertToXYZArray();

			// Create the new curve array object
			var curveArray = CreateCurveArray(curvePoints);

			// Return the completed CurveArray
			return curveArray;
		}
		/// <summary>
		/// Every point list goes through here; consecutive points become curve segments, in input
		/// order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurveArray CreateCurveArray(XYZ[] curvePoints)
		{
			// Create the new curve array object
			var curveArray = new CurveArray();

			// Add the curves to the array
			curveArray.AppendCurves(curvePoints, true);

			// Return the completed curve array
			return curveArray;
		}

		/// <summary>
		/// Unlike the open overload above, this one passes the table to ConvertToXYZArray without a
		/// null check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurveArray CreateClosedCurveArray(PointsDS.PointDataTable pointsTable)
		{
			// Create XYZ Point Array
			var curvePoints = pointsTable.ConvertToXYZArray();

			// Get a properly closed curve and return it
			var closedCurveArray = CreateClosedCurveArray(curvePoints);
			return closedCurveArray;
		}

		/// <summary>
		/// An empty array throws IndexOutOfRangeException on the first element. For points A, B, C
		/// this yields A, B, C, A; for A, B, C, A the array is used unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurveArray CreateClosedCurveArray(XYZ[] curvePoints)
		{
			// Go ahead and merge the arrays together in a variable
			CurveArray returnCurveArr = null;

			// Check to make sure the start and endpoints match
			var startPoint = curvePoints[0];
			var endPoint = curvePoints[curvePoints.Length - 1];
			// An end point within tolerance of the start counts as closed, so no very short
			// segment is added.
			if (!startPoint.IsAlmostEqualTo(endPoint))
			{
				// Create new array of points
				var curvePointsList = new List<XYZ>();

				// Add these points
				foreach (var point in curvePoints)
				{
					curvePointsList.Add(point);
				}

				// Add the start point at the end of the array
				curvePointsList.Add(startPoint);

				// Convert to array
				// Create mergeable curve array
				returnCurveArr = CreateCurveArray(curvePointsList.ToArray());
			}
			else
			{
				// Already closed, so no point is added.
				returnCurveArr = CreateCurveArray(curvePoints);
			}

			// Return the array
			return returnCurveArr;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurveArrArray CreateCurveArrArray(PointsDS.PointDataTable pointsTable)
		{
			// Create XYZ Point Array
			XYZ[] curvePoints = pointsTable.ConvertToXYZArray();

			// Get a properly closed curve and return it
			CurveArrArray closedCurveArray = CreateCurveArrArray(curvePoints);
			return closedCurveArray;
		}

		/// <summary>
		/// Wraps one open loop as the only member of a CurveArrArray.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurveArrArray CreateCurveArrArray(XYZ[] curvePoints)
		{
			//Create the curve
			var curveArr = CreateCurveArray(curvePoints);

			// Create the output array
			var curveArrArr = new CurveArrArray();

			// Add the curve array to the new array
			curveArrArr.Append(curveArr);

			// Return the new curve array
			return curveArrArr;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurveArrArray CreateClosedCurveArrArray(PointsDS.PointDataTable pointsTable)
		{
			// Create XYZ Point Array
			var curvePoints = pointsTable.ConvertToXYZArray();

			// Get a properly closed curve and return it
			CurveArrArray closedCurveArray = CreateClosedCurveArrArray(curvePoints);
			return closedCurveArray;
		}

		/// <summary>
		/// Same as the open version, but the single loop is closed first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurveArrArray CreateClosedCurveArrArray(XYZ[] curvePoints)
		{
			//Create the curve
			var curveArr = CreateClosedCurveArray(curvePoints);

			// Create the output array
			var curveArrArr = new CurveArrArray();

			// Add the curve array to the new array
			curveArrArr.Append(curveArr);

			// Return the new curve array
			return curveArrArr;
		}
		#endregion

	}
}
