/*
 * Holds a label's object id, style, parent object, view, location and X/Y offsets. All of them are
 * set together in the constructor, and the fields stay writable afterwards.
 */
namespace TELBEZO.CIM.SheetGenerator
{
	using TELBEZO.Products.Data.CadProductModels;
	using Autodesk.AutoCAD.DatabaseServices;
	using Autodesk.AutoCAD.Geometry;

	internal class LabelProperties
	{
		internal double OffsetX;
		internal double OffsetY;
		internal ObjectId LabelId;
		internal ObjectId LabelStyleId;
		internal ObjectId ParentId;
		internal ObjectId ViewId;
		internal Point3d Location;
		internal LabelProperties(ObjectId labelId, ObjectId labelStyleId, ObjectId parentId, ObjectId viewId, Point3d location, double offsetX, double offsetY)
		{
			OffsetX = offsetX;
			OffsetY = offsetY;
			LabelId = labelId;
			LabelStyleId = labelStyleId;
			ParentId = parentId;
			ViewId = viewId;
			Location = location;
		}
	}
}
