using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;

namespace TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels
{
    /// <summary>
    /// The constructors the formatting view models' files lack (written from their subclasses and callers).
    /// </summary>
    internal abstract partial class FormattingVM
    {
        protected FormattingVM() : base(Commands.CivilAddIn, "Formatting")
        {
        }
    }

    internal partial class BlankFormattingVM
    {
        /// <summary>The shared row of a blank definition: it has no property of its own.</summary>
        private BlankFormattingVM() : base(BlankFormattingDefinition.Instance, null)
        {
        }
    }
}
