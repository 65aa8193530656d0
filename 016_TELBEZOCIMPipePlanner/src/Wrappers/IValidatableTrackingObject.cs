using System.ComponentModel;

namespace TELBEZO.CIM.PipePlanner.Wrappers
{
    /// <summary>
    /// An interface to store the validation status.
    /// </summary>
    public interface IValidatableTrackingObject : IRevertibleChangeTracking, INotifyPropertyChanged
    {
        /// <summary>
        /// A read-only property that indicates whether the latest changes to the object are valid or not..
        /// </summary>
        bool IsValid { get; }
    }
}
