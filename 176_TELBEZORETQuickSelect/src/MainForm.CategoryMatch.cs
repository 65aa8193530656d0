/*
 * Decides whether a list-view category matches the current selection by comparing a value read
 * from the category with a control's text.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Analytics.Client;
using TELBEZO.Util;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;

namespace TELBEZO.RET.QuickSelect;

internal partial class MainForm : Form
{
    /// <summary>
    /// True only when both sides compare equal with the == operator.
    /// </summary>
    private bool MatchesSelectedItemCategory(UltraListViewItemCategory category)
    {
        return category.BAAMBECCPOGDNLNBAGPGBECCOAAPOGFOLDNP() == AINKOPEINEPKJMDKGIHLBCAHCNAFKLLNACIE.Text;
    }
}
