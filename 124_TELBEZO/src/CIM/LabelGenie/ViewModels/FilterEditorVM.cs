/*
 * Turns a comma-separated filter string into an editable list of pattern entries for binding. The
 * constructor splits the text on commas, drops blank pieces and wraps each remaining piece in a
 * PatternPartVM, which trims it; the list is then exposed through Parts. Each entry ignores blank
 * edits and reports an empty pattern through IDataErrorInfo.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class FilterEditorVM : ViewModelBase
    {
        #region Classes

        /// <summary>
        /// One editable pattern from the filter string, validated per property through the string
        /// indexer.
        /// </summary>
        public class PatternPartVM : ViewModelBase, IDataErrorInfo
        {
            #region Fields

            private string _pattern;
            private string _error;

            #endregion

            #region Constructors

            public PatternPartVM()
            {
                // The setter ignores blank values, so after this constructor _pattern is still
                // null and the entry validates as "Pattern is empty".
                Pattern = "";
            }

            public PatternPartVM(string value)
            {
                // Assigns the field directly and trims it; a null value throws here, so callers
                // pass only non-null pieces, as the outer constructor does.
                _pattern = value.Trim();
            }

            #endregion

            #region Properties

            public string Pattern
            {
                get { return _pattern; }
                set
                {
                    // A blank edit keeps the previous pattern, but the notification still fires so
                    // a bound text box rereads the property and shows the old text again.
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        RaisePropertyChanged(nameof(Pattern));
                        return;
                    }

                    _pattern = value;
                    RaisePropertyChanged(nameof(Pattern));
                }
            }

            #endregion

            #region Implementations

            public string Error
            {
                get { return _error; }
                set { _error = value; }
            }

            public string this[string columnName]
            {
                get
                {
                    // Only Pattern is validated; every other column name yields an empty string,
                    // meaning no error.
                    if (columnName == nameof(Pattern) && string.IsNullOrWhiteSpace(Pattern))
                    {
                        return "Pattern is empty";
                    }
                    return string.Empty;
                }
            }

            #endregion
        }

        #endregion

        #region Fields

        private readonly ObservableCollection<PatternPartVM> _parts;

        #endregion

        #region Constructors

        public FilterEditorVM(string value)
        {
            _parts = new ObservableCollection<PatternPartVM>();

            // Null is treated as empty text; "" splits into one blank piece that the filter below
            // removes, leaving Parts empty.
            value = value ?? string.Empty;

            var splitted = value.Split(',');

            // Example: "A, ,B " splits into "A", " ", "B "; the blank piece is dropped and the
            // rest are trimmed to "A" and "B".
            Parts.AddRange(splitted.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => new PatternPartVM(s)));
        }

        #endregion

        #region Properties

        public ObservableCollection<PatternPartVM> Parts
        {
            get { return _parts; }
        }

        #endregion
    }
}
