/*
 * Declares the settable selection flag and nullable check state of view model objects.
 */
namespace TELBEZO.CIM.DataWizard.Interfaces
{
    public interface IViewModelObject
    {
        bool IsSelected { get; set; }
        bool? IsChecked { get; set; }
    }
}
