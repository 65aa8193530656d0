// Stand-in for Autodesk.AutoCAD.ApplicationServices.Document: an open drawing with its Editor and the
// script that answers its prompts.
using System.Collections;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.StandIn;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class Document
    {
        internal Document(Database database, string name, Script script)
        {
            Database = database;
            Name = name;
            Script = script;
            Editor = new Editor(this);
        }

        public Database Database { get; }
        public Editor Editor { get; }
        public string Name { get; }
        public Hashtable UserData { get; } = new Hashtable();
        public bool IsReadOnly => false;
        public string CommandInProgress { get; internal set; } = string.Empty;
        public TransactionManager TransactionManager => Database.TransactionManager;

        /// <summary>Answers for this document's prompts (stand-in).</summary>
        public Script Script { get; set; }

        public DocumentLock LockDocument() => new DocumentLock();
    }
}
