/*
 * Extends the line type model with state for an import list: the name it had when loaded, a status
 * text and a selection flag. Each of these raises change notifications for bound views.
 * RotationType reports one shared value across the shape and text segments, or null when they
 * differ.
 */
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.LinetypeManager
{
    partial class ImportedLinetype : Linetype
    {
        static internal string Entire = "Весь файл";
        static internal string CurrentDrawing = "Текущий файл";

        private readonly string originalName;
        private string status = "Готов к импорту";
        private bool isSelected = false;
        static internal string AlLinetype = "Любой";

        internal ImportedLinetype(Document doc, ObjectId id) : base(doc, id)
        {
            // Captured once at construction so OriginalName still reports the loaded name if Name
            // changes later.
            originalName = this.Name;
            IsChecked = true;
        }

        internal ImportedLinetype(string name, string path) : base(name, path)
        {
            originalName = this.Name;
            IsChecked = true;
        }
        public string OriginalName { get { return originalName; } }
        public string Status {
            get{ return status; }
            set{
                status = value;
                RaisePropertyChanged("Status");
            }
        }

        /// <summary>
        /// Yields null when rotation is undetermined, when there are no shape or text segments, or
        /// when their values differ. For values "A", "A" it yields "A"; for "A", "B" it yields
        /// null.
        /// </summary>
        public string RotationType 
        {
            get {
                if (IsUndeterminedRotation)
                {
                    return null;
                }

                // Each text and shape segment gives the key of its rotation's kind.
                var rotationTypes = Segments.Where(s => s.IsShapeOrText).Select(s => s.GetSegmentPropertyByName(LinetypeConstants.Color).Value).ToArray();
                if (0 == rotationTypes.Length)
                {
                    return null;
                }

                var firstType = rotationTypes.First();
                if (rotationTypes.All(t => t == firstType))
                {
                    return firstType;
                }
                return null;
            }
            set
            {
                // HasRotation is notified as well, so bindings to it re-read after the change.
                SetRotationType(value);
                RaisePropertyChanged("RotationType");
                RaisePropertyChanged("HasRotation");
            }
        }

        public bool IssSelected {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                RaisePropertyChanged("IssSelected");
            }
        }
    }
}
