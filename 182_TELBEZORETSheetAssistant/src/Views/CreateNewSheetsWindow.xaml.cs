/*
 * Window that wraps the CreateNewSheetsViewModel taken from its DataContext and exposes itself to
 * the add-in through IAddinWindow. The constructor stores the instance in the static who property
 * and subscribes to the view model's Close and UpdateDataGridEvent. Through these events the view
 * model can close the window or make the owning MainWindow reload sheet settings and refresh its
 * new-sheets panel. RefreshDataGrid and Ready pass straight through to the view model.
 */
using TELBEZO.RET.SheetAssistant.ViewModels;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using System.Windows;

namespace TELBEZO.RET.SheetAssistant.Views
{
    /// <summary>
    /// Interaction logic for CreateNewSheetsWindow.xaml
    /// </summary>
    public partial class CreateNewSheetsWindow : Window, IAddinWindow
    {
        /// <summary>
        /// Each constructor run replaces this with the newest instance, and the private setter
        /// keeps assignment inside this class.
        /// </summary>
        internal static CreateNewSheetsWindow who { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CreateNewSheetsWindow()
        {
            CreateNewSheetsWindow.who = this;
            InitializeComponent();

            // ViewModel casts DataContext, so these subscriptions come after InitializeComponent
            // and need DataContext to be a CreateNewSheetsViewModel by then.
            this.ViewModel.Close += this.CloseButtonEventHandler;
            this.ViewModel.UpdateDataGridEvent += this.UpdateDataGridEventHandler;
        }

        /// <summary>
        /// Method used to refresh the data grid
        /// </summary>
        public void RefreshDataGrid()
        {
            this.ViewModel.UpdateDataGridView();
        }

        /// <summary>
        /// Completely disables the user interface until set back to True
        /// </summary>
        public bool Ready { set { this.ViewModel.Ready = value; } }

        private CreateNewSheetsViewModel ViewModel => (CreateNewSheetsViewModel)this.DataContext;

        void IAddinWindow.Show()
        {
            this.Show();
        }

        bool? IAddinWindow.ShowDialog()
        {
            return this.ShowDialog();
        }

        WindowState IAddinWindow.WindowState
        {
            get
            {
                return this.WindowState;
            }
            set
            {
                this.WindowState = value;
            }
        }

        private void CloseButtonEventHandler()
        {
            this.Close();
        }

        /// <summary>
        /// Owner is cast to MainWindow, and the cast throws if it is anything else. Settings are
        /// reloaded before the newly created sheets are added to the panel.
        /// </summary>
        private void UpdateDataGridEventHandler()
        {
            ((MainWindow)this.Owner).LoadAndApplySheetSettings();
            ((MainWindow)this.Owner).AddNewlyCreatedSheetsToNewSheetsPanel();
        }
    }
}
