/*
 * Exposes any object through a Freezable's Data dependency property, so the object can be bound to
 * and read by other bindings.
 */
using System.Windows;

namespace TELBEZO.Wpf.Shared
{
    /// <summary>
    /// Proxy for WPF binding objects
    /// </summary>
    public class BindingProxy : Freezable
    {
        #region Freezable
        /// <summary>
        /// Freezable needs this to create fresh instances, for example when cloning. It returns an
        /// empty proxy.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
        #endregion

        /// <summary>
        /// Registered without metadata, so Data defaults to null and has no change callback.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
          DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy));

        /// <summary>
        /// Data object
        /// </summary>
        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
    }
}
