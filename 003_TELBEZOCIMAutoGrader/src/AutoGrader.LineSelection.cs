/*
 * Three static helpers let the user add drawing objects to a list kept as handles, each running
 * inside one read-only transaction on the active drawing. Each one resolves the given handles to
 * live object ids and highlights those of the types it handles, so the user can see what the list
 * already holds. It then uses the implied (pickfirst) selection or prompts for a filtered
 * selection. The handles of the picked objects come first in a new collection, followed by each
 * given handle not already in it, so the caller's collection is only read. The same ids are then
 * unhighlighted before the transaction is committed, and the helpers differ only in which types
 * they highlight, filter and accept.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.AutoGrader
{
	internal partial class AutoGrader : ProgressReporter
	{
        /// <summary>
        /// Lets the user select feature lines and merges their handles with the given ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObservableCollection<Handle> LoadExistingAllFeature(ObservableCollection<Handle> files)
        {
            // Built fresh and returned, so the caller's collection is never changed here.
            ObservableCollection<Handle> return_fl = new ObservableCollection<Handle>();
            Document acdoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = acdoc.Database;
            // Handle lookup, every GetObject call and both highlight passes run inside this one
            // transaction, and every object is opened for reading only.
            Transaction tr = db.TransactionManager.StartTransaction();
            using (tr)
            {
                // Live ids resolved from the given handles. The same list drives the highlight
                // pass and the unhighlight pass, so exactly the objects highlighted here are
                // unhighlighted later.
                List<ObjectId> id_list = new List<ObjectId>();
                foreach (Handle hnd in files)
                {
                    // A handle with no object in the active drawing, or whose object was erased,
                    // is left out, so it is neither highlighted nor unhighlighted.
                    if (db.TryGetObjectId(hnd, out ObjectId oid) && !oid.IsErased)
                    {
                        id_list.Add(oid);
                    }
                }
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Database dwg = doc.Database;
                // The editor of the active document, which is the same document whose database the
                // transaction belongs to.
                Editor ed = doc.Editor;

                foreach (ObjectId id in id_list)
                {                    
                    // Only objects that cast to the AEC Entity base get highlighted. Any other
                    // live object from the list gets no highlight, but its handle still reaches
                    // the result through the merge below.
                    Autodesk.Aec.DatabaseServices.Entity fl = tr.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity;
                    if (fl != null)
                    {
                        fl.Highlight();
                    }
                }

                // The pickfirst set is emptied before it is read, so the SelectImplied call below
                // sees an empty implied selection rather than anything the user selected before
                // the call.
                ed.SetImpliedSelection(new ObjectId[0]);
                var result = ed.SelectImplied();

                // Error is the status SelectImplied reports when there is no implied selection,
                // and only then is the user prompted.
                if (result.Status == PromptStatus.Error)
                {
                    PromptSelectionOptions OptionObject = new PromptSelectionOptions();
                    OptionObject.MessageForAdding = "\nSelect Feature Line:";
                    // The filter is built from the DXF names of the FeatureLine, Polyline and Line
                    // classes, so the prompt limits picks by class name instead of by type checks
                    // in this method.
                    SelectionFilter filter = CreateDxfNameFilter(new List<string> {RXClass.GetClass(typeof(FeatureLine)).DxfName, RXClass.GetClass(typeof(Polyline)).DxfName, RXClass.GetClass(typeof(Line)).DxfName });
                    result = ed.GetSelection(OptionObject, filter);
                }
                else
                {
                    // A usable implied selection is consumed, and the pickfirst set is cleared so
                    // those objects do not stay selected after the call.
                    ed.SetImpliedSelection(new ObjectId[0]);
                }

                // Cancel, an empty pick or a failed prompt skips this block, and the result then
                // holds only the given handles.
                if (result.Status == PromptStatus.OK)
                {
                    // An exception stops reading the remaining picks. Handles already added are
                    // kept, and the merge and unhighlight steps below still run.
                    try
                    {
                        foreach (ObjectId ent_id in result.Value.GetObjectIds())
                        {                            
                            // Every picked object is taken by its handle, so polylines and lines
                            // the filter lets through are kept alongside feature lines.
                            Autodesk.AutoCAD.DatabaseServices.DBObject fl = ent_id.GetObject(OpenMode.ForRead);
                            return_fl.Add(fl.Handle);
                        }
                        
                    }
                    catch (System.Exception ex)
                    {
                        Commands.AddIn.ExceptionHandler.Show(ex);
                    }
                    
                }
                // Given handles are appended after the new picks, skipping any that are already
                // present. For example, given {A, B} and picks {C, A}, the result is {C, A, B}.
                // Handles with no live object are kept as well, because this loop reads the input
                // collection and not the resolved id list.
                foreach(Handle t in files)
                {
                    if (!return_fl.Contains(t))
                    {
                        return_fl.Add(t);
                    }
                }
                // Uses the same ids and the same cast as the highlight pass, so the display
                // returns to how it was before the call.
                foreach (ObjectId id in id_list)
                {
                    Autodesk.Aec.DatabaseServices.Entity fl = tr.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity;
                    if (fl != null)
                    {
                        fl.Unhighlight();
                    }
                }
                // Every object was opened for reading, so committing only closes the transaction.
                tr.Commit();                
            }
            return return_fl;

        }

        /// <summary>
        /// Follows the same flow as LoadExistingAllFeature, but type checks cover feature lines,
        /// polylines, lines and arcs, and a pickfirst set made before the call is used instead of
        /// being cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObservableCollection<Handle> LoadFeatureAndLines(ObservableCollection<Handle> files)
        {
            ObservableCollection<Handle> return_fl = new ObservableCollection<Handle>();
            Document acdoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = acdoc.Database;
            Transaction tr = db.TransactionManager.StartTransaction();
            using (tr)
            {
                // dwg and ed come from the same active document as db, so the handles resolve in
                // the drawing the transaction belongs to.
                Database dwg = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                List<ObjectId> ent_list = new List<ObjectId>();
                foreach (Handle hnd in files)
                {
                    if (dwg.TryGetObjectId(hnd, out ObjectId oid) && !oid.IsErased)
                    {
                        ent_list.Add(oid);
                    }
                }
                // Each id is tested by its ObjectClass before it is opened, so only feature lines,
                // polylines, lines and arcs are opened and highlighted. The tests run in order and
                // the first match wins, and any other live object is skipped here but kept in the
                // result by the merge.
                foreach (ObjectId ent_id in ent_list)
                {
                    if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))))
                    {
                        FeatureLine feat = tr.GetObject(ent_id, OpenMode.ForRead) as FeatureLine;
                        if(feat != null)
                        {
                            feat.Highlight();
                        }
                    }else if(ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline))))
                    {
                        Polyline pline = tr.GetObject(ent_id, OpenMode.ForRead) as Polyline;
                        if (pline != null)
                        {
                            pline.Highlight();
                        }
                    }else if(ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Line))))
                    {
                        Line line = tr.GetObject(ent_id, OpenMode.ForRead) as Line;
                        if(line != null)
                        {
                            line.Highlight();
                        }
                    }
                    else if(ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Arc))))
                    {
                        Autodesk.AutoCAD.DatabaseServices.Arc arc = tr.GetObject(ent_id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Arc;
                        if(arc != null)
                        {
                            arc.Highlight();
                        }
                    }                  
                }
                // The implied selection is not cleared first. Objects selected before the call are
                // therefore taken as the pick without a prompt and without the type filter.
                var result = ed.SelectImplied();

                if (result.Status == PromptStatus.Error)
                {
                    PromptSelectionOptions OptionObject = new PromptSelectionOptions();
                    OptionObject.MessageForAdding = "\nSelect Line or Polyline or FeatureLine";
                    // The prompt filter lists the same four types that the loops test.
                    SelectionFilter filter = CreateTypeFilter(new Type[] { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc) });
                    result = ed.GetSelection(OptionObject, filter);
                }
                else
                {
                    // Clears the pickfirst set that was just consumed.
                    ed.SetImpliedSelection(new ObjectId[0]);
                }

                if (result.Status == PromptStatus.OK)
                {
                    try
                    {
                        // Implied picks pass through no filter, so this chain is what drops other
                        // types. An object that matches none of the four branches adds no handle.
                        foreach (ObjectId ent_id in result.Value.GetObjectIds())
                        {
                            if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))))
                            {
                                FeatureLine fl = ent_id.GetObject(OpenMode.ForRead) as FeatureLine;
                                return_fl.Add(fl.Handle);

                            }
                            else if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline))))
                            {
                                Autodesk.AutoCAD.DatabaseServices.Polyline line = ent_id.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                return_fl.Add(line.Handle);
                            }
                            else if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Line))))
                            {
                                Autodesk.AutoCAD.DatabaseServices.Line line = ent_id.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Line;
                                return_fl.Add(line.Handle);
                            }
                            else if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Arc))))
                            {
                                Autodesk.AutoCAD.DatabaseServices.Arc line = ent_id.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Arc;
                                return_fl.Add(line.Handle);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Commands.AddIn.ExceptionHandler.Show(ex);
                    }
                }
                // Merges in the given handles after the picks, skipping duplicates, in the same
                // way as LoadExistingAllFeature.
                foreach (Handle t in files)
                {
                    if (!return_fl.Contains(t))
                    {
                        return_fl.Add(t);
                    }
                }
                
                // Mirrors the highlight pass branch for branch, so each object highlighted above
                // is unhighlighted here.
                foreach (ObjectId ent_id in ent_list)
                {
                    if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))))
                    {
                        FeatureLine feat = tr.GetObject(ent_id, OpenMode.ForRead) as FeatureLine;
                        if (feat != null)
                        {
                            feat.Unhighlight();
                        }
                    }
                    else if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline))))
                    {
                        Polyline pline = tr.GetObject(ent_id, OpenMode.ForRead) as Polyline;
                        if (pline != null)
                        {
                            pline.Unhighlight();
                        }
                    }
                    else if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Line))))
                    {
                        Line line = tr.GetObject(ent_id, OpenMode.ForRead) as Line;
                        if (line != null)
                        {
                            line.Unhighlight();
                        }
                    }
                    else if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Arc))))
                    {
                        Autodesk.AutoCAD.DatabaseServices.Arc arc = tr.GetObject(ent_id, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Arc;
                        if (arc != null)
                        {
                            arc.Unhighlight();
                        }
                    }
                }
                // Nothing was opened for writing, so committing only closes the transaction.
                tr.Commit();
            }
            return return_fl;

        }


        /// <summary>
        /// Selection helper for feature lines and polylines. PolyOnly changes only the prompt
        /// filter: false asks for feature lines and true asks for polylines. The highlight passes
        /// and the type chain on the picks accept both types in either case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObservableCollection<Handle> LoadPoly(ObservableCollection<Handle> files,bool PolyOnly = false)
        {
            ObservableCollection<Handle> return_fl = new ObservableCollection<Handle>();
            Document acdoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = acdoc.Database;
            Transaction tr = acdoc.Database.TransactionManager.StartTransaction();
            using (tr)
            {
                Database dwg = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                List<ObjectId> ent_list = new List<ObjectId>();
                foreach (Handle hnd in files)
                {

                    if (dwg.TryGetObjectId(hnd, out ObjectId oid) && !oid.IsErased)
                    {
                        ent_list.Add(oid);
                    }
                }
                // Only feature lines and polylines from the given list are highlighted. Other live
                // handles get no highlight but still reach the result through the merge.
                foreach (ObjectId ent_id in ent_list)
                {
                    if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))))
                    {
                        FeatureLine feat = tr.GetObject(ent_id, OpenMode.ForRead) as FeatureLine;
                        if (feat != null)
                       {
                            feat.Highlight();
                        }
                    }
                    else if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline))))
                    {
                        Polyline feat = tr.GetObject(ent_id, OpenMode.ForRead) as Polyline;
                        if (feat != null)
                        {
                            feat.Highlight();
                        }
                    }
                }
               
                // The implied selection is read as it is, so a pickfirst set holding either type
                // is accepted whatever PolyOnly says.
                var result = ed.SelectImplied();

                if (result.Status == PromptStatus.Error)
                {
                    PromptSelectionOptions OptionObject = new PromptSelectionOptions();
                    // The message names both types, although the filter below admits only one of
                    // them, chosen by PolyOnly.
                    OptionObject.MessageForAdding = "\nSelect Polyline or Featureline:";
                    SelectionFilter filter;
                    if (!PolyOnly)
                    {                          
                            filter = CreateTypeFilter(new Type[] { typeof(FeatureLine) });                  
                    }
                    else
                    {
                        filter = CreateTypeFilter(new Type[] { typeof(Polyline) });
                    }
                    result = ed.GetSelection(OptionObject, filter);
                }
                else
                {
                    ed.SetImpliedSelection(new ObjectId[0]);
                }

                if (result.Status == PromptStatus.OK)
                {                   
                    try
                    {
                        // Objects from an implied selection that are neither feature lines nor
                        // polylines match no branch and add no handle.
                        foreach (ObjectId ent_id in result.Value.GetObjectIds())
                        {

                            if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))))
                            {
                                FeatureLine fl = ent_id.GetObject(OpenMode.ForRead) as FeatureLine;
                                return_fl.Add(fl.Handle);
                            }
                            else if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline))))
                            {
                                Polyline pl = ent_id.GetObject(OpenMode.ForRead) as Polyline;
                                return_fl.Add(pl.Handle);
                            }

                        }
                    }
                    catch (System.Exception ex)
                    {
                        Commands.AddIn.ExceptionHandler.Show(ex);
                    }
                    
                }
                // Given handles follow the picks. With given {A} and picks {A, D}, the result is
                // {A, D}, because A is already present.
                foreach (Handle t in files)
                {
                    if (!return_fl.Contains(t))
                    {
                        return_fl.Add(t);
                    }
                }
                // Undoes the highlight pass with the same two branches and the same ids.
                foreach (ObjectId ent_id in ent_list)

                {
                    if (ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))))
                    {
                        FeatureLine feat = tr.GetObject(ent_id, OpenMode.ForRead) as FeatureLine;
                        if (feat != null)
                        {
                            feat.Unhighlight();
                        }
                    }
                    else if(ent_id.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline))))
                    {
                        Polyline pl = tr.GetObject(ent_id, OpenMode.ForRead) as Polyline;
                        if (pl != null)
                        {
                            pl.Unhighlight();
                        }
                    }
                }
                // Every object was opened for reading, so committing only closes the transaction.
                tr.Commit();
            }
            return return_fl;

        }

      
        }
    }
