/*
 * Revertible change-tracking, property-notifying object that also reports whether it is valid.
 */
using System.ComponentModel;


namespace TELBEZO.CIM.PipePlanner.Wrappers
{
    public interface IValidatableTrackingObject : IRevertibleChangeTracking, INotifyPropertyChanged
    {
        bool IsValid { get; }
    }
}
