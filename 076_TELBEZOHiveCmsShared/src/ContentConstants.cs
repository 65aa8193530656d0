namespace TELBEZO.Hive.Cms.Shared
{
    /// <summary>
    /// Names of the content properties the AutoCAD helpers read (no file in the tree holds them); each value is the
    /// constant's own name.
    /// </summary>
    public static class ContentConstants
    {
        public const string PROPERTY_COMMANDMACRO_COMMANDSTRING = "PROPERTY_COMMANDMACRO_COMMANDSTRING";
        public const string PROPERTY_INSERT_COLOR_NAME = "PROPERTY_INSERT_COLOR_NAME";
        public const string PROPERTY_INSERT_EXPLODEONINSERT = "PROPERTY_INSERT_EXPLODEONINSERT";
        public const string PROPERTY_INSERT_INSERTUNITS = "PROPERTY_INSERT_INSERTUNITS";
        public const string PROPERTY_INSERT_LAYERNAME = "PROPERTY_INSERT_LAYERNAME";
        public const string PROPERTY_INSERT_LINETYPENAME = "PROPERTY_INSERT_LINETYPENAME";
        public const string PROPERTY_INSERT_LINEWEIGHTNAME = "PROPERTY_INSERT_LINEWEIGHTNAME";
        public const string PROPERTY_INSERT_PLOTSTYLE = "PROPERTY_INSERT_PLOTSTYLE";
        public const string PROPERTY_INSERT_PROMPTFORROTATION = "PROPERTY_INSERT_PROMPTFORROTATION";
        public const string PROPERTY_INSERT_PROMPTFORSCALE = "PROPERTY_INSERT_PROMPTFORSCALE";
        public const string PROPERTY_INSERT_ROTATION = "PROPERTY_INSERT_ROTATION";
        public const string PROPERTY_INSERT_SCALEBYAUX = "PROPERTY_INSERT_SCALEBYAUX";
        public const string PROPERTY_INSERT_SCALEX = "PROPERTY_INSERT_SCALEX";
        public const string PROPERTY_INSERT_SCALEY = "PROPERTY_INSERT_SCALEY";
        public const string PROPERTY_INSERT_SCALEZ = "PROPERTY_INSERT_SCALEZ";
        public const string PROPERTY_INSERT_SYSMEASURE = "PROPERTY_INSERT_SYSMEASURE";
        public const string PROPERTY_INSERT_TRANSPARENCY = "PROPERTY_INSERT_TRANSPARENCY";
        public const string PROPERTY_PALETTE_DESCRIPTION = "PROPERTY_PALETTE_DESCRIPTION";
    }

    /// <summary>Settings of the add-in that the AutoCAD helpers read.</summary>
    public static class AddonCONFIG
    {
        public const string AcadContentBrowserPaletteName = "Content Browser";
    }

    /// <summary>File facts the requests record.</summary>
    public static class FileUtils
    {
        /// <summary>The extension with its dot, in lower case.</summary>
        public static string GetExtension(string filePath) => System.IO.Path.GetExtension(filePath).ToLowerInvariant();

        public static long GetFileSizeInBytes(string filePath) => new System.IO.FileInfo(filePath).Length;
    }
}
