/*
 * Single-bit vertex flags; All (8191) sets all thirteen bits from 1 to 4096.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	[FlagsAttribute]
	internal enum VertexOptions
	{
		None = 0,
		PointOfIntersection = 1,
		ThroughPoints = 2,
		BeginOfObject = 4,
		EndOfObject = 8,
		PointOfCurvature = 16,
		PointOfTangency = 32,
		PointOfCompoundCurvature = 64,
		PointOfReverseCurvature = 128,
		HighPoints = 256,
		LowPoints = 512,
		CurveMidPoints = 1024,
		LineMidPoints = 2048,
		Interval = 4096,
		/// <summary>
		/// 768 is HighPoints (256) plus LowPoints (512).
		/// </summary>
		Elevations = 768,
		All = 8191
	}
}
