using Autodesk.AutoCAD.EditorInput;
using System;
using System.Collections.Generic;

namespace TELBEZO.CIM.SheetGenerator
{
    class ProcessResult
    {
        internal bool Success;
        internal List<ProcessMessage> Messages;

        private readonly Editor _Editor = null;
        private readonly DateTime _LastTimePosted;

        /// <summary>
        /// When an editor is given, every message added is also written to the command line at
        /// once. PostMessages can replay the full list later.
        /// </summary>
        internal ProcessResult(bool initialSuccessValue = true, Editor editorToPostMessageImmediately = null)
        {
            Success = initialSuccessValue;
            Messages = new List<ProcessMessage>();
            _Editor = editorToPostMessageImmediately;
            _LastTimePosted = DateTime.Now;
        }

        /// <summary>
        /// Use this method to add messages, instead of adding them to the Messages List directly.<br/>
        /// If desired messages can be posted to the command line in AutoCAD as they get added.
        /// </summary>
        internal void AddMessage(MessageType type, string text, int indentationLevel = 0)
        {
            var message = new ProcessMessage(type, text, indentationLevel);
            // The message is kept even when posted immediately, so Messages always holds the
            // complete history.
            Messages.Add(message);

            if (_Editor != null)
                message.Post(_Editor);
        }

        internal void PostMessages(Editor editor)
        {
            foreach(var message in Messages)
                message.Post(editor);
        }

        internal void PostTime(string tag)
        {
        }
    }
}
