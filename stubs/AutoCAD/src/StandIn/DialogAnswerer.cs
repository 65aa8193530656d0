// Part of the AutoCAD stand-in (no AutoCAD counterpart): while it runs, each modal WinForms dialog
// that opens (message boxes, error dialogs) is reported with its texts and closed with the next
// scripted dialog answer (Yes, No, OK, Cancel, ...; Cancel when none is left).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.StandIn
{
    public sealed class DialogAnswerer : IDisposable
    {
        private readonly Func<string> _nextAnswer;
        private readonly Action<string> _report;
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        private readonly Timer _timer;

        public DialogAnswerer(Func<string> nextAnswer, Action<string> report)
        {
            _nextAnswer = nextAnswer;
            _report = report;
            _timer = new Timer { Interval = 100 };
            _timer.Tick += (s, e) => Answer();
            _timer.Start();
        }

        private void Answer()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible || !_seen.Add(form)) continue;
                var answer = _nextAnswer() ?? "Cancel";
                _report("[Dialog] " + form.Text + ": " + string.Join(" | ", Texts(form)) + " -> " + answer);
                form.DialogResult = Enum.TryParse(answer, true, out DialogResult r) ? r : DialogResult.Cancel;
            }
        }

        private static IEnumerable<string> Texts(Control control)
        {
            // A message box draws its text itself: read it from the form's field where there is one.
            var field = control.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (field?.GetValue(control) is string text && text.Length > 0) yield return text;
            foreach (Control child in control.Controls)
            {
                if (!(child is Button) && !string.IsNullOrWhiteSpace(child.Text)) yield return child.Text.Trim();
                foreach (var t in Texts(child)) yield return t;
            }
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
