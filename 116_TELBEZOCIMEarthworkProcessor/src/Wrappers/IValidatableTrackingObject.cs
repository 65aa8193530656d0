/*
 * Revertible change-tracking object that raises property-change events and also reports whether
 * its current state is valid.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    public interface IValidatableTrackingObject : IRevertibleChangeTracking, INotifyPropertyChanged
    {
        bool IsValid { get; }
    }
}
