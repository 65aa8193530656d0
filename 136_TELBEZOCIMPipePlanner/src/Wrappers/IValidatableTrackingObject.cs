/*
 * Adds a validity flag to revertible change tracking and property-change notification.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.PipePlanner.Wrappers
{
	public interface IValidatableTrackingObject : IRevertibleChangeTracking, IChangeTracking, INotifyPropertyChanged
	{
		bool IsValid { get; }
	}
}
