/*
 * Holds any object in its Data dependency property; as a Freezable it can sit in WPF resources and
 * pass a bound value to elements outside the visual tree.
 */
using System.Windows;

namespace TELBEZO.CIM.EarthworkProcessor
{
    class BindingProxy : Freezable
    {
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        public object Data
        {
            get { return (object)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy));
    }
}
