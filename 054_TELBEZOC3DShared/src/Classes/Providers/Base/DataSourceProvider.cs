/*
 * Collects drawing objects for data source providers, either by matching filter settings or by
 * letting the user pick objects in the editor. Subclasses supply the candidate object ids and the
 * filter criteria for each object. GetFilteredIds checks each valid id with
 * FilterSettings.Matches, and block providers get an extra pass for dynamic blocks. The multi-pick
 * helpers open their own transaction, highlight the handles picked before, prompt for more and
 * return the merged handle list, which AddSelectedObjectsToList builds from the picked ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Aec.DatabaseServices;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.C3D.Shared.Enums;
using ActiveDatabase = TELBEZO.C3D.Shared.Common;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Entity = Autodesk.Aec.DatabaseServices.Entity;
using Line = Autodesk.AutoCAD.DatabaseServices.Line;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Polyline2d = Autodesk.AutoCAD.DatabaseServices.Polyline2d;
using Polyline3d = Autodesk.AutoCAD.DatabaseServices.Polyline3d;
using Solid3d = Autodesk.AutoCAD.DatabaseServices.Solid3d;

namespace TELBEZO.C3D.Shared.Classes.Providers.Base
{
    public abstract partial class DataSourceProvider : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised through RaisePropertyChanged so bound views can refresh when a provider property
        /// changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// CallerMemberName fills propName with the calling property's name when no argument is
        /// given, so a property setter can call this with no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged([CallerMemberName] string propName = null)
        {
            // The null-conditional invoke makes a raise with no subscribers do nothing instead of
            // throwing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        public abstract string Name { get; }

        public abstract FilterFields FilterFields { get; }

        /// <summary>
        /// Single-object pick for this provider; the helpers below return ObjectId.Null when the
        /// prompt is not completed.
        /// </summary>
        public abstract ObjectId GetSelection();

        /// <summary>
        /// Candidate ids for filtering; GetFilteredIds calls this once for the main pass and once
        /// more for the dynamic-block pass, so it should return the same set both times within one
        /// transaction.
        /// </summary>
        public abstract List<ObjectId> GetObjectIds(Database db, Transaction trans);

        /// <summary>
        /// Multi-object pick that takes the handles already chosen and returns the merged list, as
        /// GetObjectsSelection and GetEntitiesSelection do.
        /// </summary>
        public abstract List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles);

        /// <summary>
        /// Builds the values for one object that FilterSettings.Matches compares against;
        /// GetFilteredIds calls it only for ids that are valid and not erased.
        /// </summary>
        public abstract FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id);

        /// <summary>
        /// Scans only the model space block table record and matches each id's runtime class with
        /// IsDerivedFrom, so subclasses of T are included and no entity has to be opened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectId[] GetObjectIdsOfType<T>(Transaction trans, Database db)
        {
            // Both the block table and the model space record are opened read-only and disposed
            // when the using blocks end, after ToArray has finished the scan.
            using (var bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            using (var modelSpace =
                trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
            {
                return modelSpace
                    .OfType<ObjectId>()
                    .Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(T))))
                    .ToArray();
            }
        }

        /// <summary>
        /// Returns the ids whose filter criteria match filterSettings; if every include and exclude
        /// text is blank it returns an empty array rather than every object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectId[] GetFilteredIds(Database db, Transaction trans, FilterSettings filterSettings)
        {
            // An empty filter selects nothing, which keeps an unset filter from matching the whole
            // drawing.
            if (!CheckIfAllCriteriaAreEmpty(filterSettings))
            {
                // Main pass: drops erased, effectively erased and invalid ids, builds the criteria
                // for each remaining id and keeps the ids whose criteria match, in the order
                // GetObjectIds returned them.
                var list = GetObjectIds(db, trans)
                           .Where(id => !id.IsErased && !id.IsEffectivelyErased && id.IsValid)
                           .Select(id =>
                                       new
                                       {
                                           Id = id,
                                           Filter =
                                           GetFilterCriteria(db, trans, id)
                                       })
                           .Where(pair => filterSettings.Matches(pair.Filter))
                           .Select(pair => pair.Id)
                           .ToList();

                // Only a BlockProvider with FindDynamicBlocks set gets the second pass, which uses
                // dynamic-block criteria for ids the main pass rejected.
                if (this is BlockProvider blockProvider && blockProvider.FindDynamicBlocks)
                {
                    // Except skips ids already matched, so nothing is added twice; for example, if
                    // GetObjectIds yields A, B and C and only A matched, only B and C are checked
                    // here, and ids whose dynamic criteria are null are dropped.
                    list.AddRange(
                        GetObjectIds(db, trans)
                            .Except(list)
                            .Where(id => !id.IsErased && !id.IsEffectivelyErased && id.IsValid)
                            .Select(id =>
                                        new
                                        {
                                            Id = id,
                                            Filter =
                                            blockProvider.GetDynamicFilterCriteria(trans, id)
                                        })
                            .Where(pair => pair.Filter != null &&
                                          filterSettings.Matches(pair.Filter))
                            .Select(pair => pair.Id)
                            .ToList());
                }

                // Ids from the main pass come first, followed by any dynamic-block matches.
                return list.ToArray();
            }
            else
            {
                return new ObjectId[0];
            }
        }

        /// <summary>
        /// Returns true only when the Include and Exclude texts of all twelve criteria groups are
        /// null, empty or whitespace; the first non-blank text returns false at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckIfAllCriteriaAreEmpty(FilterSettings filterSettings)
        {
            // Whitespace-only text counts as empty, so a field holding only spaces does not enable
            // filtering.
            if (!string.IsNullOrWhiteSpace(filterSettings.Layer.Include))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(filterSettings.Layer.Exclude))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(filterSettings.LayerDesc.Include))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(filterSettings.LayerDesc.Exclude))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(filterSettings.RawDesc.Include))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(filterSettings.RawDesc.Exclude))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(filterSettings.FullDesc.Include))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(filterSettings.FullDesc.Exclude))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(filterSettings.PointGroup.Include))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(filterSettings.PointGroup.Exclude))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(filterSettings.ObjectName.Include))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(filterSettings.ObjectName.Exclude))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(filterSettings.ObjectDesc.Include))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(filterSettings.ObjectDesc.Exclude))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(filterSettings.ObjectStyle.Include))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(filterSettings.ObjectStyle.Exclude))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(filterSettings.HatchPattern.Include))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(filterSettings.HatchPattern.Exclude))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(filterSettings.Site.Include))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(filterSettings.Site.Exclude))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(filterSettings.PipeNetwork.Include))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(filterSettings.PipeNetwork.Exclude))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(filterSettings.PressureNetwork.Include))
            {
                return false;
            }
            if (!string.IsNullOrWhiteSpace(filterSettings.PressureNetwork.Exclude))
            {
                return false;
            }

            // Reached only after all twenty-four texts were found blank.
            return true;
        }

        /// <summary>
        /// Prompts for exactly one object whose DXF start name is one of rxClasses and returns its
        /// id, or ObjectId.Null if the prompt does not finish with OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ObjectId GetObjectSelection(params string[] rxClasses)
        {
            // SingleOnly ends the selection after one pick, and duplicates are not allowed.
            var options = new PromptSelectionOptions { AllowDuplicates = false, SingleOnly = true };
            TypedValue[] fields;
            // One class needs only a single start entry; the operator pair is added only when
            // there are several classes to combine.
            if (rxClasses.Length == 1)
            {
                fields = new[] { new TypedValue((int)DxfCode.Start, rxClasses[0]) };
            }
            else if (rxClasses.Length == 0)
            {
                // With no class names the filter is empty and the prompt accepts any object.
                fields = new TypedValue[0];
            }
            else
            {
                // Several classes are placed between two operator entries from
                // Converter.ToUnicode, with one start entry for each class name.
                var list = new List<TypedValue>
                           {
                               new TypedValue((int)DxfCode.Operator, Converter.ToUnicode(4010))
                           };
                list.AddRange(rxClasses.Select(s => new TypedValue((int)DxfCode.Start, s)));
                list.Add(new TypedValue((int)DxfCode.Operator, Converter.ToUnicode(4020)));
                fields = list.ToArray();
            }

            var result = Application.DocumentManager.CurrentDocument.Editor.GetSelection(options,
                                                                                         new SelectionFilter(fields));

            // With SingleOnly set, the first entry of the selection set is the picked object.
            return result.Status == PromptStatus.OK ? result.Value[0].ObjectId : ObjectId.Null;
        }

        /// <summary>
        /// Lets the user pick more objects of the given DXF classes and returns their handles
        /// merged with selectedObjectHandles, with no handle repeated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected List<Handle> GetObjectsSelection(List<Handle> selectedObjectHandles, params string[] rxClasses)
        {
            var handles = new List<Handle>();
            using (var trans = ActiveDatabase.Database.TransactionManager.StartTransaction())
            {
                var database = ActiveDatabase.Database;
                var tmpObjIds = new ObjectIdCollection();
                // GetObjectId is called with false for createIfNotFound, so each earlier handle is
                // looked up but no entry is created for it.
                foreach (var handle in selectedObjectHandles)
                {
                    var objId = database.GetObjectId(false, handle, 0);
                    tmpObjIds.Add(objId);
                }

                // The earlier picks are highlighted while the prompt runs so the user can see what
                // is already chosen, and they are unhighlighted before the transaction commits.
                var tmphBool = new EntityHighlighter();
                tmphBool.SetHighlight(tmpObjIds, true);
                var editor = ActiveDatabase.CurrentDocument.Editor;
                // The implied selection is cleared before SelectImplied is read, and the selection
                // prompt runs only when SelectImplied reports Error.
                editor.SetImpliedSelection(new ObjectId[0]);
                var res = editor.SelectImplied();
                if (res.Status == PromptStatus.Error)
                {
                    var opts = new PromptSelectionOptions();
                    // The filter always wraps the class start entries in the operator pair, even
                    // for one class or none.
                    opts.MessageForAdding = Converter.ToUnicode(4030);
                    var values = new List<TypedValue>();
                    values.Add(new TypedValue((int)DxfCode.Operator, Converter.ToUnicode(4010)));
                    foreach (var className in rxClasses)
                    {
                        values.Add(new TypedValue((int)DxfCode.Start, className));
                    }
                    values.Add(new TypedValue((int)DxfCode.Operator, Converter.ToUnicode(4020)));

                    var flt = new SelectionFilter(values.ToArray());
                    res = editor.GetSelection(opts, flt);
                }
                else
                {
                    // When SelectImplied does not report Error, the implied selection is cleared
                    // again and that result is used as it is.
                    editor.SetImpliedSelection(new ObjectId[0]);
                }
                if (res.Status == PromptStatus.OK)
                {
                    try
                    {
                        var objIds = res.Value.GetObjectIds();
                        // Only an OK result is turned into handles, inside this method's
                        // transaction.
                        handles = AddSelectedObjectsToList(trans, objIds);
                    }
                    catch (System.Exception ex)
                    {
                        // On an exception the error is shown in the filter window's handler and
                        // handles stays empty, so only the earlier picks are returned.
                        Windows.FilterWindow.GetCurrent().Context.CivilAddIn.ExceptionHandler.Show(ex, Converter.ToUnicode(4064), null);
                    }
                }
                // New picks come first, then earlier handles not already in the list; for example,
                // earlier H1 and H2 plus new picks H2 and H3 give H2, H3, H1.
                foreach (var handle in selectedObjectHandles)
                {
                    if (!handles.Contains(handle))
                    {
                        handles.Add(handle);
                    }
                }
                tmphBool.SetHighlight(tmpObjIds, false);
                // The transaction is committed even though objects are only opened for reading.
                trans.Commit();
            }
            return handles;
        }

        /// <summary>
        /// Exact-match overload: subclasses of the given types are rejected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ObjectId GetEntitySelection(params Type[] types)
        {
            return GetEntitySelection(true, types);
        }
        
        /// <summary>
        /// Prompts for a single entity whose managed type is in types, allowing subclasses when
        /// exactMatch is false; returns ObjectId.Null if the prompt does not finish with OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ObjectId GetEntitySelection(bool exactMatch, params Type[] types)
        {
            var opts = new PromptEntityOptions(Converter.ToUnicode(4124));
            opts.SetRejectMessage(Converter.ToUnicode(4154));
            foreach (var type in types)
            {
                // AddAllowedClass with exactMatch true accepts only the class itself, not classes
                // derived from it.
                opts.AddAllowedClass(type, exactMatch);
            }

            var res = Application.DocumentManager.CurrentDocument.Editor.GetEntity(opts);
            return res.Status == PromptStatus.OK ? res.ObjectId : ObjectId.Null;
        }

        /// <summary>
        /// Works like GetObjectsSelection, but the filter uses each type's DXF name from its
        /// runtime class, and new picks are also unhighlighted at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected List<Handle> GetEntitiesSelection(List<Handle> selectedObjectHandles,
                                                    params Type[] types)
        {
            var handles = new List<Handle>();
            using (var trans = ActiveDatabase.Database.TransactionManager.StartTransaction())
            {
                var database = ActiveDatabase.Database;
                var tmpObjIds = new ObjectIdCollection();
                foreach (var handle in selectedObjectHandles)
                {
                    var objId = database.GetObjectId(false, handle, 0);
                    tmpObjIds.Add(objId);
                }

                var tmphBool = new EntityHighlighter();
                tmphBool.SetHighlight(tmpObjIds, true);
                var editor = ActiveDatabase.CurrentDocument.Editor;
                editor.SetImpliedSelection(new ObjectId[0]);
                var res = editor.SelectImplied();
                if (res.Status == PromptStatus.Error)
                {
                    var opts = new PromptSelectionOptions();
                    opts.MessageForAdding = Converter.ToUnicode(4030);
                    var values = new List<TypedValue>();
                    values.Add(new TypedValue((int)DxfCode.Operator, Converter.ToUnicode(4010)));
                    foreach (var type in types)
                    {
                        // RXObject.GetClass gives the runtime class, whose DxfName is the entity
                        // name that DxfCode.Start matches.
                        values.Add(new TypedValue((int)DxfCode.Start, RXObject.GetClass(type).DxfName));
                    }
                    values.Add(new TypedValue((int)DxfCode.Operator, Converter.ToUnicode(4020)));

                    var flt = new SelectionFilter(values.ToArray());
                    res = editor.GetSelection(opts, flt);
                }
                else
                {
                    editor.SetImpliedSelection(new ObjectId[0]);
                }
                if (res.Status == PromptStatus.OK)
                {
                    try
                    {
                        var objIds = res.Value.GetObjectIds();
                        handles = AddSelectedObjectsToList(trans, objIds);
                        // New picks are added to tmpObjIds only when absent, so the unhighlight
                        // call below also covers them without repeats.
                        foreach (var objId in objIds)
                        {
                            if (!tmpObjIds.Contains(objId))
                            {
                                tmpObjIds.Add(objId);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Windows.FilterWindow.GetCurrent().Context.CivilAddIn.ExceptionHandler.Show(ex, Converter.ToUnicode(4064), null);
                    }
                }
                // Same merge as GetObjectsSelection: new picks first, then earlier handles not
                // already present.
                foreach (var handle in selectedObjectHandles)
                {
                    if (!handles.Contains(handle))
                    {
                        handles.Add(handle);
                    }
                }
                tmphBool.SetHighlight(tmpObjIds, false);
                trans.Commit();
            }
            return handles;
        }
        
        /// <summary>
        /// Turns picked ids into handles by opening each one for reading and adding its handle if
        /// the open yields the expected type; an id that opens as none of them is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Handle> AddSelectedObjectsToList(Transaction trans, ObjectId[] objIds)
        {
            var handles = new List<Handle>();
            foreach (var id in objIds)
            {
                // Branches are tested in order and the first class match wins, so each id is
                // opened at most once.
                if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
                {
                    using (var arc = id.GetObject(OpenMode.ForRead) as Arc)
                    {
                        if (arc != null)
                        {
                            handles.Add(arc.Handle);
                        }
                    }
                }
                else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(BlockReference))))
                {
                    using (var block = id.GetObject(OpenMode.ForRead) as BlockReference)
                    {
                        if (block != null)
                        {
                            handles.Add(block.Handle);
                        }
                    }
                }
                else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.CogoPoint))))
                {
                    using (var point = id.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.CogoPoint)
                    {
                        if (point != null)
                        {
                            handles.Add(point.Handle);
                        }
                    }
                }
                else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Hatch))))
                {
                    using (var hatch = id.GetObject(OpenMode.ForRead) as Hatch)
                    {
                        if (hatch != null)
                        {
                            handles.Add(hatch.Handle);
                        }
                    }
                }
                else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
                {
                    using (var line = id.GetObject(OpenMode.ForRead) as Line)
                    {
                        if (line != null)
                        {
                            handles.Add(line.Handle);
                        }
                    }
                }
                else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline2d))))
                {
                    using (var polyline2d = id.GetObject(OpenMode.ForRead) as Polyline2d)
                    {
                        if (polyline2d != null)
                        {
                            handles.Add(polyline2d.Handle);
                        }
                    }
                }
                else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline3d))))
                {
                    using (var polyline3d = id.GetObject(OpenMode.ForRead) as Polyline3d)
                    {
                        if (polyline3d != null)
                        {
                            handles.Add(polyline3d.Handle);
                        }
                    }
                }
                else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                {
                    using (var polyline = id.GetObject(OpenMode.ForRead) as Polyline)
                    {
                        if (polyline != null)
                        {
                            handles.Add(polyline.Handle);
                        }
                    }
                }
                else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Solid3d))))
                {
                    using (var solid = id.GetObject(OpenMode.ForRead) as Solid3d)
                    {
                        if (solid != null)
                        {
                            handles.Add(solid.Handle);
                        }
                    }
                }
                else
                {
                    // The fallback opens the object through the caller's transaction and adds its
                    // handle only if it is an Aec Entity, the type the Entity alias names.
                    using (var entity = trans.GetObject(id, OpenMode.ForRead) as Entity)
                    {
                        if (entity != null)
                        {
                            handles.Add(entity.Handle);
                        }
                    }
                }
            }
            // Handles follow the order of objIds, minus the ids that were skipped.
            return handles;
        }
    }
}
