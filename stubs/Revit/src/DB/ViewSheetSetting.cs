// Stand-in for Revit's Autodesk.Revit.DB.ViewSheetSetting: the view sheet set a print uses; the in-session set can be saved under a name.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ViewSheetSetting
    {
        private readonly Document document;
        private IViewSheetSet current;

        internal ViewSheetSetting(Document document) { this.document = document; }

        public InSessionViewSheetSet InSession { get; } = new InSessionViewSheetSet();

        public IViewSheetSet CurrentViewSheetSet { get => current ?? InSession; set => current = value; }

        /// <summary>Saves the in-session views under a new name, as a view sheet set element.</summary>
        public bool SaveAs(string newName)
        {
            if (document.Elements.OfType<ViewSheetSet>().Any(s => s.Name == newName)) return false;
            ViewSheetSet saved = new ViewSheetSet { Name = newName };
            document.Add(saved);
            saved.Views = InSession.Views;
            current = saved;
            return true;
        }

        /// <summary>Saves the views of the current set into it.</summary>
        public bool Save()
        {
            if (CurrentViewSheetSet is ViewSheetSet saved) { saved.Views = InSession.Views; return true; }
            return false;
        }

        /// <summary>Deletes the current saved set; the in-session set becomes current.</summary>
        public bool Delete()
        {
            if (!(CurrentViewSheetSet is ViewSheetSet saved)) return false;
            document.Delete(saved.Id);
            current = null;
            return true;
        }
    }
}
