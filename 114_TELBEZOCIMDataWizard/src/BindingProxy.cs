/*
 * Holds one object in the Data dependency property on a Freezable. CreateInstanceCore returns a
 * fresh BindingProxy whenever WPF needs a new instance to clone or freeze.
 */
using System.Windows;

namespace TELBEZO.CIM.DataWizard
{
    public class BindingProxy : Freezable
    {
        #region Overrides of Freezable

        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        #endregion

        public static readonly DependencyProperty DataProperty =
             DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy));

        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
    }
}
