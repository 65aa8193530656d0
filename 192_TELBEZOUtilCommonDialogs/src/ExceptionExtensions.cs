using System;

namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>Written from its caller, TELBEZO.CIM.PointFileConverter: shows an exception caught at a named place.</summary>
    public static class ExceptionExtensions
    {
        public static void Handle(this Exception exception, string source)
        {
            ExceptionDialog.ShowDialog(exception, source);
        }
    }
}
