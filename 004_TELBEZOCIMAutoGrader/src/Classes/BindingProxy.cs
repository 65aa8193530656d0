using System.Windows;

namespace TELBEZO.CIM.AutoGrader.Classes
{
    /// <summary>
    /// Freezable that carries a bound value in Data, so the value can be reached from elements that
    /// are outside the visual tree and therefore get no inherited DataContext.
    /// </summary>
    internal class BindingProxy : Freezable
    {
        #region Overrides of Freezable

        /// <summary>
        /// Freezable requires this override for cloning; each clone is a new empty proxy.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        #endregion

        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Data.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
    }
}
