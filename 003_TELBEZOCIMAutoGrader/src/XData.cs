/*
 * Tags a child feature line with extended data that names its grading family, its parent line's
 * handle and its own handle, and later checks that tag. AddXDataToChildLine registers the
 * application name through AddRegApp before writing, because AutoCAD requires xdata applications
 * to be in the RegAppTable. CheckIfChildIsOfParentFamily reads the four values back in the order
 * they were written and compares them as strings.
 */
#nullable disable
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    public class XData
    {
        private const string regAppName = "AutoGraderDwg";

        /// <summary>
        /// Returns true only when the child's xdata for this app has at least four values and the
        /// first four match the app name, the family name and the current parent and child handle
        /// strings. The using block disposes the caller's transaction, so the caller must not use
        /// it afterwards.
        /// </summary>
        public static bool CheckIfChildIsOfParentFamily(Transaction transaction, string gradingFamilyName, ObjectId childLineId, ObjectId parentLineId)
        {
            bool result = false;
            using (transaction)
            {
                using (DBObject childObject = childLineId.GetObject(OpenMode.ForRead))
                {
                    // Null means the child has no xdata for this application, which gives false.
                    var resultBuffer = childObject.GetXDataForApplication(regAppName);
                    if (resultBuffer == null)
                    {
                        result = false;
                    }
                    else
                    {
                        using (var parentFeatureLine = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                        {
                            using (var childFeatureLine = childLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                var values = resultBuffer.AsArray();
                                if (values != null && values.Count() >= 4)
                                {
                                    var regAppRead = values[0].Value.ToString();
                                    var gradingFamilyRead = values[1].Value.ToString();
                                    var parentLineRead = values[2].Value.ToString();
                                    var childLineRead = values[3].Value.ToString();
                                    // Handles are compared in the same string form that
                                    // AddXDataToChildLine writes, so the check fails once either
                                    // line's handle differs from the recorded one.
                                    if ((regAppRead == regAppName) && (gradingFamilyRead == gradingFamilyName) && (parentLineRead == parentFeatureLine.Handle.ToString()) && (childLineRead == childFeatureLine.Handle.ToString()))
                                    {
                                        result = true;
                                    }
                                }
                            }
                        }
                    }
                    resultBuffer?.Dispose();
                }
            }

            return result;
        }

        public static void AddXDataToChildLine(string gradingFamilyName, ObjectId childLineId, ObjectId parentLineId)
        {
            using (var trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                AddRegApp(regAppName);
                using (var parentFeatureLine = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    using (var childFeatureLine = childLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // Group code 1001 holds the registered application name and each 1000
                        // holds a string, which is the layout the check above reads.
                        ResultBuffer valPairs =
                            new ResultBuffer(
                                new TypedValue(1001, regAppName),
                                new TypedValue(1000, gradingFamilyName),
                                new TypedValue(1000, parentFeatureLine.Handle.ToString()),
                                new TypedValue(1000, childFeatureLine.Handle.ToString())
                                );
                        using (var entityToAdd = trans.GetObject(childLineId, OpenMode.ForWrite))
                        {
                            // Setting XData replaces this application's earlier xdata on the
                            // child, so tagging the line again overwrites its previous family tag.
                            entityToAdd.XData = valPairs;
                        }
                    }
                }

                trans.Commit();
            }
        }

        /// <summary>
        /// Test to see if a Regapp exists, if not create it
        /// </summary>
        private static void AddRegApp(string name)
        {
            //get current database from ACAD
            var doc = Application.DocumentManager.MdiActiveDocument;
            var ed = doc.Editor;
            var data = doc.Database;
            // This transaction comes from the document's manager; when called from
            // AddXDataToChildLine it is nested, and its commit becomes permanent only when the
            // outer one commits.
            var trans = doc.TransactionManager.StartTransaction();
            using (trans)
            {
                using (var regTab = (RegAppTable) trans.GetObject(data.RegAppTableId, OpenMode.ForRead))
                {
                    //if reg table does not have the regapp let's add to the table
                    if (!regTab.Has(name))
                    {
                        // The table is upgraded for write only when the name is missing.
                        regTab.UpgradeOpen();
                        RegAppTableRecord rec = new RegAppTableRecord {Name = name};
                        regTab.Add(rec);
                        trans.AddNewlyCreatedDBObject(rec, true);
                    }
                }

                trans.Commit();
            }
        }
    }
}
