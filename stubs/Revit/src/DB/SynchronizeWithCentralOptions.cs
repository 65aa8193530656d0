// Stand-in for Revit's Autodesk.Revit.DB.SynchronizeWithCentralOptions: options of a synchronization with central.
namespace Autodesk.Revit.DB
{
    public partial class SynchronizeWithCentralOptions
    {
        private RelinquishOptions relinquishOptions = new RelinquishOptions(false);

        public RelinquishOptions GetRelinquishOptions() => relinquishOptions;

        public void SetRelinquishOptions(RelinquishOptions options) { relinquishOptions = options; }
    }
}
