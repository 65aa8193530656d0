/*
 * Contract giving view models their add-in, Revit environment and the concrete external event
 * handler that runs their commands.
 */
using TELBEZO.Revit.Shared.Handlers;

namespace TELBEZO.Revit.Shared.ViewModels
{
    public interface IRevitViewModelBase
    {
        RevitAddIn AddIn { get; }
        RevitEnvironment RevitEnvironment { get; }
        RevitExternalEventHandler RevitExternalEventHandler { get; }
    }
}
