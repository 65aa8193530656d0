/*
 * Wraps one object in a bindable Data dependency property on a Freezable, which WPF can hold as a
 * resource that carries a bound value.
 */
using System.Windows;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class BindingProxy : Freezable
    {
        public static readonly DependencyProperty DataProperty = 
            DependencyProperty.Register(nameof(Data), typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));

        /// <summary>
        /// Freezable requires this override so WPF can create blank instances when cloning.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
        
        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
    }
}
