using TELBEZO.RET.SheetAssistant.Models;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    /// <summary>
    /// This type has no members.
    /// </summary>
    public class KeepOriginal
    {
        
    }
}
