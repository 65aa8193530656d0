// Replacement for Infragistics.Win.UltraWinGrid.Activation: whether a cell can be entered and edited.
namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
}
