/*
 * Tree-node event handlers that pass work to shared editing and selection logic, plus a filter
 * that decides whether a part shows under the selected worksheet tab.
 */
using System.Windows;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
{
private void AccessHighPressureNetworkGroupForEditing(object a, RoutedEventArgs c)
{
AccessPressurePartsForEditing(a, c);
}

private void OnTreeNode_Selected(object a, RoutedEventArgs c)
{
HandleTreeNodeSelected(a, c);
}

private void OnTreeNode_GotFocus(object a, RoutedEventArgs c)
{
// Focusing a node puts the active workbook view into edit mode.
GetActiveWorkbookView().BeginEdit();
}

private bool IsValueVisible(PressureNetworkPart a)
{
// A part shows under the All tab or under the tab matching its type; a pipe under the fitting tab
// fails the guard and falls to false.
switch (SelectedTabIndex)
{
    case (PressureNetworkWorkSheet.PressureAppurtenance) when a.Type == NetworkType.PressureAppurtenance:
    case (PressureNetworkWorkSheet.PressureFitting) when a.Type == NetworkType.PressureFitting:
    case (PressureNetworkWorkSheet.PressurePipe) when a.Type == NetworkType.PressurePipe:
    case PressureNetworkWorkSheet.All:
        return true;

    default:
        return false;
}
}
}
}
