using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Surface = Autodesk.Civil.DatabaseServices.Surface;

namespace TELBEZO.CIM.StructureTagger
{
    public partial class Commands
    {
        /// <summary>
        /// Writes the dialog's structure values to every selected structure in one transaction of
        /// the editor's drawing. With withReferences false the surface and alignment names are not
        /// looked up; with true the drawing's surfaces and alignments are offered to the lookup.
        /// </summary>
        internal static void EventuallyChangeStructureDialog(Editor editor, MainForm mainForm, bool withReferences)
        {
            using (Transaction transaction = editor.Document.Database.TransactionManager.StartTransaction())
            {
                CivilDocument cDoc = CivilApplication.ActiveDocument;
                List<Surface> surfaces = withReferences ? GetSurfaces(cDoc, transaction) : new List<Surface>();
                List<Alignment> alignments = withReferences ? GetAlignments(cDoc, transaction) : new List<Alignment>();

                foreach (Structure selected in mainForm.selectedStructures)
                {
                    Structure str = (Structure)transaction.GetObject(selected.ObjectId, OpenMode.ForWrite, false, true);
                    EventuallyChangeStructureDialog(transaction, mainForm, surfaces, alignments, str);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Writes the dialog's pipe values (inner diameter, reference surface and alignment, notes)
        /// to the selected pipes. Pipes whose material field is read-only are kept in
        /// mainForm.excludedPipes and left unchanged.
        /// </summary>
        internal static void EventuallyChangePipeDialog(Editor editor, MainForm mainForm)
        {
            mainForm.excludedPipes = FilterReadOnlyPipes(mainForm.selectedPipes);

            using (Transaction transaction = editor.Document.Database.TransactionManager.StartTransaction())
            {
                CivilDocument cDoc = CivilApplication.ActiveDocument;
                List<Surface> surfaces = GetSurfaces(cDoc, transaction);
                List<Alignment> alignments = GetAlignments(cDoc, transaction);
                double diameter;
                bool newDiameter = double.TryParse(mainForm.pipeDiameterCombo.Text, out diameter);

                foreach (Pipe selected in mainForm.selectedPipes.Except(mainForm.excludedPipes))
                {
                    Pipe pipe = (Pipe)transaction.GetObject(selected.ObjectId, OpenMode.ForWrite, false, true);
                    PartDataRecord pPart = pipe.PartData;
                    if (newDiameter)
                    {
                        try
                        {
                            pPart.GetDataFieldBy(PartContextType.PipeInnerDiameter).Value = diameter;
                        }
                        catch
                        {
                        }
                    }
                    pipe.PartData = pPart;

                    Surface s2 = surfaces.FirstOrDefault(s => string.Equals(s.Name, mainForm.pipeSizeCombo.Text, System.StringComparison.InvariantCultureIgnoreCase));
                    if (!string.Equals(mainForm.pipeSizeCombo.Text, Common.AppDataFolder) && s2 != null)
                    {
                        pipe.RefSurfaceId = s2.Id;
                    }
                    Alignment a = alignments.FirstOrDefault(c => string.Equals(c.Name, mainForm.pipeTypeCombo.Text, System.StringComparison.InvariantCultureIgnoreCase));
                    if (!string.Equals(mainForm.pipeTypeCombo.Text, Common.AppDataFolder) && a != null)
                    {
                        pipe.RefAlignmentId = a.Id;
                    }
                    if (mainForm.PipeNotesText().Length > 1)
                    {
                        pipe.Description = mainForm.PipeNotesText();
                    }
                }

                transaction.Commit();
            }
        }
    }
}
