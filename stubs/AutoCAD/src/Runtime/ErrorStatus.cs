// Stand-in for Autodesk.AutoCAD.Runtime.ErrorStatus (AutoCAD error codes used by the stand-in).
namespace Autodesk.AutoCAD.Runtime
{
    public enum ErrorStatus
    {
        OK = 0,
        InvalidInput = 4,
        KeyNotFound = 52,
        DuplicateKey = 41,
        NullObjectId = 5,
        WasErased = 84,
        NotOpenForWrite = 82,
        FilerError = 3,
        NoActiveTransactions = 113,
        NotApplicable = 15,
        InvalidIndex = 38
    }
}
