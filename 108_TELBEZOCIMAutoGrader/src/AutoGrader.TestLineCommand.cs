/*
 * Adds a test command that draws two crossing lines and a circle in model space, commits them, and
 * hands them as a selection set to a command run through the editor. It then runs the same command
 * again with numbers in place of the selection. The command works on the active document, and the
 * transaction is committed before either editor command runs.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Exception = System.Exception;
using CloseToleranceDialog = TELBEZO.CIM.AutoGrader.CloseToleranceDialog_v4_0;
using LiveCharts;
using AppLicensing;
using System.Windows.Shapes;
using Autodesk.AutoCAD.Geometry;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.Util;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        //Just functions as testing code for the moment.
        [CommandMethod("GenerateTestLine")]
        public static void GenerateTestLine()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            if (doc == null)
            {
                // With no active document there is no database or editor to use, so the command
                // does nothing.
                return;
            }
            Database db = doc.Database;
            Editor ed = doc.Editor;

            // Collects the ids of the new entities. It stays empty when model space can't be
            // opened, which then gives an empty selection set.
            ObjectIdCollection collection = new ObjectIdCollection();

            //Adding simple autocad commands to check this doesn't resolve to null.
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTableRecord bt = tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite) as BlockTableRecord;
                if (bt != null)
                {
                    // The two lines are the diagonals of the 10 by 10 square from (0,0) to (10,10)
                    // and cross at (5,5). That is also the circle's centre, so its radius of 5
                    // touches each side of the square.
                    Autodesk.AutoCAD.DatabaseServices.Line line1 = new Autodesk.AutoCAD.DatabaseServices.Line(new Point3d(0, 0, 0), new Point3d(10, 10, 0));
                    Autodesk.AutoCAD.DatabaseServices.Line line2 = new Autodesk.AutoCAD.DatabaseServices.Line(new Point3d(0, 10, 0), new Point3d(10, 0, 0));
                    Autodesk.AutoCAD.DatabaseServices.Circle circle = new Autodesk.AutoCAD.DatabaseServices.Circle(new Point3d(5, 5, 0), Vector3d.ZAxis, 5);
                    collection.Add(bt.AppendEntity(line1));
                    collection.Add(bt.AppendEntity(line2));
                    collection.Add(bt.AppendEntity(circle));
                    // Each appended entity is registered with the transaction so that it is saved
                    // on commit.
                    tr.AddNewlyCreatedDBObject(line1, true);
                    tr.AddNewlyCreatedDBObject(line2, true);
                    tr.AddNewlyCreatedDBObject(circle, true);
                }
                tr.Commit();

                // SelectionSet.FromObjectIds takes an array, so the collection is copied into one
                // first.
                ObjectId[] idArray = new ObjectId[collection.Count];
                collection.CopyTo(idArray, 0);
                SelectionSet acSSet = SelectionSet.FromObjectIds(idArray);

                // The trailing empty string ends the object selection for the command.
                ed.Command(Resources.AutoGrader_CatModel, Resources.AutoGrader_All,
                    Resources.AutoGrader_Point, acSSet,
                    "");

                // The same command arguments are repeated, but the numbers 1, 1 and 0 take the
                // place of the selection set.
                ed.Command(Resources.AutoGrader_CatModel, Resources.AutoGrader_All,
                    Resources.AutoGrader_Point, 1, 1, 0);
            }
        }

        /// <summary>
        /// The body is empty, so construction only runs ProgressReporter's parameterless
        /// constructor.
        /// </summary>
        public AutoGrader()
        {
        }
    }
}
