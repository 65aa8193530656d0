using TELBEZO.Wpf.Shared.Converters;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.DataWizard
{
    public partial class MainWindow
    {
        #region Dependency Properties

        // Using a DependencyProperty as the backing store for ColumnTag.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ColumnTagProperty =
            DependencyProperty.RegisterAttached("ColumnTag", typeof(object), typeof(DataGridColumn), new FrameworkPropertyMetadata(null));
        #endregion
    }
}
