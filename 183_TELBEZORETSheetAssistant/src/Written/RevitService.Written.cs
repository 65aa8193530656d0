using System.Collections.Generic;
using TELBEZO.RET.SheetAssistant.Models;

namespace TELBEZO.RET.SheetAssistant
{
    /// <summary>
    /// Written from its callers: the title blocks and the source family file that the window clears before it draws a
    /// preview again.
    /// </summary>
    internal partial class RevitService
    {
        internal static IList<TitleBlockType> AllTitleblocksProperty;

        internal static string SelectedFamilySourceFileName;
    }
}
