// Stand-in for Revit's Autodesk.Revit.DB.Document (members ParameterJammer calls): loading an edited family document
// into a project. The stand-in keeps each loaded family as a family file, so the edited family is written to a file of
// its own in the temp folder, loaded like any family file and kept as the family's file from then on.
using System;
using System.IO;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        public Family LoadFamily(Document targetDocument, IFamilyLoadOptions familyLoadOptions)
        {
            if (!IsFamilyDocument) throw new Exceptions.InvalidOperationException("Only a family document can be loaded into another document.");
            if (targetDocument == null) throw new Exceptions.ArgumentNullException(nameof(targetDocument));
            string file = Path.Combine(Path.GetTempPath(), "Revit families", Guid.NewGuid().ToString("N"), Title + ".rfa");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, ToJson());
            Family family;
            using (Transaction transaction = new Transaction(targetDocument, "Load family"))
            {
                transaction.Start();
                if (!targetDocument.LoadFamily(file, familyLoadOptions, out family)) family = targetDocument.FindFamily(file);
                family.FilePath = file;
                transaction.Commit();
            }
            return family;
        }
    }
}
