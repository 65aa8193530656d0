using System.Collections.Generic;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    /// <summary>Other names the callers give UpdateExistingColumns (written from those callers).</summary>
    internal partial class AddDeleteDataColumnViewModel
    {
        internal void UpdateDisplayDataColumnChanges(List<DataColumn> existingColumnList) => UpdateExistingColumns(existingColumnList);
        internal void SetInitialOrDefaultDataColumns(List<DataColumn> existingColumnList) => UpdateExistingColumns(existingColumnList);
    }
}
