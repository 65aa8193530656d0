using System.Globalization;
using TELBEZO.C3D.Shared;
using TELBEZO.Wpf.Shared.Exceptions;

namespace TELBEZO.CIM.StyleManager
{
    /// <summary>
    /// The names the add-in's files give the command class's add-in and its members (written from their callers): each
    /// is the one add-in that Initialize makes, its exception handler, or the culture the styles' dates are read in.
    /// </summary>
    public partial class Commands
    {
        internal static CultureInfo cultureEN = new CultureInfo("en-US");

        internal static CivilAddIn CivilAddIn => _addIn;
        internal static CivilAddIn IDocCmdX => _addIn;
        internal static CivilAddIn auth => _addIn;

        internal static CivilAddIn GetAddIn() => _addIn;
        internal static CivilAddIn GetMainAddIn() => _addIn;
        internal static Commands GetInstance() => _instance;

        internal IExceptionHandler ExceptionHandler => _addIn.ExceptionHandler;
    }
}
