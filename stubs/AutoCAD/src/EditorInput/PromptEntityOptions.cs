// Stand-in for Autodesk.AutoCAD.EditorInput.PromptEntityOptions: which classes a pick may take.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class PromptEntityOptions : PromptOptions
    {
        internal readonly List<Tuple<Type, bool>> Allowed = new List<Tuple<Type, bool>>();

        public PromptEntityOptions(string message) : base(message) { }

        public string RejectMessage { get; private set; }
        public bool AllowNone { get; set; }

        public void SetRejectMessage(string message) => RejectMessage = message;
        public void AddAllowedClass(Type type, bool exactMatch) => Allowed.Add(Tuple.Create(type, exactMatch));
    }
}
