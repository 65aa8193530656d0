// Stand-in for Autodesk.AutoCAD.EditorInput.SelectionTextInputEventArgs and its handler delegate.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void SelectionTextInputEventHandler(object sender, SelectionTextInputEventArgs e);

    public class SelectionTextInputEventArgs : EventArgs
    {
        public SelectionTextInputEventArgs(string input) { Input = input; }

        public string Input { get; }
        internal List<ObjectId> Added { get; } = new List<ObjectId>();

        public void AddObjects(ObjectId[] ids) => Added.AddRange(ids);
    }
}
