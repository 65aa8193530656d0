// ViewShapesForm (018): the member its pieces use that no piece declares: the timer a running generation holds
// (RunViewShapes refuses to start while one is held; closing the form disposes it).
namespace TELBEZO.CIM.SheetGenerator
{
    partial class ViewShapesForm
    {
        private System.Threading.Timer RunningTimer;
    }
}
