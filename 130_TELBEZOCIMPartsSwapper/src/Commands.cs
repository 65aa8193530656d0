using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

[assembly: CommandClass(typeof(TELBEZO.CIM.PartsSwapper.Commands))]
namespace TELBEZO.CIM.PartsSwapper
{
    /// <summary>Opens the parts swapper window (no folder holds its command; written from MainForm's constructor).</summary>
    public class Commands
    {
        /// <summary>The window works in one transaction on the active drawing; its constructor checks the licence.</summary>
        [CommandMethod("PARTSSWAPPER")]
        public static void PartsSwapper()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            using (Transaction tx = doc.Database.TransactionManager.StartTransaction())
            using (MainForm form = new MainForm(doc.Editor, tx, doc.Database))
            {
                form.ShowDialog();
                tx.Commit();
            }
        }
    }
}
