/*
 * Collects drawing objects into shared ObjectType lists from the current drawing, selected xrefs
 * and other DWG files, and offers helpers for picking tables, switching layouts and highlighting
 * nested picks. GetObjects drives the collection: it fills objectTypes through the database-level
 * GetObjects overload for each source. For layout-limited searches it then hands the same lists to
 * LimitToLayout, which removes entries whose extents fall outside the chosen viewports. Viewport
 * outlines come from GetViewportBoundary as a 2D polygon plus the matrix that projects world
 * points into the polygon's coordinates. The table helpers read the pickfirst set or prompt
 * through SelectObject, and return DWDBObject wrappers built over the database's DatabaseInfo.
 */
namespace TELBEZO.CIM.DataWizard
{
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;
    using TELBEZO;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Media;

    internal partial class DataWizard : AddinHelper
    {
        /// <summary>
        /// Errors do not escape this method. Failures reading or searching an extra drawing are
        /// gathered into a list and shown in one message at the end, and any other exception is
        /// reported through Common.ShowException. objectTypes is changed in place and is the only
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void GetObjects(DataWizardSourcesSettings sourceSettings, List<ObjectType> objectTypes, ProgressEventArgs e)
        {
            // The list filters xref databases by drawing name further down: an xref is searched
            // only when its name was listed in IncludedXRefNames or equals the literal entry added
            // for the current drawing.
            List<string> sourceNames = new List<string>();
            if (sourceSettings.IncludeCurrentDrawingDirectlyHostedObjects)
            {
                sourceNames.Add("Current Drawing");
            }
            if (sourceSettings.IncludeXRefs)
            {
                foreach (string str in sourceSettings.IncludedXRefNames)
                {
                    sourceNames.Add(str);
                }
            }
            try
            {
                if (sourceSettings.IncludeCurrentDrawingDirectlyHostedObjects || sourceSettings.IncludeXRefs)
                {
                    // The current drawing's database and its DatabaseInfo are built once and
                    // shared by the direct search and the xref lookup.
                    Database database = TELBEZO.CIM.DataWizard.DataWizard.CurrentDocument.Database;
                    DatabaseInfo databaseInfo = new DatabaseInfo(database);
                    if (sourceSettings.IncludeCurrentDrawingDirectlyHostedObjects)
                    {
                        GetObjects(database, databaseInfo, objectTypes, true);
                    }
                    if (sourceSettings.IncludeXRefs)
                    {
                        // Only xrefs whose file name, reduced by GetDrawingName, appears in
                        // sourceNames are searched. Each comes with its own DatabaseInfo, whose
                        // matrix LimitToLayout later applies to that xref's object corners.
                        IEnumerable<Tuple<Database, DatabaseInfo>> list = GetXrefDatabases(database, databaseInfo).Where<Tuple<Database, DatabaseInfo>>(t => sourceNames.Contains(t.Item1.Filename.GetDrawingName()));
                        foreach (Tuple<Database, DatabaseInfo> tuple in list)
                        {
                            Database item = tuple.Item1;
                            DatabaseInfo databaseInfo3 = tuple.Item2;
                            GetObjects(item, databaseInfo3, objectTypes, true);
                        }
                    }
                    // Layout filtering applies to the objects gathered so far. The other-drawings
                    // search below runs only under a different SearchMethod value, so the two
                    // never combine.
                    if (sourceSettings.SearchMethod == SearchMethod.LimitToLayout)
                    {
                        LimitToLayout(sourceSettings, objectTypes);
                    }
                }
                if (sourceSettings.SearchMethod == SearchMethod.IncludeOtherDrawings)
                {
                    // num2 counts processed drawings for the progress report, and list2 collects
                    // one error line per failing file.
                    int num2 = 0;
                    List<string> list2 = new List<string>();
                    foreach (string str3 in sourceSettings.IncludedOtherDrawings)
                    {
                        // Each file gets its own side database, built without default contents and
                        // without a document. The using block disposes it after the search,
                        // whether or not reading worked.
                        using (Database database3 = new Database(false, true))
                        {
                            if (File.Exists(str3))
                            {
                                // flag separates a read failure from a search failure, so each
                                // gets its own message and the search is skipped when the read
                                // failed.
                                bool flag = false;
                                try
                                {
                                    database3.ReadDwgFile(str3, FileOpenMode.OpenForReadAndAllShare, true, null);
                                    flag = true;
                                }
                                catch (System.Exception exc)
                                {
                                    list2.Add("Error reading file " + str3 + ". Exception:" + exc.Message);
                                }
                                if (flag)
                                {
                                    try
                                    {
                                        GetObjects(database3, new DatabaseInfo(database3), objectTypes, true);
                                        // CloseInput(true) is reached only when the search
                                        // finished without throwing.
                                        database3.CloseInput(true);
                                    }
                                    catch (System.Exception exception2)
                                    {
                                        list2.Add("Error searching file " + str3 + ". Exception:" + exception2.Message);
                                    }
                                }
                            }
                            else
                            {
                                list2.Add("Error reading file " + str3 + ". File not found.");
                            }
                        }
                        // Progress runs from 10 to 100 across the files using integer division:
                        // with three drawings the reports are 10+30=40, 10+60=70 and 10+90=100.
                        // The count is at least one inside this loop, so the division cannot be by
                        // zero.
                        if (e != null)
                        {
                            num2++;
                            AddinHelper.OnProgressEvent(e, "DataWizard2018", str3, 10 + ((90 * num2) / sourceSettings.IncludedOtherDrawings.Count));
                        }
                    }
                    if (list2.Count > 0)
                    {
                        string msg = "There were errors reading some file(s):" + Environment.NewLine;
                        int num3 = 0;
                        foreach (string str4 in list2)
                        {
                            num3++;
                            // At most five error lines are listed when there are seven or more.
                            // With seven errors the loop appends five lines, then on the sixth
                            // writes "And 2 more ..." and stops, while exactly six errors are all
                            // shown.
                            if ((num3 > 5) && (list2.Count > 6))
                            {
                                msg = msg + Environment.NewLine + $"And {list2.Count - 5} more ...";
                                break;
                            }
                            else
                            {
                                msg = msg + Environment.NewLine + str4;
                            }
                        }
                        MessageBox.Show(msg, "DataWizard 2018", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
            catch (System.Exception exception3)
            {
                Common.ShowException(exception3, "Error fetching objects.", null);
            }
        }

        /// <summary>
        /// Removes from each ObjectType every object not visible through the selected viewport or
        /// viewports. In model space the single viewport from the settings is used; for a
        /// paper-space layout, its floating viewports are used. If the model-space viewport cannot
        /// be found the method returns before filtering, leaving the lists unchanged and disposing
        /// the transaction without a commit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LimitToLayout(DataWizardSourcesSettings settings, List<ObjectType> objectTypes)
        {
            List<Tuple<List<Point2d>, Matrix3d>> screenPaths = new List<Tuple<List<Point2d>, Matrix3d>>();

            Transaction transaction = TELBEZO.CIM.DataWizard.DataWizard.CurrentDocument.TransactionManager.StartTransaction();
            try
            {
                if (settings.IsModelSpace())
                {
                    Autodesk.AutoCAD.DatabaseServices.Viewport viewport = settings.GetViewport(transaction, TELBEZO.CIM.DataWizard.DataWizard.CurrentDocument.Database);
                    if (viewport == null)
                    {
                        return;
                    }
                    screenPaths.Add(GetViewportBoundary(transaction, viewport));
                }
                else
                {
                    ObjectId id = settings.GetLayoutObjectId(transaction, TELBEZO.CIM.DataWizard.DataWizard.CurrentDocument.Database);
                    using (Autodesk.AutoCAD.DatabaseServices.Layout layout = transaction.GetObject(id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Layout)
                    {
                        // The first id from GetViewports is skipped; in AutoCAD that entry is the
                        // layout's own paper-space viewport, so only floating viewports contribute
                        // outlines.
                        screenPaths.AddRange(from Autodesk.AutoCAD.DatabaseServices.ObjectId vId in layout.GetViewports().Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>().Skip<Autodesk.AutoCAD.DatabaseServices.ObjectId>(1)
                                             let viewport = transaction.GetObject(vId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Viewport
                                             select GetViewportBoundary(transaction, viewport));
                    }
                }
                foreach (ObjectType type in objectTypes)
                {
                    // Walks backwards so RemoveAt(i) only shifts entries that were already
                    // checked.
                    for (int i = type.Objects.Count - 1; i > -1; i--)
                    {
                        DWDBObject dwObject = type.Objects[i];
                        using (Entity entity = transaction.GetObject(dwObject.ObjectId, OpenMode.ForRead) as Entity)
                        {
                            bool flag = false;
                            try
                            {
                                Extents3d visibleType = entity.GeometricExtents;
                                // The eight corners of the box from GeometricExtents, in the
                                // coordinates of the object's own database.
                                List<Point3d> list = new List<Point3d>
                            {
                                visibleType.MinPoint,
                                new Point3d(visibleType.MinPoint.X, visibleType.MinPoint.Y, visibleType.MaxPoint.Z),
                                new Point3d(visibleType.MinPoint.X, visibleType.MaxPoint.Y, visibleType.MaxPoint.Z),
                                new Point3d(visibleType.MinPoint.X, visibleType.MaxPoint.Y, visibleType.MinPoint.Z),
                                visibleType.MaxPoint,
                                new Point3d(visibleType.MaxPoint.X, visibleType.MinPoint.Y, visibleType.MaxPoint.Z),
                                new Point3d(visibleType.MaxPoint.X, visibleType.MinPoint.Y, visibleType.MinPoint.Z),
                                new Point3d(visibleType.MaxPoint.X, visibleType.MaxPoint.Y, visibleType.MinPoint.Z)
                            };
                                List<Point3d> corners = list;
                                foreach (Tuple<List<Point2d>, Matrix3d> tuple in screenPaths)
                                {
                                    List<Point2d> item = tuple.Item1;
                                    Matrix3d matrixd2 = tuple.Item2;
                                    bool flag2 = false;
                                    bool flag3 = false;
                                    foreach (Point3d pointd in corners)
                                    {
                                        // Each corner is first moved by the object's DatabaseInfo
                                        // matrix, then projected by the viewport matrix and
                                        // flattened to 2D before the point-in-polygon test.
                                        Point3d pointd2 = pointd.TransformBy(dwObject.DatabaseInfo.TransformationMatrix);
                                        Point2d item2 = pointd2.TransformBy(matrixd2).To2d();
                                        // flag2 becomes true if any corner is inside, and flag3 if
                                        // any corner is outside.
                                        flag2 = flag2 || PolygonFunctions.IsPointInPolygon(item, item2);
                                        flag3 = flag3 || !PolygonFunctions.IsPointInPolygon(item, item2);
                                    }
                                    // An object is kept when at least one corner is inside and
                                    // either no corner is outside or LayoutPartiallyVisibleObjects
                                    // is set. For example, three corners inside and five outside
                                    // survive only with that setting. The first viewport that
                                    // keeps the object ends the viewport loop.
                                    flag = flag2 && (!flag3 || settings.LayoutPartiallyVisibleObjects);
                                    if (flag)
                                    {
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                            }
                            // Any failure while testing leaves flag false, so the object is
                            // removed. Examples are an entity with no extents or an id that does
                            // not open as an Entity.
                            if (!flag)
                            {
                                type.Objects.RemoveAt(i);
                            }
                        }
                    }
                }
                transaction.Commit();
            }
            finally
            {
                if (transaction != null)
                {
                    transaction.Dispose();
                }
            }
        }

        /// <summary>
        /// Opens the viewport through ObjectId.GetObject rather than through the passed
        /// transaction, then delegates to the Viewport overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Tuple<List<Point2d>, Matrix3d> GetViewportBoundary(Transaction transaction, Autodesk.AutoCAD.DatabaseServices.ObjectId viewportId)
        {
            using (Autodesk.AutoCAD.DatabaseServices.Viewport viewport = viewportId.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Viewport)
            {
                return GetViewportBoundary(transaction, viewport);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Tuple<List<Point2d>, Matrix3d> GetViewportBoundary(Transaction transaction, Autodesk.AutoCAD.DatabaseServices.Viewport viewPort)
        {
            // PreMultiplyBy makes the product apply the WCS2DCS matrix first and DCS2PSDCS second.
            // One transform therefore takes a world point into the coordinates of the viewport's
            // CenterPoint and clip polyline, which the outline below uses.
            Matrix3d matrix = viewPort.WCS2DCS().PreMultiplyBy(viewPort.DCS2PSDCS());
            List<Point2d> list;
            // A viewport clipped by a polyline uses that polyline's vertices as its boundary;
            // otherwise, other clip entities included, its rectangle is used.
            if (viewPort.NonRectClipOn && (viewPort.NonRectClipEntityId != Autodesk.AutoCAD.DatabaseServices.ObjectId.Null) &&
                viewPort.NonRectClipEntityId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
            {
                list = new List<Point2d>();
                using (Polyline polyline = transaction.GetObject(viewPort.NonRectClipEntityId, OpenMode.ForRead) as Polyline)
                {
                    // Only vertex positions are taken, in the polyline's own vertex order.
                    for (int i = 0; i < polyline.NumberOfVertices; i++)
                    {
                        list.Add(polyline.GetPoint2dAt(i));
                    }
                }
            }
            else
            {
                Point2d pointd = viewPort.CenterPoint.To2d();
                // pointd2 is the lower-left corner, and the outline goes counter-clockwise from
                // it. For example, center (10,5), width 4 and height 2 give (8,4), (12,4), (12,6),
                // (8,6).
                Point2d pointd2 = pointd - new Vector2d(viewPort.Width / 2.0, viewPort.Height / 2.0);
                list = new List<Point2d>
                {
                    pointd2,
                    pointd2 + (Vector2d.XAxis.MultiplyBy(viewPort.Width)),
                    (pointd2 + Vector2d.XAxis.MultiplyBy(viewPort.Width)) + Vector2d.YAxis.MultiplyBy(viewPort.Height),
                    pointd2 + Vector2d.YAxis.MultiplyBy(viewPort.Height)
                };
            }
            return Tuple.Create<List<Point2d>, Matrix3d>(list, matrix);
        }

        /// <summary>
        /// Returns the layout that was current before the call so the caller can switch back. The
        /// layout only changes when a non-blank name differs from the current one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string SetCurrentLayout(string layoutName)
        {
            string currentLayoutName = LayoutManager.Current.CurrentLayout;
            if (!string.IsNullOrWhiteSpace(layoutName) && (LayoutManager.Current.CurrentLayout != layoutName))
            {
                LayoutManager.Current.CurrentLayout = layoutName;
            }
            return currentLayoutName;
        }

        /// <summary>
        /// Does nothing unless the prompt result is OK. Otherwise it builds a full subentity path
        /// for the picked nested entity, then highlights or unhighlights it through the entity at
        /// the head of the path inside a committed transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HighlightNestedEntity(Document document, Autodesk.AutoCAD.EditorInput.PromptNestedEntityResult result, bool highlight = true)
        {
            if (result.Status == PromptStatus.OK)
            {
                ObjectId[] containers = result.GetContainers();
                ObjectId objectId = result.ObjectId;
                int length = containers.Length;
                ObjectId[] ids = new ObjectId[length + 1];
                // The containers are copied in reverse order and the picked entity is placed last.
                // Containers [B, A] with picked entity E give ids [A, B, E]; with no containers
                // the path is just [E].
                for (int i = 0; i < length; i++)
                {
                    ObjectId value = (ObjectId)containers.GetValue(length - i - 1);
                    ids.SetValue(value, i);
                }
                ids.SetValue(objectId, length);
                Autodesk.AutoCAD.DatabaseServices.SubentityId subentId = new Autodesk.AutoCAD.DatabaseServices.SubentityId(Autodesk.AutoCAD.DatabaseServices.SubentityType.Null, IntPtr.Zero);
                Autodesk.AutoCAD.DatabaseServices.FullSubentityPath path = new Autodesk.AutoCAD.DatabaseServices.FullSubentityPath(ids, subentId);
                using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = document.TransactionManager.StartTransaction())
                {
                    // The highlight call goes to ids[0], the first entry of the path.
                    ObjectId id = (ObjectId)ids.GetValue(0);
                    Entity entity = (Entity)transaction.GetObject(id, OpenMode.ForRead);
                    if (highlight)
                    {
                        entity.Highlight(path, false);
                    }
                    else
                    {
                        entity.Unhighlight(path, false);
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Returns the style name of a table the user picks, or an empty string when nothing is
        /// selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSelectedTableStyleName(Document document)
        {

            string styleName = string.Empty;
            DWDBObject obj2 = SelectTable(document);
            if (obj2 != null)
            {
                using (Transaction transaction = document.TransactionManager.StartTransaction())
                {
                    using (Autodesk.AutoCAD.DatabaseServices.Table table = transaction.GetObject(obj2.ObjectId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Table)
                    {
                        // The style object is disposed in the finally block once its name has been
                        // read.
                        Autodesk.AutoCAD.DatabaseServices.TableStyle tableStyle = table.TableStyle.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.TableStyle;
                        try
                        {
                            styleName = tableStyle.Name;
                        }
                        finally
                        {
                            if (tableStyle != null)
                            {
                                ((IDisposable)tableStyle).Dispose();
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
            return styleName;
        }

        /// <summary>
        /// Prompts once for a Table, passing no current object and false for allowLockedLayer; the
        /// picked point is discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DWDBObject SelectTable(Document document)
        {
            Point3d pickedPoint;
            return SelectObject<Autodesk.AutoCAD.DatabaseServices.Table>(document, "Select the table to add row(s)", "Nothing selected", null, false, out pickedPoint);
        }

        /// <summary>
        /// Looks for tables in the pickfirst selection and returns the first one, wrapped with the
        /// current database's info. The implied selection is cleared in every case. When
        /// landingPreselectedOnly is true and no table was preselected, it falls back to an
        /// interactive pick; otherwise it can return null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DWDBObject GetPreselectedTable(Document document, bool landingPreselectedOnly)
        {
            List<DWDBObject> list = new List<DWDBObject>();
            PromptSelectionResult result = document.Editor.SelectImplied();
            if ((result != null) && (result.Status == PromptStatus.OK))
            {
                RXClass class2 = RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Table));
                using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = document.TransactionManager.StartTransaction())
                {
                    foreach (Autodesk.AutoCAD.EditorInput.SelectedObject obj2 in result.Value)
                    {
                        // Only entries whose class derives from Table are kept; other selected
                        // objects are ignored.
                        if (obj2.ObjectId.ObjectClass.IsDerivedFrom(class2))
                        {
                            list.Add(new DWDBObject(new DatabaseInfo(document.Database), obj2.ObjectId));
                        }
                    }
                    transaction.Commit();
                }
            }
            document.Editor.SetImpliedSelection(new Autodesk.AutoCAD.DatabaseServices.ObjectId[0]);
            if (landingPreselectedOnly && (list.Count == 0))
            {
                return SelectTable(document);
            }
            return list.FirstOrDefault<DWDBObject>();
        }

        /// <summary>
        /// Wraps GetObject with a one-element type list built from TEntity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DWDBObject SelectObject<TEntity>(Document document, string prompt, string rejectMessage, DWDBObject currentObject, bool allowLockedLayer, out Point3d pickedPoint)
        {
            return GetObject(document, new List<Type> { typeof(TEntity) }, prompt, rejectMessage, currentObject, allowLockedLayer, out pickedPoint);
        }

        /// <summary>
        /// Builds prompt options whose reject message and locked-layer permission come straight
        /// from the arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PromptEntityOptions CreateEntityOptions(string prompt, string rejectMessage, bool allowLockedLayer)
        {
            PromptEntityOptions options = new PromptEntityOptions(prompt);
            options.SetRejectMessage(rejectMessage);
            options.AllowObjectOnLockedLayer = allowLockedLayer;
            return options;
        }
    }
}
