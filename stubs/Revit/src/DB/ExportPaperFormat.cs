// Stand-in for Revit's Autodesk.Revit.DB.ExportPaperFormat: the paper size of a DWF/DWFx export.
namespace Autodesk.Revit.DB
{
    public enum ExportPaperFormat { Default, ANSI_A, ANSI_B, ANSI_C, ANSI_D, ANSI_E, ARCH_A, ARCH_B, ARCH_C, ARCH_D, ARCH_E, ARCH_E1, ARCH_E2, ARCH_E3, ARCH_F, DIN_A0, DIN_A1, DIN_A2, DIN_A3, DIN_A4, JIS_B0, JIS_B1, JIS_B2, JIS_B3, JIS_B4, JIS_B5, JIS_B6, JIS_B7, JIS_B8, JIS_B9, JIS_B10, PT_A0, PT_A1, PT_A2, PT_A3, PT_A4, OTHER_STANDARD_PAPER_FORMATS, USER_DEFINED_PAPER_FORMAT }
}
