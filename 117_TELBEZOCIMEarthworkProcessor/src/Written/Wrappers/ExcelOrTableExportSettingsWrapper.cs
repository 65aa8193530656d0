namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    /// <summary>
    /// Wraps the table and workbook export settings the options window edits (written from its caller).
    /// </summary>
    internal class ExcelOrTableExportSettingsWrapper : ModelWrapper<Models.ExcelOrTableExportSettings>
    {
        public ExcelOrTableExportSettingsWrapper(Models.ExcelOrTableExportSettings model) : base(model)
        {
        }
    }
}
