/*
 * Keeps a file path and file name for a layout picker. Only a changed file name raises a
 * notification.
 */
using TELBEZO.Revit.Shared.ViewModels;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    internal partial class LayoutSelectorViewModel : RevitViewModelBase
    {
        private string txtFilePath;
        private string txtFileName;

        public string TxtFilePath
        {
            get => txtFilePath;
            set
            {
                // Equal values are skipped, and the path setter raises no notification even when
                // the value changes.
                if (txtFilePath != value)
                {
                    txtFilePath = value;
                }
            }
        }

        public string TxtFileName
        {
            get => txtFileName;
            set
            {
                if (txtFileName != value)
                {
                    txtFileName = value;
                    // Fires only when the name actually differs, so reassigning the same string
                    // raises nothing.
                    this.RaisePropertyChanged(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5168));
                }
            }
        }
    }
}
