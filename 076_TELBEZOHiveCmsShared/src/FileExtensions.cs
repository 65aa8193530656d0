/*
 * Holds file extensions as constants, each lower case and starting with a dot, which is the form
 * Path.GetExtension returns. A case-sensitive comparison against these constants needs the
 * extension lower-cased first, as in ".DWG" to ".dwg". Several constant names line up with
 * ContentType and AcadCategoryEnum members, but not one to one: AcadCUI and AcadCUIX each have an
 * extension here, while DynamoScript has no AcadCategoryEnum counterpart.
 */
namespace TELBEZO.Hive.Cms.Shared
{
    public static class FileExtensions
    {
        public const string RevitFamily = ".rfa";
        public const string RevitFamilyTemplate = ".rft";
        public const string RevitProject = ".rvt";
        public const string RevitProjectTemplate = ".rte";
        /// <summary>
        /// ".txt" is generic, so a match on this extension alone does not show that a file is a
        /// type catalog.
        /// </summary>
        public const string RevitTypeCatalog = ".txt";
        public const string Exe = ".exe";
        public const string Msi = ".msi";
        public const string Dll = ".dll";
        public const string Png = ".png";
        public const string AcadDrawing = ".dwg";
        public const string AcadSubassembly = ".pkt";
        public const string AcadDrawingTemplate = ".dwt";
        public const string AcadScript = ".scr";
        public const string AcadLisp = ".lsp";
        public const string AcadVLisp = ".vlx";
        public const string AcadSheetSet = ".dst";
        public const string AcadCUI = ".cui";
        public const string AcadCUIX = ".cuix";
        public const string AcadLineType = ".lin";
        public const string AcadMenu = ".mnu";
        public const string AcadProfile = ".arg";
        public const string AcadPlotterConfig = ".pc3";
        public const string AcadDrawingStandards = ".dws";
        public const string AcadLayerState = ".las";
        /// <summary>
        /// ".atc" and ".atcx" differ only by the final letter, so an exact comparison tells them
        /// apart, whereas a prefix test on ".atc" would match both.
        /// </summary>
        public const string AcadPalette = ".atc";
        public const string AcadPaletteArchive = ".atcx";
        public const string AcadCommandMacro = ".commandmacro";
        public const string CIMAutoGraderTemplate = ".ag";
        public const string CIMDataWizardTemplate = ".dwiztemplate";
        public const string CIMEarthworkProcessorTemplate = ".ep";
        public const string CIMLabelGenieTemplate = ".lg";
        public const string CIMPipePlannerTemplate = ".pp";
        public const string DynamoScript = ".dyn";
    }
}
