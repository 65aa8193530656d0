using TELBEZO.Revit.Shared.ViewModels;
using TELBEZO.RET.SheetAssistant.Models;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    /// <summary>
    /// Holds the choices for duplicating a view template: which template, whether detailing is
    /// included, and the suffix added to the name.
    /// </summary>
    public class DuplicateSourceUIViewModel : RevitMainViewModelBase
    {
        private ObservableCollection<ViewTemplateType> _ViewTemplateDataSource;
        /// <summary>
        /// The Data source for the view template combo box
        /// </summary>
        public ObservableCollection<ViewTemplateType> ViewTemplateDuplicateSourceDataSource
        {
            get
            {
                return _ViewTemplateDataSource;
            }
            set
            {
                _ViewTemplateDataSource = value; 
                // The selection field is set directly, not through the property, so only the data
                // source change is raised. With a null or empty list the selection is cleared;
                // otherwise the first item is selected.
                _SelectedViewTemplateDuplicateSource = _ViewTemplateDataSource != null && _ViewTemplateDataSource.Count > 0 ? _ViewTemplateDataSource[0] : null;
                //On Updating the UI Data Source, also update the current selection
                RaisePropertyChanged(nameof(ViewTemplateDuplicateSourceDataSource));
            }
        }

        private ViewTemplateType _SelectedViewTemplateDuplicateSource;
        /// <summary>
        /// The view template, as selected from the Data Source
        /// </summary>
        public ViewTemplateType SelectedViewTemplateDuplicateSource
        {
            get
            {
                return _SelectedViewTemplateDuplicateSource;
            }
            set
            {
                // A null value never replaces a selection, so clearing the combo box keeps the
                // last template picked. The change is raised either way, so the view reads the
                // kept value back.
                if (_SelectedViewTemplateDuplicateSource != value)
                {
                    if (value != null)
                    {
                        _SelectedViewTemplateDuplicateSource = value;
                    }
                }
                RaisePropertyChanged(nameof(SelectedViewTemplateDuplicateSource));
            }
        }

        private bool _WithDetailing = false;
        /// <summary>
        /// The Data source for the WithDetailing check box
        /// </summary>
        public bool WithDetailing
        {
            get
            {
                return _WithDetailing;
            }
            set
            {
                // No change notification is raised, so changes made in code after binding do not
                // reach the check box.
                _WithDetailing = value;
            }
        }

        private bool _ComboEnabled = true;

        /// <summary>
        /// Gets or sets whether the combobox on the UI is enabled or not.
        /// </summary>
        public bool ComboEnabled
        {
            get
            {
                return _ComboEnabled;
            }
            set
            {
                // No change notification is raised, so the combo box's enabled state must be set
                // before the view binds to it.
                _ComboEnabled = value;
            }
        }

        private String _NameSuffix = "";

        /// <summary>
        /// The Data source for the TxtNameSuffix text box
        /// </summary>
        public string TxtNameSuffix
        {
            get
            {
                return _NameSuffix;
            }
            set
            {
                // This equality check only skips a redundant assignment, because no notification
                // is raised here.
                if (_NameSuffix != value)
                {
                    _NameSuffix = value;
                }
            }
        }
    }
}
