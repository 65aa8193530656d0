/*
 * Binds a formatting property chosen from a list of string options, and allows free text when the
 * definition permits it. The chosen text is stored in the property unchanged, with no conversion
 * like the one the bool, enum and number view models apply.
 */
#region Imports

using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using System.Collections.Generic;

#endregion

namespace TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels
{
    #region Implementation

    internal class SelectionFormattingVM : FormattingVM<SelectionFormattingDefinition>
    {
        #region Static Factory

        public static SelectionFormattingVM Create(SelectionFormattingDefinition a, FormattingProperty b)
        {
            return new SelectionFormattingVM(a, b);
        }

        #endregion

        #region Constructor

        public SelectionFormattingVM(SelectionFormattingDefinition a, FormattingProperty b)
                : base(a, b)
        { }

        #endregion

        #region Form Binded Properties

        public bool AllowTextEdit => FormattingDef.CanTextEdit;

        public string Value
        {
            get => Property.Value;
            set
            {
                // Storing goes through OnPropertyChanged, so the choice is revalidated and error
                // notices are raised.
                Property.Value = value;
                OnPropertyChanged();
            }
        }

        public IEnumerable<string> Options => FormattingDef.Options;

        #endregion
    }

    #endregion
}
