// Stand-in for Autodesk.AutoCAD.Runtime.Exception (AutoCAD's exception carrying an ErrorStatus).
namespace Autodesk.AutoCAD.Runtime
{
    public class Exception : System.Exception
    {
        public Exception() : this(ErrorStatus.NotApplicable) { }
        public Exception(ErrorStatus status) : base(status.ToString()) { ErrorStatus = status; }
        public Exception(ErrorStatus status, string message) : base(message) { ErrorStatus = status; }

        public ErrorStatus ErrorStatus { get; }
    }
}
