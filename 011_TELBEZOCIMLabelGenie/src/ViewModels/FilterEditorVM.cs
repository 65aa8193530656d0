/*
 * Splits a filter string with Patterns.Split into separate pattern rows that the user can edit one
 * by one. Each row checks its own pattern and reports blank values through IDataErrorInfo.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using TELBEZO.C3D.Shared.ViewModels;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal partial class FilterEditorVM : CivilViewModelBase
    {
        public FilterEditorVM(string filterString)
        {
            // Blank and whitespace-only pieces are dropped, so every part starts with a non-blank
            // pattern.
            var patterns = Patterns.Split(filterString, string.Empty)
                                   .Where(s => !string.IsNullOrWhiteSpace(s)) // remove empty strings
                                   .Select(s => new PatternPartVM(s));
            Parts = new ObservableCollection<PatternPartVM>(patterns);
        }

        public ObservableCollection<PatternPartVM> Parts { get; }

        #region ViewModel Classes

        public partial class PatternPartVM : CivilViewModelBase, IDataErrorInfo
        {
            string _pattern;
            string _error;


            /// <summary>
            /// A blank value is rejected, but the change is still raised so the bound control
            /// re-reads the kept pattern and the edit is undone.
            /// </summary>
            public string Pattern { get { return _pattern; } set { if (string.IsNullOrWhiteSpace(value)) { RaisePropertyChanged("Pattern"); return; } _pattern = value; RaisePropertyChanged("Pattern"); } }
            public string Error { get { return _error; } set { _error = value; } }

            /// <summary>
            /// An empty string means the column is valid, and only the Pattern column is checked.
            /// </summary>
            public string this[string columnName]
            {
                get
                {
                    if (columnName == "Pattern" && string.IsNullOrWhiteSpace(Pattern))
                        return "Please enter a value for this field.";

                    return string.Empty;
                }
            }
        }

        #endregion ViewModel Classes
    }
}
