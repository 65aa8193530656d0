// FormSpreadSheet's members that the pieces call and no piece holds. Most are other names of the pieces' own methods:
// FormSpreadSheet.MenuHandlers's handlers call the actions of FormSpreadSheet.SaveAndImport/.SheetCommands under obfuscated names. Nothing names which is
// which; they are joined in the order the handlers and the actions stand in their files (the clipboard group, the
// row/column group, the three prints, the update pair (bool, bool) = RunUpdate, ...). The remaining names are the
// form's own small state: whether a real close is allowed, the status text, the workbook view's hooked events.
using System;
using System.Windows.Forms;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormSpreadSheet
    {
        private System.ComponentModel.IContainer OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC => components;

        // FormSpreadSheet.MenuHandlers's actions (two handlers each: a menu item and a tool strip button).
        private void JLKOJGKFHFHKGKOJFLMOIFCFIFBFKDHHKCOC() => ToggleWorksheetProtection();
        private void GIELOONHGKEEAGMNAMDOHHIDFGBKBECPNAIH() => ShowSettings();
        private void OBMHFMEDEAHBCPLAHAEIJOKFGCEGKDJODNBD() => RenameActiveWorksheet();
        private void LEIBEGKJDGKKJADJPMCIFHHNECNBMMILCHIP() => AddSingleElement();
        private void NKDIKIHIEPGGHFDOMAKNJCNPOADLBNHMMIGC(UserSettings2DS settings) => OpenSpreadsheetFromFile(settings);
        private void JMHEMCOCCJLEICDEHCONIIEDDAEIDJOJGIOF() => AddSingleProjectParameter();
        private void DCELLLGHPMNOGOKFFAIOLNKGOGDPOBDINCOB() => AddSingleSharedParameter();
        private void CAMBCFGLBEGGINJGJCEMIIHAAEKKGBIKENJA() => SendCutKeys();
        private void CPDAEPHOGNLBDKAKMFCMMNMPOIOAODMPDEGF() => SendCopyKeys();
        private void JAEKNJMBEPGMHHGFBDKMFEHHPAFPHNAGPJDK() => SendPasteKeys();
        private void KCHMKKFKMNJIOFPIDMFLMACHHAKLCEBGPMNG() => ClearWorksheetContents();
        private void IJALGCJBPKIHBKNGMKNEDFCAICANGMNIGGHI() => SendSelectAllKeys();
        private void NKGOGKAALLEDNHJDONIGNFLFMBOCNPLLFDJF() => Undo();
        private void GKBEFFHNCALHMFJGIMHPJJBBMCBJHKHNOGPM() => Redo();
        private void EGHFFNONJPJPHNCLMDEDILBDKPOJIKIKGIIG() => DuplicateWorksheet();
        private void LIFPOEPEKGEBLJCKJDADCNDAGDLGBOAMPBDK() => AddWorksheet();
        private void NKCOMNLDIMBPLINGPKOEAIJEDPMCLADIBBDF() => DeleteWorksheet();
        private void ODDCLPAEHHJJDPBPDDPBBCCCNMNPKBIBEBLN() => InsertRows();
        private void KJHGOOPEPGDLLHOOPNBNPDIFMJCILGODDCOB() => InsertColumns();
        private void GLOEAIPKLGAGCABAGHJMOCABIEAOBMIOAEJP() => DeleteRows();
        private void NEKMCOFNOGDCIDNELACAMFMPAALDAHMICHBH() => DeleteColumns();
        private void OLAGGBLKGCHGFKKFBNCHPKMIJAINEDHFNGEK() => PrintActiveSheet();
        private void LPICJDGLDNDEEJNCFABHHMCDELJDONPKBAKH() => PrintWorkbook();
        private void DLNAHDNAHGJBAEOHDFHIMKPJLMHNPPMNCMHI() => PrintSelection();
        private void JDKEIGDDEIFOKHIINAIDIFNJOADBBKFHHDBN() => ToggleAutoFilter();
        private void LLCKNFGNDNEFAOCGPJGMKGKLMCPCMAGFLJIC(bool importAllSheets, bool prefixedSheetsOnly) => RunUpdate(importAllSheets, prefixedSheetsOnly);
        private void ILNPODINPALKPECAECJEGPNDLBLJELAMMFMD() => RefreshFromModel();

        // The update menu items (FormSpreadSheet.SheetCommands) = the import of the workbook's edits (FormSpreadSheet.SaveAndImport).
        private void RunUpdate(bool importAllSheets, bool prefixedSheetsOnly) => ImportFromSpreadSheet(importAllSheets, prefixedSheetsOnly);
        /// <summary>Reads the model again into the workbook: the main window's Refresh All.</summary>
        private void RefreshFromModel() => Common.GetInstance().RefreshFromSpreadsheet();
        private void ShowSettings()
        {
            using (FormOptions options = new FormOptions()) options.ShowDialog(this);
        }

        // The sheet's menu state under the names FormSpreadSheet.SheetCommands and .cs give it.
        private void UpdateWorksheetMenuState() => UpdateSheetMenuItems();
        private void UpdateAutoFilterMenuText() => UpdateSheetMenuItems();
        private void FormattingOptionsInitialized() => UpdateSheetMenuItems();
        private void RefreshActiveSheetState() => UpdateRowMenuItems();

        private static void ProtectWorksheet(IWorksheet worksheet) => SpreadsheetFunctions.Protect(worksheet, true);
        private static void UnprotectWorksheet(IWorksheet worksheet, string password) => worksheet.Unprotect(password);

        /// <summary>The active sheet's category cell (row 1, the column Common names), where its category stands.</summary>
        private IRange GetCategoryFromPositionRow() => HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Cells[1, Common.GetSheetDisciplineCategoryColIndex()];

        // Before an edit is read: the last status text goes.
        private void BPNMPHNEHCLDBAMFGGDMNEOJDIIALADPCGAG() => UpdateStatus();
        // On every close attempt: the window's size and position are kept.
        private void HPJHGKAGNEBBDAHGDNJIFBIOMPKJCPIFEBMP() => SaveWindowSizeAndPosition();

        // The window only hides on close until the main window allows a real close (SetCloseAllowed, FormSpreadSheet.MainForm.cs).
        private bool KCJPPHLNDKPDCPAIHOPHEOJGEAMCPEOJPAKG() => IsCloseAllowed();

        internal void UpdateStatus(string message) => statusLabel.Text = message ?? string.Empty;

        /// <summary>Hooks the workbook view's handlers once the data is written (once, however often a sheet is opened); the
        /// form's and the timer's are hooked by the layout.</summary>
        internal void EventHandlersInitialized()
        {
            workbookView1.CellEndEdit -= BKDHLKBGEFBAMPHFIBJBGOANHMBCDHFFLLOG;
            workbookView1.CellEndEdit += BKDHLKBGEFBAMPHFIBJBGOANHMBCDHFFLLOG;
            workbookView1.ActiveTabChanged -= WorkbookView_ActiveTabChanged;
            workbookView1.ActiveTabChanged += WorkbookView_ActiveTabChanged;
        }
    }
}
