// Stand-in for Autodesk.AutoCAD.EditorInput.Editor: the command line. What commands write is kept
// (and echoed to the console when asked); prompts take their answers, in order, from the document's
// Script: a selection answer lists handles ("100 101"), "*" takes every model-space object the
// filter allows, and "CANCEL" or an empty script cancels. The pick-first set is kept here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.StandIn;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class Editor
    {
        private readonly Document _document;
        private ObjectId[] _implied = new ObjectId[0];

        internal Editor(Document document) { _document = document; }

        /// <summary>Everything written on the command line so far (stand-in).</summary>
        public StringBuilder Output { get; } = new StringBuilder();

        public Document Document => _document;

        public void WriteMessage(string message, params object[] parameter)
        {
            var text = parameter == null || parameter.Length == 0 ? message : string.Format(CultureInfo.CurrentCulture, message, parameter);
            Output.Append(text);
            if (Session.EchoToConsole) Console.Write(text);
        }

        private ViewTableRecord _view = new ViewTableRecord();

        public ViewTableRecord GetCurrentView() => new ViewTableRecord
        {
            CenterPoint = _view.CenterPoint, Width = _view.Width, Height = _view.Height,
            ViewDirection = _view.ViewDirection, Target = _view.Target, ViewTwist = _view.ViewTwist
        };

        public void SetCurrentView(ViewTableRecord value) => _view = value;

        public void UpdateScreen() { }
        public void Regen() { }

        public PromptSelectionResult SelectImplied() =>
            _implied.Length == 0
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(_implied.Where(id => id.IsValid && !id.IsErased)));

        public void SetImpliedSelection(ObjectId[] selectedObjects) => _implied = selectedObjects ?? new ObjectId[0];
        public void SetImpliedSelection(SelectionSet selectionSet) => _implied = selectionSet?.GetObjectIds() ?? new ObjectId[0];

        public PromptSelectionResult GetSelection() => GetSelection(new PromptSelectionOptions(), null);
        public PromptSelectionResult GetSelection(SelectionFilter filter) => GetSelection(new PromptSelectionOptions(), filter);
        public PromptSelectionResult GetSelection(PromptSelectionOptions options) => GetSelection(options, null);

        public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
        {
            var answer = Ask(options?.MessageForAdding ?? "Select objects: ");
            if (answer == null) return new PromptSelectionResult(PromptStatus.Cancel, null);
            var candidates = ModelSpace().Where(o => filter == null || filter.Matches(o)).ToList();
            List<ObjectId> picked;
            if (answer.Trim() == "*") picked = candidates.Select(o => o.ObjectId).ToList();
            else
            {
                var handles = Handles(answer);
                picked = candidates.Where(o => handles.Contains(o.HandleValue)).Select(o => o.ObjectId).ToList();
                var rejected = handles.Count - picked.Count;
                if (rejected > 0) WriteMessage("\n{0} were filtered out.", rejected);
            }
            if (options != null && options.SingleOnly && picked.Count > 1) picked = picked.Take(1).ToList();
            return picked.Count == 0
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(picked));
        }

        public PromptSelectionResult SelectAll() => SelectAll(null);

        public PromptSelectionResult SelectAll(SelectionFilter filter)
        {
            var ids = ModelSpace().Where(o => filter == null || filter.Matches(o)).Select(o => o.ObjectId).ToList();
            return ids.Count == 0
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids));
        }

        public PromptEntityResult GetEntity(string message) => GetEntity(new PromptEntityOptions(message));

        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            while (true)
            {
                var answer = Ask(options.Message);
                if (answer == null) return new PromptEntityResult(PromptStatus.Cancel, ObjectId.Null);
                if (answer.Trim().Length == 0 && options.AllowNone) return new PromptEntityResult(PromptStatus.None, ObjectId.Null);
                if (options.Keywords.Contains(answer.Trim())) return new PromptEntityResult(PromptStatus.Keyword, ObjectId.Null, answer.Trim());
                var handle = Handles(answer).FirstOrDefault();
                var obj = ModelSpace().FirstOrDefault(o => o.HandleValue == handle);
                if (obj == null)
                {
                    WriteMessage("\n*Invalid selection*");
                    continue;
                }
                if (options.Allowed.Count > 0 && !options.Allowed.Any(a => a.Item2 ? a.Item1 == obj.GetType() : a.Item1.IsInstanceOfType(obj)))
                {
                    WriteMessage("\n" + (options.RejectMessage ?? "Invalid object."));
                    continue;
                }
                return new PromptEntityResult(PromptStatus.OK, obj.ObjectId);
            }
        }

        /// <summary>Shows the prompt, takes the next scripted answer and echoes it (null when none is left or it is CANCEL).</summary>
        internal string Ask(string prompt)
        {
            WriteMessage("\n" + (prompt ?? string.Empty).TrimStart('\n'));
            var answer = _document.Script?.Next();
            if (answer == null || answer.Trim().Equals("CANCEL", StringComparison.OrdinalIgnoreCase))
            {
                WriteMessage("*Cancel*");
                return null;
            }
            WriteMessage(answer);
            return answer;
        }

        private IEnumerable<Entity> ModelSpace()
        {
            var db = _document.Database;
            var bt = (BlockTable)db.Lookup(db.BlockTableId.Handle.Value);
            var ms = (BlockTableRecord)db.Lookup(bt[BlockTableRecord.ModelSpace].Handle.Value);
            return ms.Select(id => db.Lookup(id.Handle.Value)).OfType<Entity>();
        }

        private static List<long> Handles(string answer) =>
            answer.Split(new[] { ' ', ',', ';', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                  .Select(s => long.TryParse(s, out var h) ? h : 0).Where(h => h > 0).ToList();
    }
}
