// Stand-in for Autodesk.AutoCAD.DatabaseServices.SymbolUtilityServices: a symbol name checked (an empty name, or one
// holding a character a symbol name can't hold, is refused) (LabelGenie).
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public static partial class SymbolUtilityServices
    {
        public static void ValidateSymbolName(string name, bool allowVerticalBar)
        {
            if (string.IsNullOrWhiteSpace(name) || name.Any(c => Invalid.IndexOf(c) >= 0 && !(allowVerticalBar && c == '|')))
                throw new Exception(ErrorStatus.InvalidInput);
        }
    }
}
