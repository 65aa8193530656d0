// Stand-in for Autodesk.AutoCAD.ApplicationServices.Document: sending a command string to the command line.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class Document
    {
        /// <summary>Command strings sent to this document, in order (the stand-in has no command line to run them).</summary>
        public List<string> SentCommandStrings { get; } = new List<string>();

        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) =>
            SentCommandStrings.Add(command);
    }
}
