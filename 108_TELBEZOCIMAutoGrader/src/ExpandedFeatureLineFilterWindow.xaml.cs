/*
 * A modal filter dialog. It wraps the given filter text in a new ExpandedFilterModel, which
 * becomes the data context. The OK and Cancel buttons set DialogResult to true or false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.Products.AutoGrader;
using TELBEZO.CIM.AutoGrader.Services.Expanded;

namespace TELBEZO.CIM.AutoGrader
{
    public partial class ExpandedFeatureLineFilterWindow : Window
    {
        public ExpandedFeatureLineFilterWindow(string filterText)
        {
            InitializeComponent();
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // A fresh model is built for each window, so edits made through the bindings land in
            // the model's FilterText and not in the caller's string.
            this.DataContext = new ExpandedFilterModel(filterText);
        }

        #region Events

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, LanguageResource.Error_SettingWindowBtnCanel);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, LanguageResource.Error_SettingWindowBtnSave);
            }
        }

        #endregion

        /// <summary>
        /// The model does not raise change notifications, so if code changes FilterText after the
        /// bindings have read it, the screen does not update.
        /// </summary>
        public class ExpandedFilterModel
        {
            public string FilterText { get; set; }

            public ExpandedFilterModel(string filterText)
            {
                this.FilterText = filterText;
            }
        }
    }

}
