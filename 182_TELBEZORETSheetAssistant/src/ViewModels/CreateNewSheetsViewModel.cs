/*
 * Backs a dialog where the user fills a grid with values for new sheets and picks a title block.
 * The grid's table, Data, gets one string column for each sheet parameter marked InUse in
 * RevitService.SelectedSheetParameterType. When that list is empty, the constructor first builds
 * it from the first existing sheet's parameters. Choosing a title block turns on creation.
 * CreateSheets checks the grid, hands Data and the title block to RevitService, asks it to create
 * the sheets, then raises RefreshRequested and CloseRequested in that order.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.SheetAssistant.Helpers;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.RET.SheetAssistant.Views;
using TELBEZO.RET.SheetAssistant.Views.Windows;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    /// <summary>
    /// Groups a sheet's number and name, its Revit element id, its views and its parameter values.
    /// </summary>
    public class NewSheetType
    {
        public string SheetID { get; set; }
        public string SheetName { get; set; }
        public ElementId ElementId { get; set; }
        public SheetType SheetType { get; set; }
        public ObservableCollection<NewViewType> NewViewTypes { get; set; }
        public List<SheetParameterType> SheetParameterTypes { get; set; }
    }

    internal class CreateNewSheetsViewModel : ViewModelBase
    {
        public RelayCommand SelectFieldsCommand { get; set; }
        public RelayCommand CreateCommand { get; set; }
        public RelayCommand CancelCommand { get; set; }
        /// <summary>
        /// An empty table that AddColumn and RemoveColumn put into Data for a moment. The bound
        /// grid then sees a different instance and reloads its columns when the real table comes
        /// back. It is static, so every instance shares it.
        /// </summary>
        static readonly DataTable defaultData = new DataTable();

        public event Action CloseRequested;
        public event Action RefreshRequested;

        public CreateNewSheetsViewModel()
        {
            data = new DataTable();
            titleBlockDataSource = new ObservableCollection<TitleBlockType>();
            // Each command gets the calling window as its parameter; CreateSheetWithAttribute
            // casts that parameter to CreateNewSheetsWindow.
            SelectFieldsCommand = new RelayCommand(CreateSheetWithAttribute, null, this);
            CreateCommand = new RelayCommand(CreateSheets, null, this);
            CancelCommand = new RelayCommand(Cancel, null, this);
            // Starts empty for each dialog, before LoadSheets appends the definitions of the
            // columns it adds or removes.
            RevitService.HiddenParamtersNewView = new List<SheetParameterType>();
            Data = new DataTable();
            // LoadSheets runs after Data holds an empty table, so every InUse parameter gets a new
            // column.
            LoadSheets();
            LoadTitleBlocks();
        }

        public void LoadSheets()
        {
            // Builds the selection only when none exists yet and at least one sheet exists, so a
            // selection made earlier is kept. The first sheet's element supplies the list of
            // available parameters.
            if (RevitService.SelectedSheetParameterType == null && SheetsHandler.GetInstance().GetSheets() != null && SheetsHandler.GetInstance().GetSheets().Count > 0)
            {
                SheetType sheet = SheetsHandler.GetInstance().GetSheets()[0];
                Autodesk.Revit.DB.Element element = App.GetInstance().RevitEnvironment.GetActiveDocument(true).GetElement(sheet.eID);
                RevitService.SelectedSheetParameterType = new List<SheetParameterType>();
                List<SheetParameterType> sheetParameters = RevitService.GetSheetParameters(element);
                ///NOTE
                /// SheetNumber and SheetName are added first as fixed selections, all other parameters follow unselected
                foreach (SheetParameterType sP in sheetParameters)
                {
                    // The break keeps only the first match. IsEnabled false locks the entry so it
                    // stays selected. For example, parameters [Drawn By, SheetName, SheetNumber]
                    // end up as [SheetNumber, SheetName, Drawn By].
                    if (sP.Parameter == "SheetNumber")
                    {
                        RevitService.SelectedSheetParameterType.Add(new SheetParameterType() { InUse = true, Definition = sP.Definition, Parameter = sP.Parameter, IsEnabled = false, ParameterValue= sP.ParameterValue });
                        break;
                    }
                }
                foreach (SheetParameterType sP in sheetParameters)
                {
                    if (sP.Parameter == "SheetName")
                    {
                        RevitService.SelectedSheetParameterType.Add(new SheetParameterType() { InUse = true, Definition = sP.Definition, Parameter = sP.Parameter, IsEnabled = false, ParameterValue = sP.ParameterValue });
                        break;
                    }
                }

                foreach (SheetParameterType sP in sheetParameters)
                {
                    if (sP.Parameter != "SheetNumber" && sP.Parameter != "SheetName")
                    {
                        RevitService.SelectedSheetParameterType.Add(new SheetParameterType() { InUse = false, Definition = sP.Definition, Parameter = sP.Parameter, IsEnabled = true, ParameterValue = sP.ParameterValue });
                    }
                }
            }

            // Brings the columns in line with the selection: an InUse parameter gets a column if
            // it has none, and an unused one loses its column if it has one. Entries that already
            // match change nothing, so calling this again without a new selection adds nothing to
            // HiddenParamtersNewView.
            if (RevitService.SelectedSheetParameterType != null && RevitService.SelectedSheetParameterType.Count > 0)
            {
                foreach (SheetParameterType item in RevitService.SelectedSheetParameterType)
                {
                    if (item.InUse)
                    {
                        if (!Data.Columns.Contains(item.Parameter))
                        {
                            DataColumn dc = new DataColumn(item.Parameter, typeof(string));
                            AddColumn(dc);
                            RevitService.HiddenParamtersNewView.Add(new SheetParameterType() { Definition = item.Definition });
                        }
                    }
                    else
                    {
                        if (Data.Columns.Contains(item.Parameter))
                        {
                            RemoveColumn(item.Parameter);
                            RevitService.HiddenParamtersNewView.Add(new SheetParameterType() { Definition = item.Definition });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts defaultData in Data, changes the real table, then puts the real table back. Each of
        /// the two assignments raises PropertyChanged for Data.
        /// </summary>
        private void AddColumn(DataColumn dc)
        {
            DataTable t = this.Data;
            this.Data = defaultData;
            t.Columns.Add(dc);
            this.Data = t;
        }

        private void RemoveColumn(string colName)
        {
            DataTable t = this.Data;
            this.Data = defaultData;
            t.Columns.Remove(colName);
            this.Data = t;
        }

        private void LoadTitleBlocks()
        {
            IList<TitleBlockType> titleBlockTypes = RevitService.GetTitleBlockTypes(); ;
            // The title block types are copied into a new observable collection, which the setter
            // then announces.
            TitleBlockDataSource = new ObservableCollection<TitleBlockType>(titleBlockTypes as List<TitleBlockType>);
            RaisePropertyChanged(nameof(TitleBlockDataSource));
        }


        private bool isCreateEnabled = false;
        /// <summary>
        /// The setter raises no change notification itself; SelectedTitleBlockType raises it after
        /// setting the value.
        /// </summary>
        public bool IsCreateEnabled
        {
            get { return isCreateEnabled; }
            set
            {
                isCreateEnabled = value;
            }
        }

        private DataTable data;
        public DataTable Data
        {
            get { return data; }
            set { data = value; RaisePropertyChanged(nameof(Data)); }
        }

        private ObservableCollection<TitleBlockType> titleBlockDataSource;
        public ObservableCollection<TitleBlockType> TitleBlockDataSource
        {
            get { return titleBlockDataSource; }
            set { titleBlockDataSource = value; RaisePropertyChanged(nameof(TitleBlockDataSource)); }
        }

        private TitleBlockType selectedTitleBlockType;
        public TitleBlockType SelectedTitleBlockType
        {
            get { return selectedTitleBlockType; }
            set
            {
                selectedTitleBlockType = value;
                // Any assignment turns creation on, and nothing in this class sets it back to
                // false.
                IsCreateEnabled = true;
                RaisePropertyChanged(nameof(SelectedTitleBlockType));
                RaisePropertyChanged(nameof(IsCreateEnabled));
            }
        }

        #region Methods     

        /// <summary>
        /// Raises CloseRequested only when someone has subscribed; with no subscribers nothing
        /// happens.
        /// </summary>
        public virtual void Close()
        {
            if (CloseRequested != null)
            {
                CloseRequested.Invoke();
            }
        }

        public virtual void Refresh()
        {
            if (RefreshRequested != null)
            {
                RefreshRequested.Invoke();
            }
        }

        /// <summary>
        /// Returns true when the grid has at least one column and one row and the first cell of the
        /// first row is not empty. Otherwise it shows a translated message and returns false. Only
        /// that one cell is checked, so a table whose first row starts with an empty SheetNumber
        /// fails even if other cells are filled.
        /// </summary>
        private bool CurrentDataContainsInvalidEntries()
        {
            //NOTE: here the data is our dataset that is bound to the grid
            // it is just a flag which checks whether our grid is populated.
            bool isInvalid = false;
            if (Data.Columns != null && Data.Columns.Count > 0 && Data.Rows != null && Data.Rows.Count > 0 && Data.Rows[0][0].ToString().Length > 0)
            {
                isInvalid = true;
            }
            if (!isInvalid)
            {
                System.Windows.MessageBox.Show(TELBEZO.RET.SheetAssistant.Language.GetTranslationMessageValue(Language.GetTranslationMessageHashCodes.SheetHandlerMessage5));
            }
            return isInvalid;
        }
        /// <summary>
        /// Opens the parameter dialog as a modal window owned by the calling window and passes it
        /// this same Data instance. If the parameter is not a CreateNewSheetsWindow, Owner is set
        /// to null.
        /// </summary>
        private void CreateSheetWithAttribute(object parameter)
        {
            try
            {
                CreateNewSheetsWindow window = parameter as CreateNewSheetsWindow;
                SheetParametersWindow w = new SheetParametersWindow(Data) { Owner = window };
                w.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, TELBEZO.RET.SheetAssistant.Language.GetTranslationMessageValue(Language.GetTranslationMessageHashCodes.SheetHandlerMessage36), WindowHandle);
            }
        }
        /// <summary>
        /// RevitService reads its source table and title block from the values set just before, so
        /// those two assignments must come before RevitService.CreateSheets. Refresh is raised
        /// while the window is still open, and Close comes last. If RevitService.CreateSheets
        /// throws, neither event is raised and the error is shown instead.
        /// </summary>
        private void CreateSheets(object parameter)
        {
            try
            {
                if (CurrentDataContainsInvalidEntries())
                {
                    ///NOTE:
                    ///Here we set the data in our helper class RevitService OBJECT.
                    ///Once done we call this class's method.
                    ///SET SHEETS FOR RevitService and Call its methods which will create sheets.
                    ///VERY IMPORTANT [Data is the resultant datatable whoich has been created
                    ///combining both the selected properties and the various values for rows columns]
                    RevitService.NewViewDataSource = Data;
                    RevitService.SelectedTitleBlockType = SelectedTitleBlockType;
                    ///Call the revit service method
                    RevitService.CreateSheets();
                    Refresh();
                    Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, TELBEZO.RET.SheetAssistant.Language.GetTranslationMessageValue(Language.GetTranslationMessageHashCodes.SheetHandlerMessage37), WindowHandle);
            }
        }

        /// <summary>
        /// Only raises CloseRequested. A failure in a handler is reported with the same translated
        /// message as a failed creation.
        /// </summary>
        private void Cancel(object parameter)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, TELBEZO.RET.SheetAssistant.Language.GetTranslationMessageValue(Language.GetTranslationMessageHashCodes.SheetHandlerMessage37), WindowHandle);
            }
        }
        #endregion
    }
}
