/*
 * Combines revertible change tracking and property-change notification with an IsValid flag.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    public interface IValidatableTrackingObject : IRevertibleChangeTracking, IChangeTracking, INotifyPropertyChanged
    {
        bool IsValid { get; }
    }
}
