/*
 * Shows a modal editor for filter settings bound to a FilterVM, opened over the deepest window
 * owned by the main window. ModalDisplay hands back the view model's Settings only when OK sets
 * DialogResult true. A button counts the entities that the current settings match in each database
 * set. Every close disposes the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.ViewModels;

namespace TELBEZO.CIM.LabelGenie.Windows
{
    /// <summary>
    /// FilterDialog.xaml - A way to specify and edit FilterSettings.
    /// </summary>
    public partial class FilterDialog : Window
    {
        readonly FilterVM _vm;

        internal FilterVM ViewModel => _vm;

        FilterDialog(FilterVM vm)
        {
            InitializeComponent();
            Window w = MainWindow.GetInstance();
            // Taking the first owned window at each level places the dialog over the innermost
            // open dialog, not behind it. With no owned windows, the main window itself is the
            // owner.
            while(w.OwnedWindows.Count > 0)
                w = w.OwnedWindows[0];
            Owner = w;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.DataContext = vm;

            _vm = vm;
        }

        internal static bool ModalDisplay(FilterVM vm, out FilterSettings results)
        {
            var w = new FilterDialog(vm);
            // ShowDialog returns true only after Ok_OnClick sets DialogResult. Cancel or the
            // title-bar close yields false, so results is null.
            if(w.ShowDialog() == true)
            {
                results = vm.Settings;
                return true;
            }

            results = null;
            return false;
        }

        void EvaluateAllFilters_OnClick(object sender, RoutedEventArgs e)
        {
            var results = new List<string>();
            // Each time the manager invokes the callback, the filtered ids are summed over all of
            // that set's read databases, plus xrefs when IncludeXrefs is set. For example, counts
            // of 3 and 5 add the line "Name: 8".
            _vm.DatabaseManager.Do(dbInfo =>
            {
                var count = 0;

                foreach(var iDBInfo in dbInfo.GetReadDatabases(_vm.IncludeXrefs))
                {
                    // A transaction is opened for each database just for the filter query. It is
                    // disposed without being committed once its ids are counted.
                    using (var t = iDBInfo.Database.TransactionManager.StartTransaction())
                    {
                        var a = _vm.Provider.GetFilteredIds(iDBInfo.Database, t, _vm.Settings);
                        count += a.Count();
                    }
                }

                results.Add(string.Format("{0}: {1}", dbInfo.DisplayName, count));
            });

            results.Insert(0, "Entity counts by filter:");
            MessageBox.Show(string.Join("\n", results), "Application Results");
        }

        void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        void Ok_OnClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Runs on every close, whether by OK, Cancel or the title bar. This happens before
        /// ShowDialog returns in ModalDisplay.
        /// </summary>
        void FilterDialog_OnClosed(object sender, EventArgs e) => _vm.Dispose();
    }
}
