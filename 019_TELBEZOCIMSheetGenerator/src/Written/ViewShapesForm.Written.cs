// ViewShapesForm (018): the members its pieces use that no piece declares: the timer a running generation holds
// (RunViewShapes refuses to start while one is held; closing the form disposes it), and the two settings steps its
// constructor piece names under other names (UpdateUI applies saved settings; PopulateControls refills the lists).
namespace TELBEZO.CIM.SheetGenerator
{
    partial class ViewShapesForm
    {
        private System.Threading.Timer RunningTimer;
    }
}
