using TELBEZO.Revit.Shared.Handlers;

namespace TELBEZO.Revit.Shared.ViewModels
{
    /// <summary>
    /// Represents the common interface used by ViewModels
    /// that extend the RevitAddIn.ViewModels.RevitViewModelBase abstract class.
    /// </summary>
    public interface IRevitViewModelBase
    {
        /// <summary>
        /// Each member exposes the add-in, its environment and the handler that runs queued
        /// commands in the host.
        /// </summary>
        RevitAddIn AddIn { get; }
        RevitEnvironment RevitEnvironment { get; }
        RevitExternalEventHandler RevitExternalEventHandler { get; }
    }
}
