// Written from its callers, 003's windows: the add-in that is running, whose exception handler they report to. It is
// the add-in Commands.Initialize makes.
using TELBEZO.C3D.Shared;

namespace TELBEZO.CIM.AutoGrader
{
    internal static class AddInModule
    {
        internal static CivilAddIn CurrentInstance => Commands.CivilAddIn;
    }
}
