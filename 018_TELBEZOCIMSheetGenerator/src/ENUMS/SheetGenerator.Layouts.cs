namespace TELBEZO.CIM.SheetGenerator.ENUMS
{
    /// <summary>
    /// Storage for platforms layouts
    /// </summary>
    public enum LayoutStorageType
    {
        /// <summary>
        /// Layouts are part of the current drawing
        /// </summary>
        CurrentDrawing = 0,
        /// <summary>
        /// Layouts are part of a Sheet Set
        /// </summary>
        DrawingSheetSet = 1
    }
}
