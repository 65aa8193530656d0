using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyPreviewGeneratorUI
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a model property changes
        /// </summary>
        /// <param name="propertyName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local first means a subscriber removed on another thread
            // between the check and the call cannot cause a null invocation.
            var handler = this.PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Called when a model property changes, the property named by an expression (() => Property).</summary>
        protected void OnPropertyChanged<T>(System.Linq.Expressions.Expression<System.Func<T>> property)
        {
            OnPropertyChanged(((System.Linq.Expressions.MemberExpression)property.Body).Member.Name);
        }
        #endregion
    }
}
