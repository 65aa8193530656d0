/*
 * Holds one value, Data, in a WPF Freezable so that markup can bind to the proxy, typically as a
 * resource, and reach that value through it.
 */
using System.Windows;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    // This class allows us to pass data through a binding
    internal class BindingProxy : Freezable
    {
        #region DependencyProperty

        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
                                                                     "Data",
                                                                     typeof(object),
                                                                     typeof(BindingProxy),
                                                                     new UIPropertyMetadata(null)
                                                                 );

        #endregion

        #region Freezable

        /// <summary>
        /// Freezable needs this factory to build new instances when it clones or freezes; it
        /// returns an empty proxy whose Data is set again by its binding.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        #endregion

        #region Properties

        public object Data
        {
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        #endregion
    }
}
