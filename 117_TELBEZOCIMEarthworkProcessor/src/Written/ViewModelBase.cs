using TELBEZO.CIM.PipePlanner.Wrappers;

namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// The base of the dialogs' small view models (written from its callers): property change notification,
    /// which BindableBase holds.
    /// </summary>
    internal abstract class ViewModelBase : BindableBase
    {
    }
}
