/*
 * Declares three command values, with None as the default zero value.
 */
namespace TELBEZO.RET.TELBEZOSupport
{
    internal enum AddInRevitCommand { None, Command1, Command2 }
}
