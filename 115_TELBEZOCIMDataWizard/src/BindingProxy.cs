/*
 * Holds any object in the Data dependency property; as a Freezable in resources it can take part
 * in inherited bindings, so elements outside the visual tree can bind through it.
 */
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.DataWizard
{

    public class BindingProxy : Freezable
    {
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register($"Data", typeof(object), typeof(BindingProxy));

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
