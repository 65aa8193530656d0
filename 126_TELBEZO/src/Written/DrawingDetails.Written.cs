using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>The plot style names of a drawing (its plot style names dictionary), for the spreadsheets' lists.</summary>
    internal partial class DrawingDetails
    {
        /// <summary>The current drawing's plot styles, or none when they are not to be included.</summary>
        internal static List<string> GetPlotStyles(bool includePlotStyles)
        {
            Database thisDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction trans = thisDB.TransactionManager.StartTransaction())
            {
                return GetPlotStyles(trans, thisDB, includePlotStyles);
            }
        }

        internal static List<string> GetPlotStyles(string drawingPath)
        {
            using (Database thisDB = new Database(false, true))
            {
                try
                {
                    thisDB.ReadDwgFile(drawingPath, FileShare.ReadWrite, false, "");
                }
                catch (System.Exception)
                {
                }

                using (Transaction trans = thisDB.TransactionManager.StartTransaction())
                {
                    return GetPlotStyles(trans, thisDB, true);
                }
            }
        }

        internal static List<string> GetPlotStyles(Transaction tr, Database db, bool includePlotStyles)
        {
            if (!includePlotStyles)
                return new List<string>();
            DBDictionary plotStyles = tr.GetObject(db.PlotStyleNameDictionaryId, OpenMode.ForRead) as DBDictionary;
            return plotStyles.Cast<DBDictionaryEntry>().Select(entry => entry.Key).ToList();
        }
    }
}
