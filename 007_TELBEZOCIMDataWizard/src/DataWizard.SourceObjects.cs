/*
 * Collects drawing objects for the data wizard from the current drawing, its selected xrefs and
 * other drawing files on disk, then trims them to what a layout or viewport shows, and offers
 * interactive pickers for tables and other entities. RefreshSourceData clears the Objects list of
 * each checked object type, GetObjects fills those lists through per-database overloads,
 * FilterObjectsByGeometryAnalysis optionally removes entities outside viewport polygons built by
 * GetViewportPolygon, and UpdateFilteredObjects then reapplies every filter. The picking path runs
 * through GetAnObject, which re-prompts until a valid entity is chosen or the prompt is cancelled.
 * Most methods work against the shared static Document.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using telbezoShared = TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.DataWizard
{
    internal partial class DataWizard : ProgressReporter
    {
        /// <summary>
        /// Maps each table style name to its ObjectId by reading the current drawing's table style
        /// dictionary inside a short read-only transaction. Adding the same key twice would throw,
        /// so the result depends on the dictionary's entry names being distinct.
        /// </summary>
        private static Dictionary<string, ObjectId> GetTableStylesDictionary()
        {
            Dictionary<string, ObjectId> result = new Dictionary<string, ObjectId>();
            // The transaction is committed even though nothing is modified, so the read ends
            // normally rather than through an abort on dispose.
            using (Transaction objTrans = Document.TransactionManager.StartTransaction())
            using (DBDictionary dicTableStyles = objTrans.GetObject(Document.Database.TableStyleDictionaryId, OpenMode.ForRead) as DBDictionary)
            {
                foreach (DBDictionaryEntry entry in dicTableStyles)
                {
                    result.Add(entry.Key, entry.Value);
                }
                objTrans.Commit();
            }
            return result;
        }

        /// <summary>
        /// Returns only the checked object types, freshly populated. If the user declines the
        /// parcel warning, parcels are dropped from the result and unchecked in the settings.
        /// </summary>
        internal static List<ObjectType> RefreshSourceData(DataWizardSettings settings, ProgressEventArgs e)
        {
            // 0. Objects which are not added to dataWizard.ObjectTypeFilters are not considered by this method
            // 1. Update an instance of a List<DbObjectInfo> to store results in for each object type.
            // 2. Get the objects and add them to the object types.
            // 3. Get filtered lists for the updated object types.
            List<ObjectType> checkedObjectTypes = settings.ObjectTypeFilters.Where(otf => otf.IsChecked == true).Select(otf => otf.ObjectType).ToList();
            // Gives each checked type a new empty list so objects from an earlier refresh do not
            // accumulate. Unchecked types keep whatever lists they already had.
            checkedObjectTypes.ForEach(o => o.Objects = new List<DBObjectInfo>());
            GetObjects(settings.SourceSettings, checkedObjectTypes, e);

            // Filtering is rerun for every filter, checked or not, and onlyUpdate is false here,
            // unlike later refreshes that may pass true.
            UpdateFilteredObjects(settings, false);

            // 4. Validate whether the user wants to continue to present parcels
            // only if there is xref selected to print parcels 
            if ((settings.SourceSettings.IncludeXRefs && settings.SourceSettings.IncludedXRefNames.Count > 0) || // include xrefs and has included
                (settings.SourceSettings.SearchMethod == SearchMethod.IncludeOtherDrawings && settings.SourceSettings.IncludedOtherDrawings.Count > 0)) // all drawings but has included
            {
                // check whether parcels object type has an object in a xref file 
                if (checkedObjectTypes.Any( ot => ot.DisplayName == _ObjectType_Parcels &&
                                                  ot.Objects.Any( dbo => !dbo.DatabaseInfo.IsCurrentDocument)) &&
                    MessageBox.Show( "Parcel user-defined properties cannot be extracted from xrefs or additional drawings.\n\nExtract parcel data anyway?", 
                                     "Warning",
                                     MessageBoxButton.YesNo)
                    == MessageBoxResult.No)
                {
                    // user doesn't expect parcels from xref,
                    // uncheck parcels 
                    ObjectType parcelObjectType = checkedObjectTypes.First(ot => ot.DisplayName == _ObjectType_Parcels);
                    // Every filter that points at the parcel object type is unchecked, so the
                    // settings stay consistent with the returned list.
                    foreach (ObjectTypeFilter f in settings.ObjectTypeFilters.Where(f => f.ObjectType == parcelObjectType))
                    {
                        f.IsChecked = false;
                    }
                    
                    // remove the object type from the checked type to not export it.
                    checkedObjectTypes.Remove(parcelObjectType);
                }
             }

            // The caller receives the possibly reduced list. The parcel objects already gathered
            // still sit on the removed type's Objects list.
            return checkedObjectTypes;
        }

        /// <summary>
        /// Applies filters to every entry in ObjectTypeFilters regardless of IsChecked, in list
        /// order.
        /// </summary>
        internal static void UpdateFilteredObjects(DataWizardSettings settings, bool onlyUpdate)
        {
            foreach (var o in settings.ObjectTypeFilters)
            {
                o.ApplyFilters(settings, onlyUpdate);
            }
        }

        /// <summary>
        /// Adds objects found in each source to the given object types' Objects lists. The current
        /// drawing and chosen xrefs are read through the open document's database. Other drawings
        /// are read side-loaded from disk when the search method asks for them.
        /// </summary>
        private static void GetObjects(DataWizardSourcesSettings sourceSettings, List<ObjectType> objectTypes, ProgressEventArgs e)
        {
            // sourceNames holds the current-drawing marker plus every included xref name. Nested
            // databases are kept only when their DatabaseInfo.Name appears in this list.
            List<string> sourceNames = new List<string>();
            if (sourceSettings.IncludeCurrentDrawingDirectlyHostedObjects)
                sourceNames.Add(CurrentDrawing);
            if (sourceSettings.IncludeXRefs)
                foreach (var name in sourceSettings.IncludedXRefNames)
                    sourceNames.Add(name);

            // Any exception not caught by the per-file handlers below goes to the add-in's
            // exception handler. Objects collected before the failure stay in the lists.
            try
            {
                if (sourceSettings.IncludeCurrentDrawingDirectlyHostedObjects || sourceSettings.IncludeXRefs)
                {
                    Database oDb = Document.Database;
                    DatabaseInfo rootInfo = new DatabaseInfo(oDb);
                    if (sourceSettings.IncludeCurrentDrawingDirectlyHostedObjects)
                    {
                        // Restricting the scan to a layout only happens when paper space objects
                        // are wanted. Otherwise the scan covers everything, and the geometric
                        // viewport filter below trims it instead.
                        bool limitToLayout = sourceSettings.SearchMethod == SearchMethod.LimitToLayout && sourceSettings.IncludePaperSpaceObjects;
                        GetObjects(oDb, rootInfo, objectTypes, true, limitToLayout, sourceSettings.LayoutName);
                    }
                    if (sourceSettings.IncludeXRefs)
                    {
                        // GetNestedDatabaseInfo yields database and info pairs under the root
                        // database. Each pair whose name is selected is scanned without layout
                        // restriction.
                        foreach (Tuple<Database, DatabaseInfo> db_set in GetNestedDatabaseInfo(oDb, rootInfo).Where(db => sourceNames.Contains(db.Item2.Name)))
                        {
                            Database db = db_set.Item1;
                            DatabaseInfo dbInfo = db_set.Item2;
                            GetObjects(db, dbInfo, objectTypes, true, false);
                        }
                    }
                    // This runs after the xrefs are gathered, so xref objects are also tested
                    // against the viewports, using their DatabaseInfo transform.
                    if (sourceSettings.SearchMethod == SearchMethod.LimitToLayout && !sourceSettings.IncludePaperSpaceObjects)
                        //filter for only model space objects that are within the viewport edges
                        FilterObjectsByGeometryAnalysis(sourceSettings, objectTypes);
                }

                // Other drawings are processed independently of the current-drawing branch above,
                // and both can run in one call.
                if (sourceSettings.SearchMethod == SearchMethod.IncludeOtherDrawings)
                {
                    int othersProcessed = 0;
                    List<string> errors = new List<string>();
                    foreach (var otherDWG in sourceSettings.IncludedOtherDrawings)
                    {
                        // A database created with no default drawing and no associated document is
                        // suitable for ReadDwgFile. The using block disposes it after each file,
                        // whether or not the read succeeded.
                        using (Database db = new Database(false, true))
                        {
                            if (File.Exists(otherDWG))
                            {
                                bool readSuccess = false;
                                try
                                {
                                    // Opens the file for reading while allowing others full
                                    // sharing. A read failure is recorded and the file is skipped
                                    // instead of aborting the whole loop.
                                    db.ReadDwgFile(otherDWG, FileOpenMode.OpenForReadAndAllShare, true, null);
                                    readSuccess = true;
                                }
                                catch (System.Exception ex)
                                {
                                    errors.Add($"Failed to read drawing {otherDWG}: {ex.Message}");
                                }
                                if(readSuccess)
                                {
                                    try
                                    {
                                        GetObjects(db, new DatabaseInfo(db), objectTypes, true, false);
                                        // CloseInput(true) loads the remaining data and releases
                                        // the file. It only runs when extraction succeeded,
                                        // because an exception in GetObjects jumps straight to the
                                        // catch.
                                        db.CloseInput(true);

                                    }
                                    catch(System.Exception ex)
                                    {
                                        errors.Add($"Error getting objects from file {otherDWG}: {ex.Message}");
                                    }
                                }
                            }
                            else
                            {
                                errors.Add($"Failed to read drawing {otherDWG}: File not found.");
                            }
                        }

                        // Progress is only reported, and the counter only advanced, when event
                        // args were supplied.
                        if(e != null)
                        {
                            othersProcessed++;
                            // Progress spans 10 to 100 using integer division. With 4 drawings,
                            // the steps are 10+22=32, 10+45=55, 10+67=77 and 10+90=100.
                            int progress = 10 + (90 * othersProcessed / sourceSettings.IncludedOtherDrawings.Count);
                            RaiseProgressEvent(e, "Finding objects...", otherDWG, progress);
                        }
                    }
                    // All collected errors are shown together in one warning after every file has
                    // been tried.
                    if(errors.Count > 0)
                    {
                        string errMessage = $"The following errors occurred when getting objects. Please make sure the files can be accessed by this app and their versions are supported.{Environment.NewLine}";
                        int errorCount = 0;
                        foreach (string error in errors)
                        {
                            errorCount++;
                            // Up to six errors are listed in full. With more, the first five are
                            // listed and the sixth slot becomes a summary. For example, with 8
                            // errors, errors 1 to 5 are shown, then "3 more errors omitted", and
                            // the loop stops.
                            if (errorCount <= 5 || errors.Count <= 6)
                                errMessage += $"{Environment.NewLine}{error}";
                            else
                            {
                                errMessage += $"{Environment.NewLine}<List Truncated> - {errors.Count - 5} more errors omitted.";
                                break;
                            }

                        }
                        System.Windows.MessageBox.Show(errMessage, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ((telbezoShared.AddIn)TELBEZO.CIM.DataWizard.Commands.CivilAddIn).ExceptionHandler.Show(ex, "getting objects");
            }
        }

        /// <summary>
        /// Removes objects that do not lie within the chosen viewport, or within any model-space
        /// viewport of the chosen layout. Each object is tested by its bounding box corners mapped
        /// into paper space.
        /// </summary>
        private static void FilterObjectsByGeometryAnalysis(DataWizardSourcesSettings sourceSettings, List<ObjectType> objectTypes)
        {
            List<Tuple<List<Point2d>, Matrix3d>> layoutPolygons = new List<Tuple<List<Point2d>, Matrix3d>>();
            using (Transaction t = Document.TransactionManager.StartTransaction())
            {
                // With a selected viewport, only that one polygon is used. If it cannot be
                // resolved as a Viewport, the method returns early and leaves every object in
                // place.
                if (sourceSettings.HasSelectedViewport)
                {
                    Viewport viewport = sourceSettings.GetViewport(t, Document.Database) as Viewport;
                    if (viewport != null)
                    {
                        layoutPolygons.Add(GetViewportPolygon(t, viewport));
                    }
                    else
                        return;
                }
                else
                {
                    // Without a selected viewport, the id from GetLayout is opened as a Layout.
                    // Each of its viewports except the first becomes a polygon.
                    ObjectId btrId = sourceSettings.GetLayout(t, Document.Database);
                    using (Layout l = t.GetObject(btrId, OpenMode.ForRead) as Layout)
                    {
                        // The first viewport is always the paperspace instance.
                        layoutPolygons.AddRange(l.GetViewports().Cast<ObjectId>().Skip(1).Select(id => GetViewportPolygon(t, id)));
                    }
                }

                // filter objects. Remove objects in objectTypes that are not contained within one of the drawingExtents.
                foreach (ObjectType o in objectTypes)
                {
                    // Iterates backwards so RemoveAt does not shift the indices still to be
                    // visited.
                    for (int i = o.Objects.Count - 1; i > -1; i--)
                    {
                        DWDBObject obj = o.Objects[i];
                        // If the id is not an Entity, e is null. The resulting exception is
                        // swallowed below and the object is removed.
                        using (Entity e = t.GetObject(obj.Id, OpenMode.ForRead) as Entity)
                        {
                            bool validCur = false;
                            try
                            {
                                // Entities without computable extents throw here. validCur then
                                // stays false and the object is removed.
                                var geomExt = e.GeometricExtents;
                                // The eight corners of the 3D bounding box, which stand in for the
                                // object's shape in the containment test.
                                List<Point3d> sample = new List<Point3d>() { geomExt.MinPoint,
                                                                             new Point3d(geomExt.MinPoint.X, geomExt.MinPoint.Y, geomExt.MaxPoint.Z),
                                                                             new Point3d(geomExt.MinPoint.X, geomExt.MaxPoint.Y, geomExt.MinPoint.Z),
                                                                             new Point3d(geomExt.MinPoint.X, geomExt.MaxPoint.Y, geomExt.MaxPoint.Z),
                                                                             geomExt.MaxPoint,
                                                                             new Point3d(geomExt.MaxPoint.X, geomExt.MinPoint.Y, geomExt.MaxPoint.Z),
                                                                             new Point3d(geomExt.MaxPoint.X, geomExt.MinPoint.Y, geomExt.MinPoint.Z),
                                                                             new Point3d(geomExt.MaxPoint.X, geomExt.MaxPoint.Y, geomExt.MinPoint.Z), };
                                
                                foreach (var l in layoutPolygons)
                                {
                                    var polygon = l.Item1;
                                    var matrix = l.Item2;
                                    bool osmInPolygon = false;
                                    bool osmOutsidePolygon = false;
                                    // This is not so straightforward. An object that has only some points within a polygon may not be completely visible. But 
                                    // in adding support for Surfaces, we need to be able to support objects that are only partially contained with a single polygon but fully visible within
                                    // a combined viewport extent. For example: Those Surfaces that extend to all directions of the drawings.
                                    foreach (Point3d sampleCur in sample)
                                    {
                                        // Each corner is first mapped by the source database's
                                        // transform into host coordinates, then by the viewport
                                        // matrix into paper space. Z is dropped for the 2D polygon
                                        // test.
                                        Point3d transformedCur = sampleCur.TransformBy(obj.DatabaseInfo.Transform);
                                        Point2d transformeMcur = transformedCur.TransformBy(matrix).GetPoint2d();
                                        osmInPolygon |= polygon.PolygonContains(transformeMcur);
                                        // if one point is outside then there may be some part of the object outside of the viewport
                                        osmOutsidePolygon |= !polygon.PolygonContains(transformeMcur);
                                    }
                                    // An object needs at least one corner inside a single polygon.
                                    // If some corners fall outside, it is kept only when partially
                                    // visible objects are allowed. With 3 corners in and 5 out, it
                                    // is kept only if that flag is set. With 0 corners in, it is
                                    // never kept.
                                    validCur = osmInPolygon && (!osmOutsidePolygon || sourceSettings.LayoutPartiallyVisibleObjects);
                                    // The first polygon that accepts the object ends the search.
                                    // Polygons are judged one at a time, not as a union.
                                    if (validCur)
                                        break;
                                }
                            }
                            catch { /* can't fit an extents */ }
                            if (!validCur)
                                o.Objects.RemoveAt(i);
                           
                        }
                    }
                }
                // Reached only when polygons were built. The early return above leaves the
                // transaction to be disposed without a commit.
                t.Commit();
            }
        }

        /// <summary>
        /// Opens the viewport through ObjectId.GetObject, which relies on the caller's top
        /// transaction, and delegates to the Viewport overload.
        /// </summary>
        private static Tuple<List<Point2d>, Matrix3d> GetViewportPolygon(Transaction transaction, ObjectId viewportId)
        {
            using (var vp = viewportId.GetObject(OpenMode.ForRead) as Viewport)
                return GetViewportPolygon(transaction, vp);
        }

        /// <summary>
        /// Returns the viewport's outline in paper space together with a matrix that takes world
        /// points into that space.
        /// </summary>
        private static Tuple<List<Point2d>, Matrix3d> GetViewportPolygon(Transaction transaction, Viewport viewport)
        {
            // PreMultiplyBy composes the matrices so WCS2DCS is applied first and DCS2PSDCS
            // second.
            Matrix3d m3d = viewport.WCS2DCS().PreMultiplyBy(viewport.DCS2PSDCS());
            List<Point2d> returnValue;
            // A clipped viewport uses its clip polyline's vertices as the polygon. Other clip
            // entity types use the viewport's rectangle, and only polyline vertices are used, with bulges
            // ignored.
            if (viewport.NonRectClipOn && viewport.NonRectClipEntityId != ObjectId.Null &&
                viewport.NonRectClipEntityId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
            {
                //non rectangular viewport
                returnValue = new List<Point2d>();
                // Vertices are read in order and bulges are ignored, so arc segments become
                // straight chords in the polygon.
                using (Polyline p2d = transaction.GetObject(viewport.NonRectClipEntityId, OpenMode.ForRead) as Polyline)
                {
                    for (int i = 0; i < p2d.NumberOfVertices; i++)
                    {
                        returnValue.Add(p2d.GetPoint2dAt(i));
                    }
                }
            }
            else
            {
                //rectangular viewport
                Point2d lowerLeft = viewport.CenterPoint.GetPoint2d().Subtract(new Vector2d(viewport.Width / 2, viewport.Height / 2));
                // The rectangle is built counter-clockwise from the lower-left corner. For
                // example, center (10,5), width 8 and height 4 give (6,3), (14,3), (14,7) and
                // (6,7).
                returnValue = new List<Point2d>() { lowerLeft,
                                                       lowerLeft.Add(Vector2d.XAxis.MultiplyBy(viewport.Width)),
                                                       lowerLeft.Add(Vector2d.XAxis.MultiplyBy(viewport.Width)).Add(Vector2d.YAxis.MultiplyBy(viewport.Height)),
                                                       lowerLeft.Add(Vector2d.YAxis.MultiplyBy(viewport.Height)) };
            }
            return Tuple.Create(returnValue, m3d);
        }

        /// <summary>
        /// Switches to the named layout unless the name is blank or that layout is already current.
        /// Returns the previously current layout so the caller can restore it.
        /// </summary>
        internal static string SetLayoutAndGetOriginalLayout(string layoutName)
        {
            string originalLayout = LayoutManager.Current.CurrentLayout;
            if (!String.IsNullOrWhiteSpace(layoutName) && LayoutManager.Current.CurrentLayout != layoutName)
                LayoutManager.Current.CurrentLayout = layoutName;
            return originalLayout;
        }

        /// <summary>
        /// Does nothing unless the nested pick succeeded. Otherwise it highlights or unhighlights
        /// the picked entity along its full container path.
        /// </summary>
        private static void HighlightNestedEntity(Document document, PromptNestedEntityResult nestedEntityResult, bool highlight = true)
        {
            if (nestedEntityResult.Status == PromptStatus.OK)
            {
                ObjectId[] containers = nestedEntityResult.GetContainers();
                ObjectId id = nestedEntityResult.ObjectId;

                int containersLength = containers.Length;
                ObjectId[] unitaryPath = new ObjectId[containersLength + 1];
                // Reverses the container order into the path. Containers {A, B} with entity E give
                // the path {B, A, E}, and path[0] is the entity the highlight is called on.
                for (int i = 0; i < containersLength; i++)
                {
                    ObjectId containerId = (ObjectId)containers.GetValue(containersLength - i - 1);
                    unitaryPath.SetValue(containerId, i);
                }
                unitaryPath.SetValue(id, containersLength);
                // A null subentity id makes the path refer to the whole nested entity rather than
                // a face or edge.
                SubentityId subentityId = new SubentityId(SubentityType.Null, IntPtr.Zero);
                FullSubentityPath fullSubentityPath = new FullSubentityPath(unitaryPath, subentityId);
                using (Transaction trans = document.TransactionManager.StartTransaction())
                {
                    ObjectId topId = (ObjectId)unitaryPath.GetValue(0);
                    if (highlight)
                        ((Entity)trans.GetObject(topId, OpenMode.ForRead)).Highlight(fullSubentityPath, false);
                    else
                        ((Entity)trans.GetObject(topId, OpenMode.ForRead)).Unhighlight(fullSubentityPath, false);

                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Prompts for a table and returns the name of its table style. If the prompt is cancelled,
        /// it returns an empty string.
        /// </summary>
        internal static string GetATableStyle(Document document)
        {
            string result = string.Empty;
            DWDBObject table = GetATable(document);
            if (table != null)
            {
                using (Transaction trans = document.TransactionManager.StartTransaction())
                using (Table cogoTable = trans.GetObject(table.Id, OpenMode.ForRead) as Table)
                using (TableStyle dbTableStyle = cogoTable.TableStyle.GetObject(OpenMode.ForRead) as TableStyle)
                {
                    result = dbTableStyle.Name;
                    trans.Commit();
                }
            }
            return result;
        }

        internal static DWDBObject GetATable(Document document)
        {
            // No enforced object and no nested picking are used, and the picked point is
            // discarded.
            return GetAnObject<Table>(document, "\nSelect a table:", "\nObject must be a table.", null, false, out Point3d bogus);
        }

        /// <summary>
        /// Uses the editor's preselection when there is one, keeping only Table objects. The
        /// preselection is always cleared afterwards.
        /// </summary>
        internal static DWDBObject GetCurrentlySelectedTable(Document activeDoc, bool askIfNothingSelected)
        {
            PromptSelectionResult result = activeDoc.Editor.SelectImplied();
            List<DWDBObject> res = new List<DWDBObject>();
            if (result != null && result.Status == PromptStatus.OK) // there is a preselection
            {
                RXClass rxc = RXObject.GetClass(typeof(Table));
                using (Transaction transaction = activeDoc.TransactionManager.StartTransaction())
                {
                    foreach (SelectedObject s in result.Value)
                    {
                        // Valid table (or derived class) is found
                        if (s.ObjectId.ObjectClass.IsDerivedFrom(rxc))
                        {
                            // All tables are wrapped as belonging to the current document's
                            // database, although only the first is returned.
                            res.Add(new DWDBObject(new DatabaseInfo(activeDoc.Database), s.ObjectId));
                        }
                    }
                    transaction.Commit();
                }
            }
            // note the ability of AutoCAD to store selection state between transactions, 
            // so after each get, we'll deselect whatever was found
            activeDoc.Editor.SetImpliedSelection(new ObjectId[0]);

            // Falls back to an interactive table prompt only when asked and when no table was
            // preselected. Otherwise it returns the first preselected table or null.
            if (askIfNothingSelected && res.Count == 0)
                return TELBEZO.CIM.DataWizard.DataWizard.GetATable(activeDoc);
            else
                return res.FirstOrDefault();
        }

        internal static DWDBObject GetAnObject<T>(Document document, 
                                                  string promptMessage, 
                                                  string rejectMessage, 
                                                  DWDBObject enforceObject, 
                                                  bool getNested, 
                                                  out Point3d pickedPoint)
        {
            // Wraps the single type in a list for the general overload.
            return GetAnObject(document, new List<Type>() { typeof(T)}, promptMessage, rejectMessage, enforceObject, getNested, out pickedPoint);
        }

        private static PromptEntityOptions GetPromptEntityOptions(string promptMessage,
                                              string rejectMessage,
                                              bool allowLockedLayer)
        {
            PromptEntityOptions peo = new PromptEntityOptions(promptMessage);
            peo.SetRejectMessage(rejectMessage);
            // AllowObjectOnLockedLayer is passed as true by the only caller shown, so entities on
            // locked layers can be picked.
            peo.AllowObjectOnLockedLayer = allowLockedLayer;
            return peo;
        }

        /// <summary>
        /// Prompts repeatedly until an entity of an allowed type is picked or the prompt ends
        /// without OK. A cancel returns null with pickedPoint at the origin. When enforceObject is
        /// given, only that object is accepted, and it stays highlighted for the duration of the
        /// prompt.
        /// </summary>
        private static DWDBObject GetAnObject(Document document,
                                              List<Type> types,
                                              string promptMessage, 
                                              string rejectMessage,
                                              DWDBObject enforceObject,
                                              bool getNested,
                                              out Point3d pickedPoint)
        {
            DWDBObject result = null;
            pickedPoint = Point3d.Origin;
            if (enforceObject != null)
            {
                HighlightObject(document, enforceObject, true);
            }
            // Listing Entity means any entity is acceptable, so no class restriction is added to
            // the prompt.
            bool isObject = types.Contains(typeof(Entity));
            bool isBlockRef = types.Contains(typeof(BlockReference));
            PromptEntityOptions peo = GetPromptEntityOptions(promptMessage, rejectMessage, true);
            if (!isObject)
            {
                foreach (Type t in types)
                {
                    peo.AddAllowedClass(t, true);
                    // For viewports, the boundary entity types a non-rectangular viewport can be
                    // clipped by are also allowed. A picked boundary is resolved back to its
                    // viewport further down.
                    if (t.Equals(typeof(Viewport)))
                    {
                        peo.AddAllowedClass(typeof(Polyline), true);
                        peo.AddAllowedClass(typeof(Circle), true);
                        peo.AddAllowedClass(typeof(Polyline2d), true);
                        peo.AddAllowedClass(typeof(Polyline3d), true);
                        peo.AddAllowedClass(typeof(Ellipse), true);
                        peo.AddAllowedClass(typeof(Region), true);
                        peo.AddAllowedClass(typeof(Spline), true);
                        peo.AddAllowedClass(typeof(Face), true);
                    }
                }
                // Nested picking needs the prompt to accept block references, so the user can
                // click on an xref.
                if (!isBlockRef & getNested)
                {
                    // Allow the user to pick into a block
                    peo.AddAllowedClass(typeof(BlockReference), true);
                }
            }
            bool invalidSelection;
            // invalidSelection is reset each pass. The loop exits after a valid pick or any non-OK
            // status, such as a cancel.
            do
            {
                invalidSelection = false;
                PromptEntityResult per = document.Editor.GetEntity(peo);

                // Only try selection if input was not aborted
                if (per.Status == PromptStatus.OK)
                {
                    // This is an exact class comparison, so classes derived from BlockReference go
                    // to the general branch below.
                    if(per.ObjectId.ObjectClass.Equals(RXObject.GetClass(typeof(BlockReference))))
                    {
                        if (isObject | isBlockRef | getNested)
                        {
                            using (Transaction transaction = document.TransactionManager.StartTransaction())
                            {
                                using (BlockReference bRef = transaction.GetObject(per.ObjectId, OpenMode.ForRead) as BlockReference)
                                {
                                    BlockTableRecord blockTableRecord = transaction.GetObject(bRef.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
                                    // For an xref, only a nested pick can succeed. The entity
                                    // under the picked point is looked up in the xref's database.
                                    if (blockTableRecord.IsFromExternalReference)
                                    {
                                        // want entity inside the block
                                        if (getNested)
                                        {
                                            ObjectId id;
                                            // Fills id with the nested entity at the picked point
                                            // and returns the DatabaseInfo of the database holding
                                            // it.
                                            DatabaseInfo ourInfo = GetNestedEntityAtPoint(document, per.PickedPoint, transaction, out id);
                                            if (IsObjectDerivedFromClassList(id.ObjectClass, types) &&
                                                (enforceObject == null || enforceObject.Id.Equals(id)))
                                            {
                                                result = new DWDBObject(ourInfo, id);
                                                pickedPoint = per.PickedPoint;
                                            }
                                            else
                                            {
                                                invalidSelection = true;
                                            }
                                        }
                                        else
                                        {
                                            invalidSelection = true;
                                        }
                                    }
                                    else if ((isObject | isBlockRef) &&
                                             (enforceObject == null || enforceObject.Id.Equals(per.ObjectId)))
                                    {
                                        result = new DWDBObject(new DatabaseInfo(document.Database), per.ObjectId);
                                        pickedPoint = per.PickedPoint;
                                    }
                                    else
                                    {
                                        invalidSelection = true;
                                    }
                                }
                                transaction.Commit();
                            }
                        }
                        else
                        {
                            invalidSelection = true;
                        }
                    }
                    else
                    {
                        // Any other entity is accepted if its class derives from one of the
                        // requested types and it matches the enforced object, if one is set.
                        if (IsObjectDerivedFromClassList(per.ObjectId.ObjectClass, types) &&
                            (enforceObject == null || enforceObject.Id.Equals(per.ObjectId)))
                        {
                            result = new DWDBObject(new DatabaseInfo(document.Database), per.ObjectId);
                            pickedPoint = per.PickedPoint;
                        }
                        else if (types.Contains(typeof(Viewport)))
                        {
                            // If user has picked a Viewport through a none rectangular viewport polyline
                            ObjectId id = LayoutManager.Current.GetNonRectangularViewportIdFromClipId(per.ObjectId);

                            if (id.IsNull)
                            {
                                invalidSelection = true;
                            }
                            else
                            {
                                result = new DWDBObject(new DatabaseInfo(document.Database), id);
                                pickedPoint = per.PickedPoint;
                            }
                        }
                        else
                        {
                            invalidSelection = true;
                        }
                    }
                }
                // Each rejected pick echoes the reject message and prompts again.
                if(invalidSelection)
                    document.Editor.WriteMessage(rejectMessage);
            } while (invalidSelection);
            // The enforced object is unhighlighted after the loop, whether the pick succeeded or
            // was cancelled.
            if (enforceObject != null)
            {
                HighlightObject(document, enforceObject, false);
            }
            return result;
        }
    }
}
