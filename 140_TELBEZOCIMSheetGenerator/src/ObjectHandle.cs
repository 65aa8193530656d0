/*
 * Pairs an extents box and X/Y offsets with a handle location and the profile view properties it
 * belongs to. All of these are set together in the constructor.
 */
namespace TELBEZO.CIM.SheetGenerator
{
	using Autodesk.AutoCAD.DatabaseServices;
	using TELBEZO.Products.Data.CadProductModels;

	internal class ObjectHandle
	{
		internal double OffsetX;
		internal double OffsetY;
		internal Extents3d Extents;
		internal ObjectHandleLocation Location;
		internal ProfileViewProperties ViewProperties;
		internal ObjectHandle(Extents3d extents, double offsetX, double offsetY, ObjectHandleLocation location, ProfileViewProperties viewProperties)
		{
			Extents = extents;
			OffsetX = offsetX;
			OffsetY = offsetY;
			Location = location;
			ViewProperties = viewProperties;
		}
	}
}
