// Stand-in for Autodesk.Internal.Windows.HideableDialogSettings: the stored answer of a hidden task dialog.
namespace Autodesk.Internal.Windows
{
    public class HideableDialogSettings
    {
        public int Result { get; set; }
    }
}
