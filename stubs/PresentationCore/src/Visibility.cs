// Stand-in, under Mono only, for System.Windows.Visibility (PresentationCore): the visibility the Wpf.Shared view model
// bases keep for their progress bar, cancel button and licensing controls, so those bases load; DataWizard's object
// type filters name it in properties that its settings' XML serializer looks over.
namespace System.Windows
{
    public enum Visibility : byte
    {
        Visible,
        Hidden,
        Collapsed
    }
}
