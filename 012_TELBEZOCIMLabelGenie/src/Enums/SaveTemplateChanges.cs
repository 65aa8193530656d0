/*
 * Three outcomes for template changes: save and proceed, proceed without saving, or cancel.
 */
namespace TELBEZO.CIM.LabelGenie.Enums
{
    internal enum SaveTemplateChanges
    {
        SaveAndProceed = 0,
        DontSaveAndProceed = 1,
        Cancel = 2
    }
}
