// The WPF WorkbookView (stubs/SpreadsheetGear/WPF, assembly SpreadsheetGear2017.Windows.WPF) reads the active cell of a
// worksheet as the WinForms one does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SpreadsheetGear2017.Windows.WPF")]
