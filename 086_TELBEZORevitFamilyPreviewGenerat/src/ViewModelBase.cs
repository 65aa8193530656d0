/*
 * Base class for view models that raise PropertyChanged; OnPropertyChanged uses the calling
 * member's name when no property name is passed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
