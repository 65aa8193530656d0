// The workbook manager the settings loaders ask (Common.GetExcelWorkbookManager; the library it came from is in no
// folder): the settings' sort columns are based on their template worksheet, so a template worksheet at hand (named in
// the settings and present) means the settings file is read again with it.
using System.IO;
using System.Linq;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal class ExcelWorkbookManager
    {
        internal bool SetSettingsFileBaseSortieColumns(UserSettings2DS settings)
            => settings.TemplateWorkseet.Any(r => !r.IsPathNull() && File.Exists(r.Path));
    }
}
