/*
 * Breaks a comma-separated pattern string into one editable part per entry. Each part reports
 * through IDataErrorInfo whether its pattern is blank.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    class FilterEditorVM : CivilViewModelBase
    {
        public ObservableCollection<PatternPartVM> Parts { get; } = new ObservableCollection<PatternPartVM>();

        public FilterEditorVM(string pattern) : base(Commands.CivilAddIn, "Filter Editor", new TELBEZO.Wpf.Shared.Handles.Win32WinFormWrapper(MainWindow.Instance))
        {
            // A null pattern becomes empty. Blank entries are dropped and the rest are trimmed, so
            // "A*, ,B" yields the parts "A*" and "B", and an empty string yields no parts.
            pattern = pattern ?? String.Empty;
            var split = pattern.Split(',');
            Parts.AddRange(split.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => new PatternPartVM(s)));
        }

        public class PatternPartVM : CivilViewModelBase, IDataErrorInfo
        {
            public PatternPartVM() : base(Commands.CivilAddIn, "Pattern Part", null)
            {
                // The setter ignores "", so _Pattern stays null and the validator flags the new
                // part as empty until real text is entered.
                this.Pattern = "" ;
            }
            
            public PatternPartVM(string part) : base(Commands.CivilAddIn, "Pattern Part", null)
            {
                // Trimming happens only here; values set later through Pattern are stored as
                // typed.
                _Pattern = part.Trim();
            }

            string _Pattern;
            public string Pattern
            {
                get => _Pattern;
                set
                {
                    // Blank input is rejected and the old text kept, but the change is still
                    // raised so the bound control reverts to the stored text.
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        RaisePropertyChanged(nameof(Pattern));
                        return;
                    }

                    _Pattern = value;
                    RaisePropertyChanged(nameof(Pattern));
                }
            }

            public string Error { get; set; }

            public string this[string columnName]
            {
                get
                {
                    // Only Pattern is validated; any other column name returns an empty string,
                    // which means no error.
                    switch (columnName)
                    {
                        case nameof(Pattern):
                            if (string.IsNullOrWhiteSpace(Pattern))
                                return "Cannot have empty pattern";
                            break;
                    }

                    return String.Empty;
                }
            }
        }
    }
}
