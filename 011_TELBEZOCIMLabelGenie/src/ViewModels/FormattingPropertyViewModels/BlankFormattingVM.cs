/*
 * Provides one shared view model for blank formatting definitions, built once in the static
 * constructor; FormattingVM.Create returns this same instance for every blank definition.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;

namespace TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels
{
    internal partial class BlankFormattingVM : FormattingVM<BlankFormattingDefinition>
    {
        #region Singleton

        private static readonly BlankFormattingVM _empty;

        public static BlankFormattingVM Empty => _empty;

        static BlankFormattingVM()
        {
            _empty = new BlankFormattingVM();
        }

        #endregion
    }
}
