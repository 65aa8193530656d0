namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>
    /// The colour names a layer spreadsheet may give, with their AutoCAD colour index (the seven named index colours,
    /// and by block and by layer, as colour names show them).
    /// </summary>
    internal enum Colors
    {
        ByBlock = 0,
        Red = 1,
        Yellow = 2,
        Green = 3,
        Cyan = 4,
        Blue = 5,
        Magenta = 6,
        White = 7,
        ByLayer = 256
    }
}
