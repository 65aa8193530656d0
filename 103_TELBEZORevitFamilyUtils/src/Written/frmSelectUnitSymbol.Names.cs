// The names the parameter data set extensions call frmSelectUnitSymbol's members by.
using System.Collections.Generic;
using System.Windows.Forms;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.FamilyUtils
{
    public partial class frmSelectUnitSymbol
    {
        internal void FreeFormPopulate(string labelText, string valueProposal, List<DashboardDS.SymbolTypeIdRow> symbolList) => SetupForm(labelText, valueProposal, symbolList);

        internal string SelectedNumericValue => SelectedSymbol;

        internal ComboBox fmuUnitsSymbolLookup => cboboxSymbol;
    }
}
