// Stand-in for Autodesk.AutoCAD.DatabaseServices.SymbolUtilityServices: symbol names made valid (characters a symbol
// name can't hold become underscores).
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public static partial class SymbolUtilityServices
    {
        private const string Invalid = "<>/\\\":;?*|,=`";

        public static string RepairSymbolName(string name, bool allowVerticalBar) =>
            new string(name.Select(c => Invalid.IndexOf(c) >= 0 && !(allowVerticalBar && c == '|') ? '_' : c).ToArray());
    }
}
