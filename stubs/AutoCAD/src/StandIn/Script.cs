// Part of the AutoCAD stand-in (no AutoCAD counterpart): the answers a run gives, one a line, in order.
// "pickfirst: 100 101" lines set the pick-first set, "dialog: Yes" lines answer dialogs in turn,
// lines starting with "#" are comments; every other line answers the next Editor prompt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.AutoCAD.StandIn
{
    public class Script
    {
        private readonly Queue<string> _answers = new Queue<string>();
        private readonly Queue<string> _dialogs = new Queue<string>();

        public Script(IEnumerable<string> lines)
        {
            foreach (var line in lines ?? Enumerable.Empty<string>())
            {
                if (line.StartsWith("#")) continue;
                if (line.StartsWith("pickfirst:", StringComparison.OrdinalIgnoreCase))
                    PickFirst.AddRange(line.Substring(10).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse));
                else if (line.StartsWith("dialog:", StringComparison.OrdinalIgnoreCase))
                    _dialogs.Enqueue(line.Substring(7).Trim());
                else _answers.Enqueue(line);
            }
        }

        public static Script Load(string path) => new Script(path == null ? new string[0] : File.ReadAllLines(path));

        public List<long> PickFirst { get; } = new List<long>();

        public string Next() => _answers.Count == 0 ? null : _answers.Dequeue();

        public string NextDialogAnswer() => _dialogs.Count == 0 ? null : _dialogs.Dequeue();
    }
}
