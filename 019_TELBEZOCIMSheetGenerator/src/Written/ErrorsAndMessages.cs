// The texts UpdateLayoutsGridForm reads by name from a resource class no folder holds (written from its caller): the
// text says what its name says.
namespace TELBEZO.CIM.SheetGenerator.Errors_and_Messages
{
    internal static class Strings
    {
        internal const string NoProperLicense = "No proper license was found.";
    }
}
