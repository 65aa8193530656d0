using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Security.Policy;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
#if PNK || D25
using Teigha.Geometry;
#endif

namespace TELBEZO.CIM.SheetGenerator
{
    // MessageType: Enums.cs holds the one kept (with Success and Information, which the callers use).
    internal class ProcessMessage
    {
        /// <summary>
        /// The type of message. Debug messages in particular are not always appropriate to display to the user, since
        /// they are used for logging and debugging.
        /// </summary>
        internal MessageType Type { get; private set; }

        /// <summary>
        /// The text of the message.
        /// </summary>
        internal string Text { get; private set; }

        /// <summary>
        /// The time when the message was created.
        /// </summary>
        internal DateTime Time { get; private set; }

        internal int IndentationLevel { get; private set; }

        internal ProcessMessage(MessageType type, string text, int indentationLevel)
        {
            Type = type;
            Text = text;
            IndentationLevel = indentationLevel;
            Time = DateTime.Now;
        }

        internal string GetDisplayText(bool includeTime = false)
        {
            string str = string.Empty;

            for (int i = 0; i < IndentationLevel; i++)
                str = $"{str}   ";

            if (Type == MessageType.Error || Type == MessageType.Warning)
                str = $"{str}{Type.ToString()}: ";

            return $"{str}{Text}";
        }

        /// <summary>
        /// Sends the message to the command line in AutoCAD.
        /// </summary>
        internal void Post(Editor editor)
        {
            editor.WriteMessage(GetDisplayText() + Environment.NewLine);
        }
    }
}
