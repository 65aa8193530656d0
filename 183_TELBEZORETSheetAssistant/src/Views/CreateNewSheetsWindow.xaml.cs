/*
 * Code-behind for the window that creates new sheets. It publishes itself through the static
 * Instance, ties the view model's close and refresh callbacks to this window and its MainWindow
 * owner, and passes grid refreshes, the Ready flag and the IAddinWindow members on to the view
 * model or the base Window.
 */
using System.Windows;
using TELBEZO.RET.SheetAssistant.ViewModels;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.RET.SheetAssistant.Views
{
    /// <summary>
    /// Interaction logic for the CreateNewSheetsWindow.
    /// </summary>
    public partial class CreateNewSheetsWindow : IAddinWindow
    {
        /// <summary>
        /// Static ref to the window.
        /// </summary>
        internal static CreateNewSheetsWindow Instance { get; private set; }

        public CreateNewSheetsWindow()
        {
            // Each construction replaces Instance, so it points at the most recently created
            // window.
            Instance = this;

            InitializeComponent();

            // ViewModel casts DataContext, so a CreateNewSheetsViewModel must already be there at
            // this point. The refresh callback also needs Owner to be a MainWindow.
            ViewModel.CloseAction += () => { Close(); };
            ViewModel.RefreshAction += () =>
            {
                ((MainWindow)Owner).LoadAndApplySheetSettings();
                ((MainWindow)Owner).AddNewlyCreatedSheetsToNewSheetsPanel();
            };
        }

        /// <summary>
        /// Refresh the DataGrid.
        /// </summary>
        public void RefreshDataGrid()
        {
            ViewModel.SheetSetupHandler();
        }

        /// <summary>
        /// Set the ready property on the View Model.
        /// </summary>
        public bool Ready
        {
            set => ViewModel.Ready = value;
        }

        private CreateNewSheetsViewModel ViewModel => (CreateNewSheetsViewModel)DataContext;

        #region IAddinWindow
        void IAddinWindow.Show()
        {
            Show();
        }

        bool? IAddinWindow.ShowDialog()
        {
            return ShowDialog();
        }

        WindowState IAddinWindow.WindowState
        {
            get => this.WindowState;
            set => this.WindowState = value;
        }
        #endregion
    }
}
