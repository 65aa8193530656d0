/*
 * Collects progress messages from a process in AutoCAD and writes them to the command-line editor.
 * ProcessResult owns a list of ProcessMessage entries, each with a type, text, indent level and
 * creation time. AddProcessMessage appends a new entry and, if an Editor was given at
 * construction, writes it out at once. ShowMessageBox(Editor) later replays the whole list, in the
 * order the entries were added, to any editor.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Internal.DatabaseServices;
using acApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcExceptions = Autodesk.AutoCAD.Runtime.Exception;

using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;


namespace TELBEZO.CIM.SheetGenerator
{
    enum MessageType
    {
        Warning,
        Error,
        Information
    }

    class ProcessMessage
    {
        internal MessageType GetMessageType()
        {
            return _type;
        }

        private void SetMessageType(MessageType t)
        {
            _type = t;
        }

        internal string GetMessage()
        {
            return _message;
        }

        private void SetMessage(string m)
        {
            _message = m;
        }

        internal DateTime GetDateTime()
        {
            return _dt;
        }

        private void SetDateTime(DateTime d)
        {
            _dt = d;
        }

        internal int GetIndentLevel()
        {
            return _indentLevel;
        }

        private void SetIndentLevel(int idn)
        {
            _indentLevel = idn;
        }

        /// <summary>
        /// Fields have only private setters, so a message cannot change after construction; the
        /// timestamp is the moment of creation.
        /// </summary>
        public ProcessMessage(MessageType t, string m , int idn )
        {
            SetMessageType(t);
            SetMessage(m);
            SetIndentLevel(idn);
            SetDateTime(DateTime.Now);
        }

        /// <summary>
        /// Adds five spaces per indent level, then a type prefix. Example: Warning, indent 2, text
        /// "x" gives ten spaces followed by "Warning: x".
        /// </summary>
        public string GetOutputMessage(bool MessagesOnly = false)
        {
            string sMsg = String.Empty;
           
                for (int i = 0; i < GetIndentLevel(); i++)
                    sMsg += "     ";
            

            // Information messages get no prefix, only the indentation.
            if (GetMessageType() == MessageType.Warning || GetMessageType() == MessageType.Error)
            {
                sMsg += GetMessageType().ToString() + ": ";
            }

            return string.Format("{0}{1}", sMsg, GetMessage());
        }

        public void WriteMessageToEditor(Editor e)
        {
            e.WriteMessage(GetOutputMessage() + Environment.NewLine);
        }

        MessageType _type;
        string _message;
        DateTime _dt;
        int _indentLevel;
    }
    class ProcessResult
    {
        /// <summary>
        /// With a null editor, messages are only stored and nothing is written until ShowMessageBox
        /// is called.
        /// </summary>
        public ProcessResult(bool r = true, Editor e = null)
        {
            success = r;
            ProcessMessages = new List<ProcessMessage>();
            _editor = e;
            _dt = DateTime.Now;
        }

        /// <summary>
        /// The message is stored before it is written, so the list holds it even if writing throws.
        /// </summary>
        public void AddProcessMessage(MessageType t, string s, int i = 0)
        {
            ProcessMessage p = new ProcessMessage(t, s, i);
            ProcessMessages.Add(p);
            if (_editor != null)
            {
                p.WriteMessageToEditor(_editor);
            }
        }

        public void ShowMessageBox(Editor e)
        {
            // If this is the editor given at construction, each message appears a second time.
            foreach (ProcessMessage m in ProcessMessages)
            {
                m.WriteMessageToEditor(e);
            }
        }

        public void ShowMessageBox(string sTitle)
        {
          
        }


        /// <summary>
        /// Set only by the constructor or by callers; adding Error messages does not change it.
        /// </summary>
        public bool success;
        public List<ProcessMessage> ProcessMessages;

        readonly Editor _editor;
        readonly DateTime _dt;
    }
}
