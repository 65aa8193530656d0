// Stand-in for Revit's Autodesk.Revit.DB.Workset (members the BIM Automation API calls): whether it is the default
// workset, and a new user workset of a workshared model.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Workset
    {
        public bool IsDefaultWorkset { get; }

        public static Workset Create(Document document, string name)
        {
            if (!document.IsWorkshared) throw new Exceptions.InvalidOperationException("The document is not workshared.");
            if (!WorksetTable.IsWorksetNameUnique(document, name)) throw new Exceptions.ArgumentException("The workset name " + name + " is not unique.");
            document.CheckModifiable();
            var preview = new WorksetPreview { Id = new WorksetId(document.Worksets.Max(w => w.Id.IntegerValue) + 1), Name = name, Owner = document.Application?.Username ?? string.Empty };
            document.Worksets.Add(preview);
            return new Workset(preview, true, document.Application?.Username);
        }
    }
}
