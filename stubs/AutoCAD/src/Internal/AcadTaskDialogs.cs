// Stand-in for Autodesk.AutoCAD.Internal.AcadTaskDialogs: the ids of AutoCAD's hideable task dialogs and of their
// buttons (the id names the dialog in TaskDialog.HideableDialogSettingsDictionary).
namespace Autodesk.AutoCAD.Internal
{
    public static class AcadTaskDialogs
    {
        public const string AcadUpdateXRefRelativePathOnSave = "AcadUpdateXRefRelativePathOnSave";
        public const int AcadUpdateXRefRelativePathOnSave_UpdateXRefRelativePathButon = 1001;
    }
}
