/*
 * A window for editing appearance settings. The constructor creates a view model holding fresh
 * settings and makes it the data context. The save button commits through the view model's OK and
 * then closes the window, while failures are reported through Common.ShowError.
 */
using TELBEZO.Revit.FamilyPreviewGeneratorData;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Microsoft.Win32;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.WPF;
using TELBEZO.Revit.DashboardDataFactory;
using Infragistics.Windows.DataPresenter.Events;

namespace TELBEZO.Revit.FamilyPreviewGeneratorUI
{
    /// <summary>
    /// Interaction logic for AppearanceTemplateWindow.xaml
    /// </summary>
    public partial class AppearanceTemplateWindow : Window
    {
        #region Public Methods
        /// <summary>
        /// Default Constructor
        /// </summary>
        public AppearanceTemplateWindow()
        {
            this.ViewModel = new FamilyPreviewGeneratorAppearanceTemplateViewModel();
            // The data context and its settings are in place before InitializeComponent, so the
            // XAML bindings find them when the markup loads.
            this.DataContext = this.ViewModel;
            this.ViewModel.Settings = new FamilyPreviewGeneratorAppearanceSettings();

            InitializeComponent();
        }
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Runs after the base call, once the window's source has been initialized, and keeps
            // the window out of the Alt+Tab list.
            WindowExtensions.HideFromAltTab(this);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Handle Save Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If OK throws, Close is skipped, so the window stays open for another try after
                // the error dialog.
                this.ViewModel.OK();
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Error setting Appearance Settings.", this);
            }
        }
        #endregion

        #region Members
        internal FamilyPreviewGeneratorAppearanceTemplateViewModel ViewModel;
        #endregion
    }
}
