using System;

namespace TELBEZO.CIM.LabelGenie.Enums
{
	/// <summary>
	/// StaticLabel is 7, which is Origin, Centroid and Vertices without Segments. All is 15.
	/// BoundingBox (16) places labels on a grid over an object's bounding box.
	/// </summary>
	[FlagsAttribute]
	internal enum AnchorPoint
	{
		None = 0,
		Origin = 1,
		Centroid = 2,
		Vertices = 4,
		Segments = 8,
		All = 15,
		StaticLabel = 7,
		BoundingBox = 16
	}
}
