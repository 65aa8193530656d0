/*
 * View model for a window that shows a DataTable with an optional description. The constructor
 * rejects a blank title or a null table.
 */
using System;
using System.Data;

namespace TELBEZO.Wpf.Shared.ViewModels.Windows
{
    public class DataGridViewModel : ViewModelBase
    {
        public DataTable DataTable => _dataTable;
        readonly DataTable _dataTable;

        public string Description => _description;
        readonly string _description;

        public DataGridViewModel(string title, DataTable dataTable, string description = null, System.Windows.Forms.IWin32Window windowHandle = null)
            : base(title: title, windowHandle: windowHandle)
        {
            // Runs after the base constructor, so Title is already set; an empty or
            // whitespace-only title also throws ArgumentNullException.
            if (string.IsNullOrWhiteSpace(title))
            {
                throw new ArgumentNullException("title");
            }
            _dataTable = dataTable ?? throw new ArgumentNullException("dataTable");
            _description = description;
        }
    }
}
