// Stand-in for Revit's Autodesk.Revit.UI.RevitCommandId: the id of a Revit command that can be posted.
namespace Autodesk.Revit.UI
{
    public class RevitCommandId
    {
        private RevitCommandId(PostableCommand command) { Name = "ID_" + command.ToString().ToUpperInvariant(); }

        public string Name { get; }

        public static RevitCommandId LookupPostableCommandId(PostableCommand postableCommand) => new RevitCommandId(postableCommand);
    }
}
