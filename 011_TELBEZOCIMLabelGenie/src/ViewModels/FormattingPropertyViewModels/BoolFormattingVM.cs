/*
 * Exposes a formatting property whose stored string holds a boolean as a bool value for binding.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;

namespace TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels
{
    internal class BoolFormattingVM : FormattingVM<BoolFormattingDefinition>
    {
        #region Static Factory

        public static BoolFormattingVM Create(BoolFormattingDefinition a, FormattingProperty b)
        {
            return new BoolFormattingVM(a, b);
        }

        #endregion

        #region Constructor and Private Methods

        private BoolFormattingVM(BoolFormattingDefinition a, FormattingProperty b)
            : base(a, b)
        {
        }

        #endregion

        #region Form Binded Properties

        public bool Value
        {
            get
            {
                // bool.TryParse ignores case and surrounding whitespace, so "true" or " True "
                // read as true; null, empty or any other text reads as false.
                if (bool.TryParse(Property.Value, out var val))
                    return val;
                return false;
            }
            set
            {
                // Stored as "True" or "False"; OnPropertyChanged then revalidates the new string.
                Property.Value = value.ToString();
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
