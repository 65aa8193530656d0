using System;
using System.Collections.Generic;
using TELBEZO.Wpf.Shared.Exceptions;

namespace TELBEZO.Tests.Acad
{
    /// <summary>The add-in's exception handler in the tests: keeps what it would show ("action: message").</summary>
    internal sealed class ShownExceptions : IExceptionHandler
    {
        internal readonly List<string> Shown = new List<string>();
        public void Show(Exception ex, string actionBeingTaken = null, System.Windows.Forms.IWin32Window ownerWindow = null) => Shown.Add(actionBeingTaken + ": " + ex.Message);
        public void Show(Exception ex, string actionBeingTaken, string title, System.Windows.Forms.IWin32Window ownerWindow = null) => Shown.Add(actionBeingTaken + ": " + ex.Message);
    }
}
