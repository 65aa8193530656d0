/*
 * Declares read-only access to an add-in and Civil environment for implementing view models.
 */
namespace TELBEZO.C3D.Shared.ViewModels
{
    public interface ICivilViewModelBase
    {

        CivilAddIn AddIn { get; }

        CivilEnvironment CivilEnvironment { get; }
    }
}
