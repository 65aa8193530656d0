/*
 * Edits a numeric formatting property as text, accepting a simple fraction and storing its decimal
 * result.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;

namespace TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels
{
    internal class NumberFormattingVM : FormattingVM<NumberFormattingDefinition>
    {
        #region Static Factory

        public static NumberFormattingVM Create(NumberFormattingDefinition a, FormattingProperty b)
        {
            return new NumberFormattingVM(a, b);
        }

        #endregion

        #region Constructor

        public NumberFormattingVM(NumberFormattingDefinition a, FormattingProperty b) :
            base(a, b)
        {
        }

        #endregion

        #region Form Binded Properties

        public string Value
        {
            get => Property.Value;
            set
            {
                // Exactly one slash with a number on each side counts as a fraction: " 3 / 4 "
                // trims to 3 and 4 and is stored as 0.75 in the current culture's number format.
                var sepFrac = value.Split('/');

                if (sepFrac.Length == 2)
                {
                    var num = double.TryParse(sepFrac[0].Trim(), out var n);
                    var dom = double.TryParse(sepFrac[1].Trim(), out var d);

                    if (num && dom)
                    {
                        Property.Value = (n / d).ToString();
                        OnPropertyChanged();
                        return;
                    }
                }

                // Anything else, such as "1/2/3" or "a/4", is stored exactly as typed and left to
                // Validate.
                Property.Value = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
