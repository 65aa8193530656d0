/*
 * Two choices for where layouts are stored: current drawing or sheet set drawings.
 */
namespace TELBEZO.CIM.SheetGenerator.ENUMS
{
	public enum LayoutStorageType
	{
		CurrentDrawing,
		DrawingSheetSet
	}
}
