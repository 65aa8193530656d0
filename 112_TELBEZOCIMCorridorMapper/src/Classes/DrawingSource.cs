/*
 * Reads corridors, layers, styles, surfaces and targetable objects from the active Civil 3D
 * drawing and builds, merges and stores per-corridor subassembly target mappings.
 * getAllSavedMappingFromDrawing is the main path: for each corridor it takes JSON stored in the
 * corridor's extension dictionary (getMappingFromDrawing), else a legacy custom drawing property
 * (loadLegacyMapping), else fresh defaults built from getAppliedSubassemblies, and
 * saveMappingToDrawing writes the JSON back. getDefaultDataForMapping reconciles saved rows
 * against the corridor's current subassemblies and drops object handles missing from the
 * target-object list passed in. The static lists are shared state: getAppliedSubassemblies appends
 * skipped baseline and region names, getDefaultDataForMapping reads them to fill ResetTargetData,
 * and getTargetObjectsFromDrawing refills targetObjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.ComponentModel;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

using Newtonsoft.Json;

using TELBEZO.CIM.CorridorMapper.Comparer;
using TELBEZO.CIM.CorridorMapper.Forms;
using TELBEZO.AutoCAD.Storage;

namespace TELBEZO.CIM.CorridorMapper.Classes
{
    /// <summary>
    /// Stateless helpers plus static lists; every drawing access goes to whichever document is
    /// active at the moment of the call.
    /// </summary>
    public class DrawingSource
    {
        /// <summary>
        /// Holds baseline names, not subassembly names: getAppliedSubassemblies appends each
        /// baseline whose NeedsProcessing is false. Nothing in this class clears it, so names build
        /// up across calls in the same session.
        /// </summary>
        internal static List<string> ProcessedSubassemblies = new List<string>();
        /// <summary>
        /// Names of baseline regions skipped by getAppliedSubassemblies because NeedsProcessing was
        /// false; appended only, like ProcessedSubassemblies.
        /// </summary>
        internal static List<string> ProcessedRegions = new List<string>();
        /// <summary>
        /// Saved target rows left unmatched in getDefaultDataForMapping whose baseline or region
        /// name is in one of the two lists above; appended only.
        /// </summary>
        internal static List<SubassemblyTargetData> ResetTargetData = new List<SubassemblyTargetData>();

        /// <summary>
        /// getTargetObjectsFromDrawing clears and refills this list and returns the same instance,
        /// so a list obtained from an earlier call changes on the next call.
        /// </summary>
        internal static List<TargetObject> targetObjects = new List<TargetObject>();

        #region Global Properties
        /// <summary>
        /// Evaluated on each access, so it follows the active document rather than the one current
        /// when a caller started.
        /// </summary>
        internal static Autodesk.AutoCAD.ApplicationServices.Document Document => Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        internal static CivilDocument CivilDoc => CivilApplication.ActiveDocument;
        /// <summary>
        /// Starts a transaction on the active document; callers wrap it in using so an uncommitted
        /// transaction is aborted on dispose.
        /// </summary>
        internal static Transaction BeginTransaction() => Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();
        #endregion

        #region Methods
        /// <summary>
        /// Opens each corridor read-only to collect its name, in the order the corridor collection
        /// enumerates them.
        /// </summary>
        internal static List<string> GetCorridors()
        {
            List<string> c3dCorridorsList = new List<string>();
            using (Transaction acTrans = BeginTransaction())
            {
                foreach (ObjectId id in CivilDoc.CorridorCollection)
                {
                    // The as-cast yields null for a non-corridor object, and corr.Name would then
                    // throw; the collection is expected to hold only corridors.
                    Autodesk.Civil.DatabaseServices.Corridor corr = acTrans.GetObject(id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Corridor;
                    c3dCorridorsList.Add(corr.Name);
                }
                acTrans.Commit();
            }
            return c3dCorridorsList;
        }
        /// <summary>
        /// The direct cast throws InvalidCastException if the id is not a corridor; an invalid id
        /// makes GetObject throw. Either way no name is returned.
        /// </summary>
        internal static string GetCorridorName(ObjectId id)
        {
            String corridorName = String.Empty;
            using (Transaction tr = BeginTransaction())
            {
                corridorName = ((Autodesk.Civil.DatabaseServices.Corridor)tr.GetObject(id, OpenMode.ForRead)).Name;
                tr.Commit();
            }
            return corridorName;
        }
        /// <summary>
        /// Looks a corridor up by name through the collection indexer. Any exception, such as an
        /// unknown name, is swallowed, so the caller gets ObjectId.Null and must check for it.
        /// </summary>
        internal static ObjectId GetCorridor(string name)
        {
            ObjectId corridorId = ObjectId.Null;
            try
            {
                corridorId = CivilDoc.CorridorCollection[name];
            }
            catch { }

            return corridorId;
        }
        /// <summary>
        /// Prompts the user to pick a corridor. The prompt status is not read; a cancelled or
        /// failed pick carries a null ObjectId, which falls through to the ObjectId.Null return.
        /// </summary>
        internal static ObjectId selectCorridor()
        {
            ObjectId corridorId = ObjectId.Null;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            PromptEntityOptions peo = new PromptEntityOptions(Resources.SelectCorridorText);
            peo.SetRejectMessage(Resources.NotCorridorText);
            // Passing false for exact match also lets classes derived from Corridor be picked.
            peo.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.Corridor), false);
            ObjectId selectedID = ed.GetEntity(peo).ObjectId;
            if (!selectedID.IsNull)
            {
                corridorId = selectedID;
            }
            return corridorId;
        }
        /// <summary>
        /// The list always starts with the "no baseline" filter entry, so the result has at least
        /// one item. A null id or any exception (such as an id from another drawing) returns just
        /// that entry.
        /// </summary>
        internal static List<string> GetBaselinesForCorridor(ObjectId id)
        {
            List<string> BaselineNames = new List<string>{ MapperStatics.NoBaselineFilter };
            try
            {
                if (!id.Equals(ObjectId.Null))
                {
                    using (Transaction tr = BeginTransaction())
                    {
                        // The as-cast gives null for a non-corridor id; the resulting exception is
                        // caught below and only the filter entry is returned.
                        using (Autodesk.Civil.DatabaseServices.Corridor corridor = tr.GetObject(id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Corridor)
                        {
                            foreach (Baseline b in corridor.Baselines)
                            {
                                BaselineNames.Add(b.Name);
                            }
                            tr.Commit();
                        }
                    }
                }
            }
            catch
            {
                //Do nothing. 
                //Corridor is probably not in this drawing
            }

            return BaselineNames;
        }

        /// <summary>
        /// Lists every layer in the drawing as an unchecked row with name and description, sorted
        /// by layer name.
        /// </summary>
        internal static List<CorridorMapperLayer> GetLayers()
        {
            List<CorridorMapperLayer> Layers = new List<CorridorMapperLayer>();
            // The document lock allows database access when this runs outside a command, for
            // example from a modeless form.
            using (Document.LockDocument())
            {
                using (Transaction acTrans = BeginTransaction())
                {
                    using (LayerTable acLyrTbl = acTrans.GetObject(Document.Database.LayerTableId, OpenMode.ForRead) as LayerTable)
                    {
                        foreach (ObjectId o in acLyrTbl)
                        {
                            using (LayerTableRecord acLyrTblRec = acTrans.GetObject(o, OpenMode.ForRead) as LayerTableRecord)
                            {
                                CorridorMapperLayer newLayer = new CorridorMapperLayer
                                {
                                    CheckState = CheckState.Unchecked,
                                    LayerName = acLyrTblRec.Name,
                                    Description = acLyrTblRec.Description
                                };
                                Layers.Add(newLayer);
                            }
                        }

                        acTrans.Commit();
                    }
                }
            }
            // OrderBy on strings uses the current culture's comparer, so sort order follows
            // culture rules rather than raw ordinal order.
            return Layers.OrderBy(x => x.LayerName).ToList();
        }
        /// <summary>
        /// Collects alignment, feature line, profile and survey figure styles from the host drawing
        /// and every resolved xref, sorted by style type and then style name.
        /// </summary>
        internal static List<CorridorMapperStyle> GetStyles()
        {
            // (string StyleName, string StyleType, string Description)
            List<CorridorMapperStyle> styles = new List<CorridorMapperStyle>();
            using (Document.LockDocument())
            {
                using (Transaction transaction = BeginTransaction())
                {
                    // Resolves all xrefs, not only new ones, so the databases behind the graph
                    // nodes are loaded before their styles are read.
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database.ResolveXrefs(true, false);
                    // Passing false builds the graph without including ghost (unreferenced) nodes.
                    XrefGraph graph = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database.GetHostDwgXrefGraph(false);
                    // Node 0 of the host graph is the host drawing itself; recursion from there
                    // reaches nested xrefs through their outgoing edges.
                    GetXDependantStyles(graph.GetXrefNode(0), styles, ref graph, transaction);
                    transaction.Commit();
                }
            }
            // A second stable sort key keeps styles of one type together, alphabetical by name;
            // the stray extra semicolon is an empty statement.
            return styles.OrderBy(x => x.StyleType)
                            .ThenBy(x => x.StyleName)
                            .ToList(); ;
        }
        /// <summary>
        /// Adds one row per style in four style collections of this node's database, then recurses
        /// into each resolved child node. Styles from the host keep their bare name; styles from an
        /// xref get the node name and a pipe prefix, so alignment style Design inside xref Base
        /// becomes Base|Design. Returns the same list it was given.
        /// </summary>
        private static List<CorridorMapperStyle> GetXDependantStyles(XrefGraphNode xrefNode, List<CorridorMapperStyle> styles, ref XrefGraph graph, Transaction transaction)
        {
            foreach (ObjectId id in CivilDocument.GetCivilDocument(xrefNode.Database).Styles.AlignmentStyles)
            {
                using (AlignmentStyle alignmentStyle = transaction.GetObject(id, OpenMode.ForRead) as AlignmentStyle)
                {
                    CorridorMapperStyle style = new CorridorMapperStyle()
                    {
                        CheckState = CheckState.Unchecked,
                        StyleType = MapperStatics.Alignment,
                        StyleTypeName = MapperStatics.AlignmentType.Name,
                    };
                    // Both sides are cast to DisposableWrapper so the comparison uses its equality
                    // on the wrapped native object rather than comparing two separate managed
                    // wrapper instances.
                    if ((Autodesk.AutoCAD.Runtime.DisposableWrapper)xrefNode == (Autodesk.AutoCAD.Runtime.DisposableWrapper)graph.RootNode)
                    {
                        style.StyleName = alignmentStyle.Name;
                    }
                    else
                    {
                        style.StyleName = xrefNode.Name + "|" + alignmentStyle.Name;
                    }
                    style.Description = alignmentStyle.Description;
                    styles.Add(style);
                }
            }
            // Same pattern as alignment styles, with the feature line type and name prefixing
            // rule.
            foreach (ObjectId id in CivilDocument.GetCivilDocument(xrefNode.Database).Styles.FeatureLineStyles)
            {
                using (FeatureLineStyle featureStyle = transaction.GetObject(id, OpenMode.ForRead) as FeatureLineStyle)
                {
                    CorridorMapperStyle style = new CorridorMapperStyle()
                    {
                        CheckState = CheckState.Unchecked,
                        StyleType = MapperStatics.FeatureLine,
                        StyleTypeName = MapperStatics.FeatureLineType.Name,
                    };
                    if ((Autodesk.AutoCAD.Runtime.DisposableWrapper)xrefNode == (Autodesk.AutoCAD.Runtime.DisposableWrapper)graph.RootNode)
                    {
                        style.StyleName = featureStyle.Name;
                    }
                    else
                    {
                        style.StyleName = xrefNode.Name + "|" + featureStyle.Name;
                    }
                    style.Description = featureStyle.Description;
                    styles.Add(style);
                }
            }
            // Same pattern for profile styles.
            foreach (ObjectId id in CivilDocument.GetCivilDocument(xrefNode.Database).Styles.ProfileStyles)
            {
                using (ProfileStyle profileStyle = transaction.GetObject(id, OpenMode.ForRead) as ProfileStyle)
                {
                    CorridorMapperStyle style = new CorridorMapperStyle()
                    {
                        CheckState = CheckState.Unchecked,
                        StyleType = MapperStatics.Profile,
                        StyleTypeName = MapperStatics.ProfileType.Name,
                    };
                    if ((Autodesk.AutoCAD.Runtime.DisposableWrapper)xrefNode == (Autodesk.AutoCAD.Runtime.DisposableWrapper)graph.RootNode)
                    {
                        style.StyleName = profileStyle.Name;
                    }
                    else
                    {
                        style.StyleName = xrefNode.Name + "|" + profileStyle.Name;
                    }
                    style.Description = profileStyle.Description;
                    styles.Add(style);
                }
            }
            // Same pattern for survey figure styles.
            foreach (ObjectId id in CivilDocument.GetCivilDocument(xrefNode.Database).Styles.SurveyFigureStyles)
            {
                using (SurveyFigureStyle figureStyle = transaction.GetObject(id, OpenMode.ForRead) as SurveyFigureStyle)
                {
                    CorridorMapperStyle style = new CorridorMapperStyle()
                    {
                        CheckState = CheckState.Unchecked,
                        StyleType = MapperStatics.SurveyFigure,
                        StyleTypeName = MapperStatics.SurveyFigureType.Name,
                    };
                    if ((Autodesk.AutoCAD.Runtime.DisposableWrapper)xrefNode == (Autodesk.AutoCAD.Runtime.DisposableWrapper)graph.RootNode)
                    {
                        style.StyleName = figureStyle.Name;
                    }
                    else
                    {
                        style.StyleName = xrefNode.Name + "|" + figureStyle.Name;
                    }
                    style.Description = figureStyle.Description;
                    styles.Add(style);
                }
            }

            // NumOut/Out(i) walk the nodes this xref attaches; only resolved children are visited,
            // since an unresolved one has no loaded database to read styles from.
            for (int i = 0; i < xrefNode.NumOut; i++)
            {
                XrefGraphNode child = xrefNode.Out(i) as XrefGraphNode;
                if (child.XrefStatus == XrefStatus.Resolved)
                    GetXDependantStyles(child, styles, ref graph, transaction);
            }

            return styles;
        }

        /// <summary>
        /// Flattens the target rows of every corridor's mapping into one list, then re-links mirror
        /// rows and collapses duplicate rows into one row with a count.
        /// </summary>
        internal static BindingList<SubassemblyTargetData> getAllTargetsForCorridorMapper(Dictionary<string, MappingData> mappingData)
        {
            BindingList<SubassemblyTargetData> TargetDataList = new BindingList<SubassemblyTargetData>();

            foreach (MappingData data in mappingData.Values)
            {
                foreach (SubassemblyTargetData TargetData in data.TargetData)
                {
                    TargetDataList.Add(TargetData);
                }
            }

            // Clean up - Mirror all Side==Left/Right that points to the same region and assembly+subassembly
            TargetDataList = cleanSpecialTargets(TargetDataList);
            // Runs after mirror clean-up so duplicates are collapsed on rows whose mirror links
            // are already rebuilt.
            TargetDataList = mergeAndMirror(TargetDataList);

            return TargetDataList;
        }
        /// <summary>
        /// Rebuilds mirror links in two passes. Rows with no SourceTargetData are sources: their
        /// MirroredSubassemblies lists are emptied and they go first into the result. Rows with a
        /// source are mirrors: they are grouped by that source, copied from a matching
        /// Reference-method source row, and listed back onto the source's MirroredSubassemblies.
        /// </summary>
        private static BindingList<SubassemblyTargetData> cleanSpecialTargets(BindingList<SubassemblyTargetData> FilteredTargetData)
        {
            var cleanedTargetData = new BindingList<SubassemblyTargetData>();
            var alreadyMirroredTargetData = new List<SubassemblyTargetData>();

            // Pass 1: Clean the mirrors.
            foreach (var target in FilteredTargetData)
            {
                // A null SourceTargetData marks a row that is not a mirror of another row.
                if (target.SourceTargetData == null)
                {
                    if (target.MirroredSubassemblies.Count != 0)
                    {
                        // Emptied here so pass 2 can rebuild the list from the mirrors actually
                        // present, without stale entries.
                        target.MirroredSubassemblies.Clear();
                    }
                    cleanedTargetData.Add(target);
                }
                else // Mirrors
                {
                    alreadyMirroredTargetData.Add(target);
                }
            }

            // Pass 2: Reapply the mirrors.
            foreach (var sourceTarget in alreadyMirroredTargetData.GroupBy(td => td.SourceTargetData))
            {
                // The master is looked up by subassembly name, assembly name and target type among
                // the non-mirror rows, and must use the Reference assignment method; it need not
                // be the Key object itself.
                SubassemblyTargetData masterTarget = cleanedTargetData.FirstOrDefault(t =>
                    sourceTarget.Key.SubassemblyName == t.SubassemblyName &&
                    sourceTarget.Key.AssemblyName == t.AssemblyName &&
                    sourceTarget.Key.TargetType == t.TargetType
                    && t.AssignmentMethod == AssignmentMethod.Reference);

                foreach (SubassemblyTargetData mirrorTarget in sourceTarget)
                {
                    // With a master the mirror takes its settings through Mirror; without one
                    // SourceTargetData becomes null, so the row stops being a mirror and later
                    // runs treat it as a source.
                    if (masterTarget != null)
                        mirrorTarget.Mirror(masterTarget);
                    else
                        mirrorTarget.SourceTargetData = masterTarget;

                    // Mirror rows are appended after all sources, so the result lists sources
                    // first and then mirrors group by group.
                    cleanedTargetData.Add(mirrorTarget);
                }

                // Finds the row that is the group's source object and adds each mirror to its
                // list; the Contains check keeps a mirror from being listed twice.
                foreach (SubassemblyTargetData targ in cleanedTargetData)
                {
                    if (targ == sourceTarget.Key)
                    {
                        foreach (SubassemblyTargetData mt in sourceTarget)
                        {
                            if (!(targ.MirroredSubassemblies.Contains(mt)))
                                targ.MirroredSubassemblies.Add(mt);
                        }
                    }
                }
            }

            return cleanedTargetData;
        }
        /// <summary>
        /// Groups rows on nine fields (corridor, baseline, region, assembly, assembly group, side,
        /// target display name, subassembly and target type) and keeps only the first row of each
        /// group, with NumberOfSubassemblies set to the group size. Three rows sharing all nine
        /// values become one row with a count of 3; the other two rows are dropped. The kept row is
        /// changed in place, not copied.
        /// </summary>
        internal static BindingList<SubassemblyTargetData> mergeAndMirror(BindingList<SubassemblyTargetData> FilteredTargetData)
        {
            var cleanedTargetData = new BindingList<SubassemblyTargetData>();
            var dupTargetData = FilteredTargetData.GroupBy(x => new
            {
                x.CorridorName,
                x.BaselineName,
                x.RegionName,
                x.AssemblyName,
                x.AssemblyGroupName,
                x.Side,
                x.TargetDisplayName,
                x.SubassemblyName,
                x.TargetType
            }).ToList();

            foreach (var d in dupTargetData)
            {
                SubassemblyTargetData newTargetData = d.First();
                newTargetData.NumberOfSubassemblies = d.Count();
                cleanedTargetData.Add(newTargetData);
            }

            return cleanedTargetData;
        }

        /// <summary>
        /// Builds, per baseline region, the list of subassembly target rows currently in the named
        /// corridor. Each applied assembly's groups supply base subassemblies keyed by ObjectId;
        /// applied subassemblies supply origin points; region targets are then paired to
        /// subassemblies and expanded into one row per target. An unknown corridor name gives
        /// ObjectId.Null, and the resulting GetObject exception is not caught here.
        /// </summary>
        internal static List<SubassemblyCollectionByRegion> getAppliedSubassemblies(string corridorName)
        {
            var returnList = new List<SubassemblyCollectionByRegion>();
            var corridorId = GetCorridor(corridorName);

            using (Transaction acTrans = BeginTransaction())
            {
                using (Autodesk.Civil.DatabaseServices.Corridor corridor = acTrans.GetObject(corridorId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Corridor)
                {
                    foreach (Baseline baseline in corridor.Baselines)
                    {
                        // Baselines that do not need processing are skipped, and their names are
                        // recorded for the leftover handling in getDefaultDataForMapping.
                        if (!baseline.NeedsProcessing) {
                            ProcessedSubassemblies.Add(baseline.Name);
                            continue;
                        }
                        foreach (BaselineRegion baselineRegion in baseline.BaselineRegions)
                        {
                            // Regions that do not need processing are skipped in the same way,
                            // recorded by region name.
                            if (!baselineRegion.NeedsProcessing) {
                                ProcessedRegions.Add(baselineRegion.Name);
                                continue;
                            }
                            //Store the filtered
                            var baseSubassemblyComparer = new CMBaseSubassemblyCamparer();
                            var appliedSubassemblyComparer = new AppliedSubassemblyCamparer();
                            // Keyed by subassembly ObjectId and filled across all applied
                            // assemblies of the region, so a subassembly shared by two assemblies
                            // is kept once.
                            var fAppliedSubassemblies = new Dictionary<ObjectId, CorridorMapperBaseSubassembly>();
                            // Applied subassemblies gathered for the region; used below to give
                            // matching base subassemblies their origin point.
                            var finalAppliedList = new List<AppliedSubassembly>();


                            foreach (AppliedAssembly appliedAssembly in baselineRegion.AppliedAssemblies)
                            {
                                using (Assembly assembly = acTrans.GetObject(appliedAssembly.AssemblyId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Assembly)
                                {
                                    // Builds a fresh dictionary for this assembly; entries already
                                    // collected are filtered out next.
                                    Dictionary<ObjectId, CorridorMapperBaseSubassembly> rSubassemblies = getOrCreateBaseSubassemblyCollectionFromAssembly(acTrans, corridor, baseline, baselineRegion, assembly);
                                    List<AppliedSubassembly> aSubassemblies = new List<AppliedSubassembly>();
                                    aSubassemblies = appliedAssembly.GetAppliedSubassemblies().ToList();

                                    // Except with the custom comparer yields this assembly's
                                    // entries the comparer does not find among those already
                                    // collected; the query is deferred and is enumerated again by
                                    // Count and by foreach.
                                    var pUnion = rSubassemblies.Except(fAppliedSubassemblies, baseSubassemblyComparer);

                                    // Only an assembly that adds at least one new base subassembly
                                    // has its applied subassemblies merged in; an assembly whose
                                    // subassemblies are all known contributes nothing.
                                    if (pUnion.Count() > 0)
                                    {
                                        foreach (var item in pUnion)
                                        {


                                            // Guards Add, which throws on a duplicate key, in case
                                            // the comparer treats two entries with the same
                                            // ObjectId as different.
                                            if (!fAppliedSubassemblies.ContainsKey(item.Key))
                                            {
                                                fAppliedSubassemblies.Add(item.Key, item.Value);
                                            }
                                        }

                                        // Appends applied subassemblies not already in the final
                                        // list according to the applied-subassembly comparer.
                                        var fAfinalUnion = aSubassemblies.Except(finalAppliedList, appliedSubassemblyComparer);
                                        finalAppliedList.AddRange(fAfinalUnion);
                                    }
                                }
                            }

                            var subassemblies = new List<CorridorMapperBaseSubassembly>();
                            foreach (var subassembly in finalAppliedList)
                            {
                                // FirstOrDefault on a dictionary returns a default pair with Key
                                // ObjectId.Null when nothing matches, which is what the next check
                                // detects.
                                var found = fAppliedSubassemblies.FirstOrDefault(s => s.Key == subassembly.SubassemblyId);

                                if (found.Key != ObjectId.Null)
                                {
                                    var bSubassembly = found.Value;
                                    // The origin is the applied subassembly's station, offset and
                                    // elevation measured against the baseline.
                                    bSubassembly.OriginPoint = new SerializablePoint3d(subassembly.OriginStationOffsetElevationToBaseline);
                                    subassemblies.Add(bSubassembly);
                                    // Removing the matched entry leaves in the dictionary only
                                    // base subassemblies that had no applied instance, handled
                                    // next.
                                    fAppliedSubassemblies.Remove(found.Key);
                                }
                            }


                            // Base subassemblies with no applied instance are still listed, but
                            // without an origin point set here.
                            foreach (var item in fAppliedSubassemblies)
                            {
                                using (Subassembly subassembly = acTrans.GetObject(item.Key, OpenMode.ForRead) as Subassembly)
                                {
                                    var bSubassembly = item.Value;
                                    subassemblies.Add(bSubassembly);
                                }
                            }

                            // getTargets pairs each subassembly with its region targets, and
                            // filterSubassemblies turns each pair into rows; a region whose
                            // subassemblies have no targets yields no rows and is left out.
                            var cleanSubassemblies = filterSubassemblies(getTargets(baselineRegion, subassemblies));
                            if (cleanSubassemblies.Count > 0)
                            {
                                var scbr = new SubassemblyCollectionByRegion
                                {
                                    RegionName = baselineRegion.Name,
                                    BaselineName = baseline.Name,
                                    AssemblyName = cleanSubassemblies[0].AssemblyName,
                                    Subassemblies = cleanSubassemblies
                                };
                                returnList.Add(scbr);
                            }
                        } // Region
                    } // Baseline
                    // Read-only work; committing ends the transaction instead of letting dispose
                    // abort it.
                    acTrans.Commit();
                }
            }
            
            return returnList;
        }

        /// <summary>
        /// Expands each subassembly into one row per target it has; a subassembly with two targets
        /// gives two rows, one with no targets gives none. Each row copies the subassembly's
        /// identity and origin, starts with TargetToOption.Nearest, maps the Civil target type
        /// through getTargetType and wraps each target id in a TargetObject.
        /// </summary>
        private static List<CorridorMapperBaseSubassembly> filterSubassemblies(Dictionary<CorridorMapperBaseSubassembly, List<SubassemblyTargetInfo>> filteredSubassemblyInfo)
        {
            var returnSubassemblies = new List<CorridorMapperBaseSubassembly>();

            foreach (var subassembly in filteredSubassemblyInfo)
            {
                foreach (var targetInfo in subassembly.Value)
                {
                    var baseSubassemblyInfo = new CorridorMapperBaseSubassembly
                    {
                        CorridorName = subassembly.Key.CorridorName,
                        BaselineName = subassembly.Key.BaselineName,
                        RegionName = subassembly.Key.RegionName,
                        AssemblyName = subassembly.Key.AssemblyName,
                        AssemblyGroupName = subassembly.Key.AssemblyGroupName,
                        SubassemblyName = subassembly.Key.SubassemblyName,
                        Side = subassembly.Key.Side,
                        OriginPoint = subassembly.Key.OriginPoint,
                        TargetObjects = new List<TargetObject>(),
                        TargetToOption = TargetToOption.Nearest,
                        TargetType = getTargetType(targetInfo.TargetType),
                        TargetDisplayName = targetInfo.DisplayName
                    };
                    if (targetInfo.TargetIds.Count > 0)
                    {
                        foreach (var targetInfoId in targetInfo.TargetIds)
                        {
                            baseSubassemblyInfo.TargetObjects.Add(new TargetObject(targetInfoId));
                        }
                    }

                    returnSubassemblies.Add(baseSubassemblyInfo);
                }
            }

            return returnSubassemblies;

        }

        /// <summary>
        /// Pairs the region's targets with subassemblies by subassembly name and assembly group
        /// name. Matched targets are removed from the pool, so when two subassemblies share both
        /// names the first takes all matching targets and the second gets an empty list.
        /// </summary>
        private static Dictionary<CorridorMapperBaseSubassembly, List<SubassemblyTargetInfo>> getTargets(BaselineRegion baselineRegion, List<CorridorMapperBaseSubassembly> listSubs)
        {
            //Get targets for this assembly & subassembly
            SubassemblyTargetInfoCollection infoCollection = baselineRegion.GetTargets();

            //Get all avialble targets on the assembly. then we'll remove them as pair them with corresponding subassembly
            var tTargetInfo = new List<SubassemblyTargetInfo>();
            foreach (var tInfo in infoCollection)
            {
                tTargetInfo.Add(tInfo);
            }

            var returnResult = new Dictionary<CorridorMapperBaseSubassembly, List<SubassemblyTargetInfo>>();
            foreach (var bSubassembly in listSubs)
            {
                var ftTargetInfo = new List<SubassemblyTargetInfo>();
                ftTargetInfo = tTargetInfo.Where(ti =>
                        ti.SubassemblyName == bSubassembly.SubassemblyName &&
                        ti.AssemblyGroupName == bSubassembly.AssemblyGroupName
                        ).ToList();

                // Add throws if the same subassembly object appears twice in listSubs; each
                // instance is expected once.
                returnResult.Add(bSubassembly, ftTargetInfo);

                foreach (var tiMatched in ftTargetInfo)
                {
                    tTargetInfo.Remove(tiMatched);
                }
            }
            return returnResult;
        }

        /// <summary>
        /// Creates one mapper row per subassembly in every group of the assembly, keyed by the
        /// subassembly's ObjectId, with corridor, baseline, region, assembly and group names filled
        /// in. Despite the name, nothing is reused; a new dictionary is built each call.
        /// </summary>
        private static Dictionary<ObjectId, CorridorMapperBaseSubassembly> getOrCreateBaseSubassemblyCollectionFromAssembly(Transaction acTrans, Autodesk.Civil.DatabaseServices.Corridor corridor, Baseline baseline, BaselineRegion baselineRegion, Autodesk.Civil.DatabaseServices.Assembly assembly)
        {
            var bSubassemblies = new Dictionary<ObjectId, CorridorMapperBaseSubassembly>();
            foreach (Autodesk.Civil.DatabaseServices.AssemblyGroup assemblyGroup in assembly.Groups)
            {
                ObjectIdCollection assemblyIds = assemblyGroup.GetSubassemblyIds();
                foreach (ObjectId bi in assemblyIds)
                {
                    using (Subassembly baseSA = acTrans.GetObject(bi, OpenMode.ForRead) as Subassembly)
                    {
                        var bSubassembly = new CorridorMapperBaseSubassembly
                        {
                            CorridorName = corridor.Name,
                            BaselineName = baseline.Name,
                            RegionName = baselineRegion.Name,
                            AssemblyName = assembly.Name,
                            AssemblyGroupName = assemblyGroup.Name,
                            SubassemblyName = baseSA.Name,
                            Side = baseSA.HasSide ? baseSA.Side.ToString() : Side.Neutral.ToString()
                        };
                        // Add throws if the same subassembly id appears in two groups of one
                        // assembly.
                        bSubassemblies.Add(baseSA.Id, bSubassembly);
                    }
                }
            }
            return bSubassemblies;
        }

        /// <summary>
        /// Uses only the region's first applied assembly, so a region with no applied assemblies
        /// makes the index throw. Matched entries are moved out of the ref dictionary into the
        /// returned list with their origin point set.
        /// </summary>
        private static List<CorridorMapperBaseSubassembly> getOrCreateCorridorMapperBaseSubassemblyCollection(BaselineRegion baselineRegion, ref Dictionary<ObjectId, CorridorMapperBaseSubassembly> regionSubassemblies)
        {
            List<AppliedSubassembly> tSubassemblies = baselineRegion.AppliedAssemblies[0].GetAppliedSubassemblies().ToList();
            var bAsubassemblies = new List<CorridorMapperBaseSubassembly>();

            foreach (AppliedSubassembly appliedSubassembly in tSubassemblies)
            {
                // A miss gives a default pair whose Key is ObjectId.Null and Value null, so the
                // check below skips it.
                var found = regionSubassemblies.FirstOrDefault(s => s.Key == appliedSubassembly.SubassemblyId);

                if (found.Key != ObjectId.Null || found.Value != null)
                {
                    var bSubassembly = found.Value;
                    bSubassembly.OriginPoint = new SerializablePoint3d(appliedSubassembly.OriginStationOffsetElevationToBaseline);
                    bAsubassemblies.Add(bSubassembly);
                    regionSubassemblies.Remove(found.Key);
                }
            }

            return bAsubassemblies;
        }
        #endregion Methods

        #region CorridorMapper Additional
        /// <summary>
        /// Collects every drawing object of the selectable types, including those inside xrefs, as
        /// TargetObject wrappers, leaving out alignments and profiles that come from xrefs. On
        /// success it returns the shared static list; if anything throws it returns a new empty
        /// list while the shared list keeps whatever was added before the failure.
        /// </summary>
        internal static List<TargetObject> getTargetObjectsFromDrawing()
        {
            // Clearing first means a failed run does not leave the previous run's objects mixed in
            // with new ones.
            targetObjects.Clear();
            var returnList = new List<TargetObject>();
            try
            {
                using (Transaction acTrans = BeginTransaction())
                {
                    foreach (ObjectId id in gatherAllObjects())
                    {
                        var tO = new TargetObject(id);

                        //Prevent Xreferenced Alignments & Profiles
                        if (tO.isXref && (
                            tO.Type == MapperStatics.Alignment ||
                            tO.Type == MapperStatics.Profile
                            ))
                            continue;

                        // Only the shared list is filled; returnList is returned only when an
                        // exception is caught.
                        targetObjects.Add(tO);
                    }

                    acTrans.Commit();
                }
                return targetObjects;
            }
            catch
            {

            }
            return returnList;
        }

        /// <summary>
        /// Selects all entities of the allowed types in the host drawing with a DXF type filter,
        /// then adds matching objects from xref block definitions. A selection that does not return
        /// OK, such as one matching nothing, gives an empty list and the xref pass is skipped.
        /// </summary>
        internal static IEnumerable<ObjectId> gatherAllObjects()
        {
            var ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            SelectionFilter OID_SEL_FILTER = getObjectSelectionFilter();
            PromptSelectionResult selection = ed.SelectAll(OID_SEL_FILTER);
            if (selection.Status == PromptStatus.OK)
            {
                List<ObjectId> objectIds = selection.Value.GetObjectIds().ToList();
                // Called with the same type list used to build the filter, so objects from xref
                // blocks are held to the same types as the selection.
                checkXRefAndModelSpace(MapperStatics.selectableObjectTypes, ref objectIds);
                return objectIds;
            }
            else
            {
                return new List<ObjectId>();
            }
        }
        /// <summary>
        /// Builds an OR group of DXF entity-type conditions, one per selectable type; with two
        /// types the values are -4 "&lt;OR", 0 name1, 0 name2, -4 "OR&gt;".
        /// </summary>
        internal static SelectionFilter getObjectSelectionFilter()
        {
            List<TypedValue> typedValue = new List<TypedValue>
            {
                new TypedValue(-4, "<OR")
            };
            foreach (var type in MapperStatics.selectableObjectTypes)
            {
                // Group code 0 matches an entity's DXF type name, taken from the runtime class of
                // each .NET type.
                typedValue.Add(new TypedValue(0, Autodesk.AutoCAD.Runtime.RXObject.GetClass(type).DxfName));
            }
            typedValue.Add(new TypedValue(-4, "OR>"));
            return new SelectionFilter(typedValue.ToArray());
        }

        /// <summary>
        /// Opens each block table record id from the xref graph and appends every object inside
        /// that is valid, not erased and of a class derived from one of the given types. Objects
        /// already in the list are skipped, so ids that appear several times in the xref id list
        /// are added once.
        /// </summary>
        static void checkXRefAndModelSpace(Type[] types, ref List<ObjectId> outputList)
        {
            Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database;

            // Get list of xref Id through out the whole drawing
            List<ObjectId> cleanObjIDs = GetListXrefIDs(db.GetHostDwgXrefGraph(false));

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // RX classes are looked up once here, outside the per-object loop.
                List<Autodesk.AutoCAD.Runtime.RXClass> rxObjectTypes = types.Select(t => Autodesk.AutoCAD.Runtime.RXObject.GetClass(t)).ToList();
                foreach (var blkId in cleanObjIDs.Where(id => !id.IsNull))
                {

                    using (BlockTableRecord blk = tr.GetObject(blkId, OpenMode.ForRead) as BlockTableRecord)
                    {
                        foreach (ObjectId objectId in blk)
                        {
                            if (!outputList.Contains(objectId) &&
                                !objectId.IsErased &&
                                !objectId.IsEffectivelyErased &&
                                objectId.IsValid)
                            {
                                // IsDerivedFrom makes subclasses of an allowed type count as
                                // matches.
                                if (rxObjectTypes.Any(rxClass => objectId.ObjectClass.IsDerivedFrom(rxClass)))
                                {
                                    outputList.Add(objectId);
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Collects block table record ids from every node in the graph, each node together with
        /// all of its descendants. Since nested nodes are also visited as top nodes, ids repeat: a
        /// host-to-A-to-B chain gives host, A, B, then A, B, then B.
        /// </summary>
        static List<ObjectId> GetListXrefIDs(XrefGraph xg)
        {
            List<ObjectId> CleanObjIDs = new List<ObjectId>();
            for (int i = 0; i < xg.NumNodes; i++)
            {
                XrefGraphNode topNode = xg.GetXrefNode(i);
                CleanObjIDs.AddRange(GetAllXRefIDs(topNode));
            }
            return CleanObjIDs;
        }

        /// <summary>
        /// Depth-first: the node's own block table record id first, then each child's subtree in
        /// outgoing-edge order.
        /// </summary>
        internal static List<ObjectId> GetAllXRefIDs(XrefGraphNode xNode)
        {
            var currentIDs = new List<ObjectId>
            {
                xNode.BlockTableRecordId
            };

            for (var t = 0; t < xNode.NumOut; t++)
            {
                currentIDs.AddRange(GetAllXRefIDs(xNode.Out(t) as XrefGraphNode));
            }

            return currentIDs;
        }

        /// <summary>
        /// Lists every surface in the drawing except those whose name matches a surface built by
        /// the given corridor, as unchecked rows with name, handle string and description.
        /// </summary>
        internal static List<CorridorMapperSurface> getSurfaceListFromDrawing(ObjectId corridorId)
        {
            var returnList = new List<CorridorMapperSurface>();

            //get surface associated with corridor
            var corridorSurfaces = CivilDoc.GetSurfaceIds();
            // Here we going to see which of these surfaces are in this corridor:
            removeSurfaceInCorridor(corridorId, ref corridorSurfaces);
            using (Transaction tr = BeginTransaction())
            {
                foreach (ObjectId id in corridorSurfaces)
                {
                    // The Civil Entity base type gives Name and Description for any surface kind.
                    Autodesk.Civil.DatabaseServices.Entity obj = tr.GetObject(id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity;
                    var surface = new CorridorMapperSurface
                    {
                        CheckState = CheckState.Unchecked,
                        SurfaceName = obj.Name,
                        SurfaceHandle = obj.Handle.ToString(),
                        Description = obj.Description
                    };
                    returnList.Add(surface);
                }
            }
            return returnList;
        }

        /// <summary>
        /// Surfaces whose name equals one of this corridor's surfaces are removed from the
        /// collection. Enumeration runs over a copy, so removal does not disturb it.
        /// </summary>
        static void removeSurfaceInCorridor(ObjectId corridorId, ref ObjectIdCollection corridorSurfaces)
        {
            using (Transaction acTrans = BeginTransaction())
            {
                // The corridor's own surfaces are read from its CorridorSurfaces collection and
                // compared by name only.
                Autodesk.Civil.DatabaseServices.Corridor mainCorr = acTrans.GetObject(corridorId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Corridor;
                foreach (ObjectId id in corridorSurfaces.Cast<ObjectId>().ToList())
                {
                    Autodesk.Civil.DatabaseServices.Entity obj = acTrans.GetObject(id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity;
                    // Here we going to see which of these surfaces are in this corridor:
                    foreach (CorridorSurface cSurface in mainCorr.CorridorSurfaces)
                    {
                        // A drawing surface is dropped when its name equals any corridor surface
                        // name, so another surface that happens to share that name is dropped too.
                        if (cSurface.Name == obj.Name)
                        {
                            corridorSurfaces.Remove(id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when the row and the Civil target info agree on subassembly name, assembly group
        /// name and mapped target type category.
        /// </summary>
        internal static bool checkIfSurfaceTarget(SubassemblyTargetData targetData, Autodesk.Civil.DatabaseServices.SubassemblyTargetInfo targetInfo)
        {
            return targetData.SubassemblyName == targetInfo.SubassemblyName && targetData.AssemblyGroupName == targetInfo.AssemblyGroupName && checkTargetType(targetData.TargetType, targetInfo);
        }

        /// <summary>
        /// Compares the mapper type string with the category that getTargetType gives for the Civil
        /// target type.
        /// </summary>
        internal static bool checkTargetType(string targetType, Autodesk.Civil.DatabaseServices.SubassemblyTargetInfo targetInfo)
        {
            return String.Equals(targetType, getTargetType(targetInfo.TargetType));
        }

        /// <summary>
        /// Folds Civil logical name types into three mapper categories: Surface, width/offset
        /// (plain, target and pipe offset) and slope/elevation (plain, target and pipe elevation).
        /// ElevationTargetPipe, for example, gives the slope/elevation string; any type not listed
        /// gives String.Empty.
        /// </summary>
        internal static string getTargetType(SubassemblyLogicalNameType TargetTypeIndex)
        {
            switch (TargetTypeIndex)
            {
                case SubassemblyLogicalNameType.Surface:
                    return MapperStatics.TargetTypeSurface;

                case SubassemblyLogicalNameType.Offset:
                case SubassemblyLogicalNameType.OffsetTarget:
                case SubassemblyLogicalNameType.OffsetTargetPipe:
                    return MapperStatics.TargetTypeWidthOffset;

                case SubassemblyLogicalNameType.Elevation:
                case SubassemblyLogicalNameType.ElevationTarget:
                case SubassemblyLogicalNameType.ElevationTargetPipe:
                    return MapperStatics.TargetTypeSlopeElevation;

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Returns the corridor's handle as a string; getMappingFromDrawing compares this against
        /// the handle saved inside stored JSON.
        /// </summary>
        internal static string getCorridorHandle(ObjectId corridorId)
        {
            using (Transaction acTrans = BeginTransaction())
            {
                using (Autodesk.Civil.DatabaseServices.Corridor corridor = acTrans.GetObject(corridorId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Corridor)
                {
                    var handle = corridor.Handle;
                    // Returning inside the using blocks ends the transaction without Commit, so
                    // the read-only transaction is aborted on dispose.
                    return handle.ToString();
                }
            }
        }

        /// <summary>
        /// Builds the mapping for every corridor in the drawing, keyed by the corridor's ObjectId
        /// string. Stored JSON is used first, then a legacy custom property (which the user may
        /// reject), and otherwise fresh defaults from the corridor's current subassemblies. Both
        /// stored and accepted legacy mappings are reconciled with the current corridor through
        /// getDefaultDataForMapping.
        /// </summary>
        internal static Dictionary<string, MappingData> getAllSavedMappingFromDrawing(List<TargetObject> targetObjects)
        {
            List<string> corridorNames = GetCorridors();

            Dictionary<string, MappingData> returnMappingValue = new Dictionary<string, MappingData>();

            // Held open for the whole loop; the helpers called below start their own transactions,
            // which nest inside this one.
            using (Transaction acTrans = BeginTransaction())
            {
                foreach (string name in corridorNames)
                {
                    var mappingData = new MappingData();
                    var corridorId = GetCorridor(name);
                    // Null when there is no stored entry, when the stored handle does not match
                    // this corridor, or when reading fails.
                    mappingData = getMappingFromDrawing(corridorId);

                    if (mappingData != null)
                    {
                        // Rebuilt from the corridor so the baseline and region choices match the
                        // drawing now, not the saved state.
                        mappingData.BaselineRegionComboBoxFilters = getBaselinesAndRegions(corridorId);
                        mappingData = getDefaultDataForMapping(mappingData, name, targetObjects);
                        // GetCorridor is looked up again for the key; the name must be unique or
                        // Add throws on a repeated key.
                        returnMappingValue.Add(GetCorridor(name).ToString(), mappingData);
                        continue;
                    }
                    else
                    {
                        // Null when no custom property for this corridor exists or when parsing it
                        // throws.
                        mappingData = loadLegacyMapping(name);
                        var isAborted = false;
                        var isCancelled = false;

                        if (mappingData != null)
                        {
                            UseNativeTargetMappingsForm useMapped = new UseNativeTargetMappingsForm(name); 

                            // Yes discards the legacy data and later merges native targets without
                            // asking; No discards it and merges none; any other result keeps the
                            // legacy mapping.
                            DialogResult mappingResult = useMapped.ShowDialog();
                            if (mappingResult == DialogResult.Yes)
                            {
                                mappingData = null;
                                isAborted = true;
                            }
                            else if (mappingResult == DialogResult.No)
                            {
                                mappingData = null;
                                isCancelled = true;
                            }
                        }

                        if (mappingData != null)
                        {
                            mappingData = getDefaultDataForMapping(mappingData, name, targetObjects);
                            // Storing the handle lets a later getMappingFromDrawing accept this
                            // mapping once it is saved.
                            mappingData.CorridorHandle = getCorridorHandle(corridorId);
                            returnMappingValue.Add(GetCorridor(name).ToString(), mappingData);
                            continue;
                        }
                        else
                        {
                            // Fresh defaults from user settings. Enum.Parse throws when a settings
                            // string is not a member name of its enum, and that exception is not
                            // caught here.
                            mappingData = new MappingData
                            {
                                CorridorName = name,
                                CorridorHandle = getCorridorHandle(corridorId),
                                BaselineFilter = MapperStatics.NoBaselineFilter,
                                RegionFilter = MapperStatics.NoRegionFilter,
                                IncludePolylines = UserSettings.GetSettings().DefaultPolylinesIncluded,
                                IncludeSurveyFigures = UserSettings.GetSettings().DefaultSurveyFiguresIncluded,
                                IncludeProfiles = UserSettings.GetSettings().DefaultProfilesIncluded,
                                IncludeFeatureLines = UserSettings.GetSettings().DefaultFeatureLinesIncluded,
                                IncludeAlignments = UserSettings.GetSettings().DefaultAlignmentsIncluded,
                                Include3DPolylines = UserSettings.GetSettings().Default3DPolylinesIncluded,
                                IncludeXrefs = UserSettings.GetSettings().DefaultXrefLayersIncluded,
                                WidthOffsetDefaultAssignmentMethod = (AssignmentMethod)Enum.Parse(typeof(AssignmentMethod), UserSettings.GetSettings().DefaultAssignmentMethod),
                                WidthOffsetDefaultTargetToOption = (TargetToOption)Enum.Parse(typeof(TargetToOption), UserSettings.GetSettings().DefaultTargetToOptionWidthOffset),
                                WidthOffsetDefaultSameSide = UserSettings.GetSettings().DefaultSameSideAsSubassembly,
                                SlopeElevationDefaultAssignmentMethod = (AssignmentMethod)Enum.Parse(typeof(AssignmentMethod), UserSettings.GetSettings().DefaultAssignmentMethod),
                                SlopeElevationDefaultTargetToOption = (TargetToOption)Enum.Parse(typeof(TargetToOption), UserSettings.GetSettings().DefaultTargetToOptionSlopeElevation),
                                SlopeElevationDefaultSameSide = UserSettings.GetSettings().DefaultSameSideAsSubassembly,
                                CurrentSubassemblyTab = MapperStatics.WidthOffsetTab,
                                CurrentReferenceTab = MapperStatics.LayerTab,

                                SurfaceDefaultAssignment = new CorridorMapperSurface
                                {
                                    CheckState = CheckState.Unchecked,
                                    SurfaceName = MapperStatics.None,
                                    SurfaceHandle = MapperStatics.None,
                                    Description = MapperStatics.None
                                },

                                WidthOffsetReferenceTabFilters = new Dictionary<string, string>()
                            };
                            // Keys are resource texts for the layer, style and subassembly
                            // columns; Add throws if two of them are equal.
                            mappingData.WidthOffsetReferenceTabFilters.Add(Resources.LayersHeaderText, MapperStatics.LayerFilterPlaceholderText);
                            mappingData.WidthOffsetReferenceTabFilters.Add(Resources.StylesHeaderText, MapperStatics.StyleFilterPlaceholderText);
                            mappingData.WidthOffsetReferenceTabFilters.Add(Resources.NameSubassemblyCell, MapperStatics.SubassemblyFilterPlaceholderText);

                            mappingData.SlopeElevationReferenceTabFilters = new Dictionary<string, string>
                            {
                              { Resources.LayersHeaderText, MapperStatics.LayerFilterPlaceholderText },
                              { Resources.StylesHeaderText, MapperStatics.StyleFilterPlaceholderText },
                              { Resources.NameSubassemblyCell, MapperStatics.SubassemblyFilterPlaceholderText }
                            };

                            mappingData.BaselineRegionComboBoxFilters = getBaselinesAndRegions(corridorId);

                            BindingList<SubassemblyTargetData> tdList = new BindingList<SubassemblyTargetData>();

                            var isLegacyNoticeShown = false;
                            var legacyMerge = false;

                            // One row per target of each subassembly in regions that need
                            // processing.
                            var targetFromCorridor = getAppliedSubassemblies(name);

                            foreach (var item in targetFromCorridor)
                            {
                                foreach (var subassembly in item.Subassemblies)
                                {
                                    // The first subassembly with native target objects decides,
                                    // once per corridor, whether native targets become object
                                    // handles; later subassemblies reuse that decision.
                                    if (subassembly.TargetObjects.Count > 0 && !isLegacyNoticeShown)
                                    {
                                        isLegacyNoticeShown = true;
                                        // The prompt appears only when no legacy dialog was
                                        // answered; a Yes on the earlier dialog (isAborted) turns
                                        // merging on without asking, and a No (isCancelled) leaves
                                        // it off.
                                        if (!isAborted && !isCancelled)
                                        {
                                            MapNativeTargetsForm mapNativeTargetForm = new MapNativeTargetsForm(name);
                                            if (mapNativeTargetForm.ShowDialog() == DialogResult.Yes)
                                            {
                                                legacyMerge = true;
                                            }
                                        }
                                        else if (isAborted)
                                        {
                                            legacyMerge = true;
                                        }
                                    }

                                    // Every new row starts with the default assignment method; the
                                    // target-to option is set only for width/offset and
                                    // slope/elevation rows.
                                    var sTd = new SubassemblyTargetData(subassembly)
                                    {
                                        AssignmentMethod = (AssignmentMethod)Enum.Parse(typeof(AssignmentMethod), UserSettings.GetSettings().DefaultAssignmentMethod)
                                    };
                                    if (sTd.TargetType == MapperStatics.TargetTypeWidthOffset)
                                    {
                                        sTd.TargetToOption = (TargetToOption)Enum.Parse(typeof(TargetToOption), UserSettings.GetSettings().DefaultTargetToOptionWidthOffset);
                                    }
                                    else if (sTd.TargetType == MapperStatics.TargetTypeSlopeElevation)
                                    {
                                        sTd.TargetToOption = (TargetToOption)Enum.Parse(typeof(TargetToOption), UserSettings.GetSettings().DefaultTargetToOptionSlopeElevation);
                                    }

                                    sTd.SameSideAsSubassembly = UserSettings.GetSettings().DefaultSameSideAsSubassembly;
                                    sTd.LayerFilters = new List<string>();
                                    sTd.StyleFilters = new List<string>();
                                    sTd.ObjectHandles = new List<string>();
                                    // The legacy user opted to make Native Targets separate targets.
                                    if (subassembly.TargetObjects.Count > 0 & legacyMerge == true)
                                    {
                                        // Native target objects become handles on the row, so the
                                        // corridor's existing targets carry over into the mapping.
                                        foreach (TargetObject oj in subassembly.TargetObjects)
                                        {
                                            sTd.ObjectHandles.Add(oj.Handle);
                                        }
                                    }
                                    sTd.MirroredSubassemblies = new List<SubassemblyTargetData>();
                                    tdList.Add(sTd);
                                }
                            }

                            // Rows repeated on all nine grouping fields lose their object handles;
                            // unique rows keep them.
                            mappingData.TargetData = cleanSWSubassemblyGroup(tdList);

                            returnMappingValue.Add(GetCorridor(name).ToString(), mappingData);
                        }

                    }
                }
                // The outer transaction only wraps the helpers' nested transactions; committing it
                // ends them all.
                acTrans.Commit();
            }

            return returnMappingValue;
        }

        /// <summary>
        /// Maps each baseline name to its region names for the filter combo boxes. The "no
        /// baseline" key maps to a list with only the "no region" entry, and each baseline's list
        /// starts with that entry too: baseline B1 with regions R1 and R2 gives B1 mapped to
        /// no-region, R1, R2. A null id returns only the first key; baseline names must be distinct
        /// since Add throws on a repeated key.
        /// </summary>
        private static Dictionary<string, List<string>> getBaselinesAndRegions(ObjectId corridorId)
        {
            Dictionary<string, List<string>> baselinesAndRegions = new Dictionary<string, List<string>>();
            var nonrList = new List<string> { MapperStatics.NoRegionFilter };
            baselinesAndRegions.Add(MapperStatics.NoBaselineFilter, nonrList);
            if (!corridorId.Equals(ObjectId.Null))
            {
                using (Transaction acTrans = BeginTransaction())
                {
                    using (Autodesk.Civil.DatabaseServices.Corridor corridor = acTrans.GetObject(corridorId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Corridor)
                    {
                        foreach (Baseline baseline in corridor.Baselines)
                        {
                            var regList = new List<string> { MapperStatics.NoRegionFilter };
                            foreach (BaselineRegion baselineRegion in baseline.BaselineRegions)
                            {
                                regList.Add(baselineRegion.Name);
                            }
                            baselinesAndRegions.Add(baseline.Name, regList);
                        }
                        acTrans.Commit();
                    }
                }
            }
            return baselinesAndRegions;
        }

        /// <summary>
        /// Reads the stored JSON mapping from the corridor's extension dictionary. If the handle
        /// saved in the JSON differs from the corridor's current handle, for example an entry
        /// carried over onto another corridor, the entry is deleted and null is returned. Any
        /// exception also gives null.
        /// </summary>
        internal static MappingData getMappingFromDrawing(ObjectId corridorId)
        {
            MappingData m = null;
            Transaction acTrans = null;
            try
            {
                using (acTrans = BeginTransaction())
                {
                    // Opened for write because a mismatched entry is deleted from the extension
                    // dictionary below.
                    using (Autodesk.Civil.DatabaseServices.Corridor corridor = acTrans.GetObject(corridorId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Corridor)
                    {
                        // A corridor with no extension dictionary has never stored a mapping, so m
                        // stays null.
                        if (!corridor.ExtensionDictionary.IsNull)
                        {
                            using (TELBEZO.AutoCAD.Storage.StorageManager storageMgr = new StorageManager(MapperStatics.StorageManagerAuthKey, acTrans, corridor.ExtensionDictionary))
                            {
                                m = JsonConvert.DeserializeObject<MappingData>(storageMgr.Read(MapperStatics.CorridorMapperGUIDKey));
                                // Convert.ToString formats the handle the same way as
                                // getCorridorHandle, so a mapping saved for this corridor compares
                                // equal.
                                if (!Convert.ToString(corridor.Handle).Equals(m.CorridorHandle))
                                {
                                    m = null;
                                    storageMgr.Delete(MapperStatics.CorridorMapperGUIDKey);
                                }
                            }
                        }
                        // Commit keeps the deletion; when the handle matched, nothing was changed.
                        acTrans.Commit();
                    }
                }
            }
            catch
            {
                m = null;
            }
            return m;
        }

        /// <summary>
        /// Rebuilds a mapping from a legacy drawing custom property. The key, split on the
        /// separator, holds a marker, corridor name, baseline, region and optional same-side and
        /// include-xref flags; the value holds target records of eight fields each. Only the first
        /// matching property is used, and any parse error returns null so the caller falls back to
        /// defaults.
        /// </summary>
        private static MappingData loadLegacyMapping(string cName)
        {
            MappingData mappingData = null;
            try
            {
                Autodesk.AutoCAD.DatabaseServices.DatabaseSummaryInfo dbSummaryInfo = Document.Database.SummaryInfo;
                System.Collections.IDictionaryEnumerator summayInfoProperties = dbSummaryInfo.CustomProperties;
                // Reset puts the enumerator before the first property so MoveNext starts from the
                // beginning.
                summayInfoProperties.Reset();
                while (summayInfoProperties.MoveNext())
                {
                    string[] m = Convert.ToString(summayInfoProperties.Key).Split(new string[] { MapperStatics.Seperator }, StringSplitOptions.None);
                    // Keys with fewer than four parts make an index throw, which the catch turns
                    // into a null result for the whole call.
                    if (m[0] == MapperStatics.CorridorMapper && m[1] == cName)
                    {
                        mappingData = new MappingData
                        {
                            CorridorName = m[1]
                        };
                        string baseline = m[2];
                        string region = m[3];
                        // A blank or None baseline selects the "no baseline" filter; a named
                        // baseline leaves BaselineFilter at the MappingData default.
                        if (baseline == "" || baseline == MapperStatics.None) mappingData.BaselineFilter = MapperStatics.NoBaselineFilter;
                        if (region == "" || region == MapperStatics.None) mappingData.RegionFilter = MapperStatics.NoRegionFilter;
                        var sameSideDefaultValue = UserSettings.GetSettings().DefaultSameSideAsSubassembly;
                        // The fifth key part, when present, overrides the user's same-side default
                        // for every imported row.
                        if (m.Length > 4)
                        {
                            sameSideDefaultValue = Convert.ToBoolean(m[4]);
                        }
                        // The sixth key part, when present, sets whether xref layers are included;
                        // otherwise the user setting applies.
                        if (m.Length > 5)
                        {
                            mappingData.IncludeXrefs = Convert.ToBoolean(m[5]);
                        }
                        else
                        {
                            mappingData.IncludeXrefs = UserSettings.GetSettings().DefaultXrefLayersIncluded;
                        }
                        mappingData.IncludePolylines = UserSettings.GetSettings().DefaultPolylinesIncluded;
                        mappingData.IncludeSurveyFigures = UserSettings.GetSettings().DefaultSurveyFiguresIncluded;
                        mappingData.IncludeProfiles = UserSettings.GetSettings().DefaultProfilesIncluded;
                        mappingData.IncludeFeatureLines = UserSettings.GetSettings().DefaultFeatureLinesIncluded;
                        mappingData.IncludeAlignments = UserSettings.GetSettings().DefaultAlignmentsIncluded;
                        mappingData.Include3DPolylines = UserSettings.GetSettings().Default3DPolylinesIncluded;
                        mappingData.WidthOffsetDefaultAssignmentMethod = (AssignmentMethod)Enum.Parse(typeof(AssignmentMethod), UserSettings.GetSettings().DefaultAssignmentMethod);
                        mappingData.WidthOffsetDefaultTargetToOption = (TargetToOption)Enum.Parse(typeof(TargetToOption), UserSettings.GetSettings().DefaultTargetToOptionWidthOffset);
                        mappingData.WidthOffsetDefaultSameSide = UserSettings.GetSettings().DefaultSameSideAsSubassembly;
                        mappingData.SlopeElevationDefaultAssignmentMethod = (AssignmentMethod)Enum.Parse(typeof(AssignmentMethod), UserSettings.GetSettings().DefaultAssignmentMethod);
                        mappingData.SlopeElevationDefaultTargetToOption = (TargetToOption)Enum.Parse(typeof(TargetToOption), UserSettings.GetSettings().DefaultTargetToOptionSlopeElevation);
                        mappingData.SlopeElevationDefaultSameSide = UserSettings.GetSettings().DefaultSameSideAsSubassembly;
                        mappingData.CurrentSubassemblyTab = MapperStatics.WidthOffsetTab;
                        mappingData.CurrentReferenceTab = MapperStatics.LayerTab;

                        // Built from the corridor as it is now, not from the saved baseline and
                        // region names.
                        mappingData.BaselineRegionComboBoxFilters = getBaselinesAndRegions(GetCorridor(mappingData.CorridorName));

                        var tdList = new BindingList<SubassemblyTargetData>();

                        string[] allParts = summayInfoProperties.Value.ToString().Split(new string[] { MapperStatics.Seperator }, StringSplitOptions.None);

                        // Subtracting one stops the loop before a trailing empty part left by a
                        // final separator.
                        var count = allParts.Count() - 1;
                        // Each record uses eight parts: group, subassembly, one skipped, target
                        // type, display name, layer, then two more skipped (the second by the
                        // loop's own increment). With 17 parts, records start at 0 and 8 and the
                        // loop stops at 16. A part count that does not fit this layout makes an
                        // index throw and the whole import returns null.
                        for (int i = 0; i < count; i++)
                        {
                            var sTd = new SubassemblyTargetData
                            {
                                CorridorName = cName,
                                BaselineName = baseline,
                                RegionName = region,
                                AssemblyName = "",
                                AssemblyGroupName = allParts[i++],
                                SubassemblyName = allParts[i++],
                            };
                            // Skips the third part of the record.
                            i++;
                            sTd.TargetType = allParts[i++];
                            sTd.TargetDisplayName = allParts[i++];
                            sTd.LayerFilters = new List<string> { allParts[i++] };
                            // A layer no longer in the drawing is dropped, leaving the row with no
                            // layer filter.
                            if (!checkIfLayerExist(sTd.LayerFilters[0]))
                            {
                                sTd.LayerFilters.Clear();
                            }
                            sTd.StyleFilters = new List<string>();
                            sTd.ObjectHandles = new List<string>();
                            sTd.MirroredSubassemblies = new List<SubassemblyTargetData>();
                            // Skips the seventh part; the for statement's increment then skips the
                            // eighth.
                            i++;

                            // A record is kept only if the corridor still has a target with that
                            // group and subassembly name and none of the four text fields are
                            // blank.
                            if (checkTargetObjectMapping(sTd.AssemblyGroupName, sTd.SubassemblyName, cName) && 
                                (sTd.AssemblyGroupName != "") &&
                                (sTd.SubassemblyName != "") &&
                                (sTd.TargetType != "") &&
                                (sTd.TargetDisplayName != ""))
                            {
                                sTd.AssignmentMethod = (AssignmentMethod)Enum.Parse(typeof(AssignmentMethod), UserSettings.GetSettings().DefaultAssignmentMethod);
                                if (sTd.TargetType == MapperStatics.TargetTypeWidthOffset)
                                {
                                    sTd.TargetToOption = (TargetToOption)Enum.Parse(typeof(TargetToOption), UserSettings.GetSettings().DefaultTargetToOptionWidthOffset);
                                }
                                else if (sTd.TargetType == MapperStatics.TargetTypeSlopeElevation)
                                {
                                    sTd.TargetToOption = (TargetToOption)Enum.Parse(typeof(TargetToOption), UserSettings.GetSettings().DefaultTargetToOptionSlopeElevation);
                                }

                                // Uses the flag from the property key when present, not the
                                // per-type default.
                                sTd.SameSideAsSubassembly = sameSideDefaultValue;
                                tdList.Add(sTd);
                            }
                        }
                        mappingData.TargetData = tdList;
                        // Stops at the first property for this corridor; later properties naming
                        // the same corridor are ignored.
                        break;
                    }
                }
            }
            catch
            {
                mappingData = null;
                return null;
            }
            return mappingData;
        }

        /// <summary>
        /// True when the layer table has a layer of that name.
        /// </summary>
        internal static bool checkIfLayerExist(string lName)
        {
            bool lExist = false;
            using (Transaction tr = BeginTransaction())
            {
                lExist = ((SymbolTable)tr.GetObject(Document.Database.LayerTableId, OpenMode.ForRead) as LayerTable).Has(lName);
                tr.Commit();
            }
            return lExist;
        }
        /// <summary>
        /// True when any target in the corridor, across all baselines and regions, has the given
        /// assembly group and subassembly names. Opens the corridor once per call, so importing N
        /// legacy records opens it N times.
        /// </summary>
        private static bool checkTargetObjectMapping(string assemblyGroupName, string subassemblyName, string corridorName)
        {
            ObjectId corridorId = GetCorridor(corridorName);

            using (Transaction trans = BeginTransaction())
            {
                using (Autodesk.Civil.DatabaseServices.Corridor corridor = trans.GetObject(corridorId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Corridor)
                {
                    foreach (Autodesk.Civil.DatabaseServices.SubassemblyTargetInfo info in corridor.GetTargets())
                    {
                        if ((info.AssemblyGroupName == assemblyGroupName) && (info.SubassemblyName == subassemblyName))
                        {
                            // Returning inside the using blocks ends the transaction without
                            // Commit, which aborts a read-only transaction on dispose.
                            return true;
                        }
                    }

                    trans.Commit();
                }
            }
            return false;
        }

        /// <summary>
        /// Fills missing parts of a loaded mapping and rebuilds its target rows against the
        /// corridor as it is now. Each current row is matched to a saved row by baseline, region,
        /// subassembly, assembly group and target type: a match is refreshed and its handles pruned
        /// to objects still present, and a miss becomes a new row with the mapping's defaults.
        /// Unmatched saved rows are not kept; those in skipped baselines or regions go to
        /// ResetTargetData.
        /// </summary>
        private static MappingData getDefaultDataForMapping(MappingData mappingData, string corridorName, List<TargetObject> targetObjects)
        {
            // The default surface is reset to None when it was never set or its handle is no
            // longer among the drawing's target objects.
            if ((mappingData.SurfaceDefaultAssignment == null) ||
                (!targetObjects.Any(obj => obj.Handle == mappingData.SurfaceDefaultAssignment.SurfaceHandle)))
            {
                mappingData.SurfaceDefaultAssignment = new CorridorMapperSurface
                {
                    CheckState = CheckState.Unchecked,
                    SurfaceName = MapperStatics.None,
                    SurfaceHandle = MapperStatics.None,
                    Description = MapperStatics.None
                };
            }

            if (mappingData.WidthOffsetReferenceTabFilters == null)
            {
                mappingData.WidthOffsetReferenceTabFilters = new Dictionary<string, string>
                {
                  { Resources.LayersHeaderText, MapperStatics.LayerFilterPlaceholderText },
                  { Resources.StylesHeaderText, MapperStatics.StyleFilterPlaceholderText },
                  { Resources.NameSubassemblyCell, MapperStatics.SubassemblyFilterPlaceholderText }
                };
            }

            if (mappingData.SlopeElevationReferenceTabFilters == null)
            {
                mappingData.SlopeElevationReferenceTabFilters = new Dictionary<string, string>
                {
                  { Resources.LayersHeaderText, MapperStatics.LayerFilterPlaceholderText },
                  { Resources.StylesHeaderText, MapperStatics.StyleFilterPlaceholderText },
                  { Resources.NameSubassemblyCell, MapperStatics.SubassemblyFilterPlaceholderText }
                };
            }

            if (mappingData.CurrentReferenceTab == null)
            {
                mappingData.CurrentReferenceTab = MapperStatics.LayerTab;
            }

            if (mappingData.CurrentSubassemblyTab == null)
            {
                mappingData.CurrentSubassemblyTab = MapperStatics.WidthOffsetTab;
            }

            BindingList<SubassemblyTargetData> newTargets = new BindingList<SubassemblyTargetData>();
            // Same list instance as mappingData.TargetData; matched rows are removed from it below
            // until it is replaced at the end.
            BindingList<SubassemblyTargetData> fMData = mappingData.TargetData;

            var targetFromCorridor = getAppliedSubassemblies(corridorName);

            foreach (var item in targetFromCorridor)
            {
                foreach (var subassembly in item.Subassemblies)
                {
                    // The first matching saved row wins; since it is removed after use, repeated
                    // saved rows pair with repeated current rows in order.
                    var bData = fMData.FirstOrDefault(t =>
                    string.Equals(t.BaselineName, subassembly.BaselineName) &&
                    string.Equals(t.RegionName, subassembly.RegionName) &&
                    string.Equals(t.SubassemblyName, subassembly.SubassemblyName) &&
                    string.Equals(t.AssemblyGroupName, subassembly.AssemblyGroupName) &&
                    string.Equals(t.TargetType, subassembly.TargetType));

                    if (bData != null)
                    {
                        // Names are taken from the current corridor and region in case they
                        // changed since saving.
                        bData.CorridorName = corridorName;
                        bData.BaselineName = item.BaselineName;
                        bData.RegionName = item.RegionName;
                        bData.AssemblyName = item.AssemblyName;
                        // Side and origin point are filled only for rows saved without a side;
                        // otherwise the saved origin point is kept.
                        if (bData.Side == null)
                        {
                            bData.Side = subassembly.Side;
                            bData.OriginPoint = subassembly.OriginPoint;
                        }
                        if (bData.LayerFilters == null)
                        {
                            bData.LayerFilters = new List<string>();
                        }
                        if (bData.StyleFilters == null)
                        {
                            bData.StyleFilters = new List<string>();
                        }

                        // Handles are filled in three ways: missing handles become an empty list,
                        // or the default surface for surface rows; a saved surface whose first
                        // handle is gone is replaced by the default surface handle, which is the
                        // None marker when no default is set; other types keep only handles still
                        // present.
                        if (bData.ObjectHandles == null)
                        {
                            if (bData.TargetType == MapperStatics.TargetTypeSurface)
                            {
                                bData.ObjectHandles = new List<string>();
                                if (mappingData.SurfaceDefaultAssignment.SurfaceHandle != MapperStatics.None)
                                {
                                    bData.ObjectHandles.Add(mappingData.SurfaceDefaultAssignment.SurfaceHandle);
                                }
                            }
                            else
                            {
                                bData.ObjectHandles = new List<string>();
                            }
                        }
                        else if (bData.TargetType == MapperStatics.TargetTypeSurface)
                        {
                            // Only the first handle is checked, since a surface row points at one
                            // surface.
                            if (bData.ObjectHandles.Count > 0 && (!targetObjects.Any(obj => obj.Handle == bData.ObjectHandles[0])))
                            {
                                bData.ObjectHandles.Clear();
                                bData.ObjectHandles.Add(mappingData.SurfaceDefaultAssignment.SurfaceHandle);
                            }
                        }
                        else
                        {
                            // With saved handles 1A and 2B and only 2B among target objects, the
                            // row keeps 2B alone.
                            var newObjectHandles = new List<string>();
                            foreach (var objHandle in bData.ObjectHandles)
                            {
                                if (targetObjects.Any(obj => obj.Handle == objHandle))
                                {
                                    newObjectHandles.Add(objHandle);
                                }
                            }
                            bData.ObjectHandles = newObjectHandles;
                        }


                        if (bData.MirroredSubassemblies == null)
                        {
                            bData.MirroredSubassemblies = new List<SubassemblyTargetData>();
                        }
                    }
                    else
                    {
                        // A new row takes assignment method, target-to option and same-side flag
                        // from the mapping's defaults for its type; surface rows get only the
                        // default surface handle.
                        bData = new SubassemblyTargetData(subassembly);
                        if (bData.TargetType == MapperStatics.TargetTypeWidthOffset)
                        {
                            bData.AssignmentMethod = mappingData.WidthOffsetDefaultAssignmentMethod;
                            bData.TargetToOption = mappingData.WidthOffsetDefaultTargetToOption;
                            bData.SameSideAsSubassembly = mappingData.WidthOffsetDefaultSameSide;
                        }
                        else if (bData.TargetType == MapperStatics.TargetTypeSlopeElevation)
                        {
                            bData.AssignmentMethod = mappingData.SlopeElevationDefaultAssignmentMethod;
                            bData.TargetToOption = mappingData.SlopeElevationDefaultTargetToOption;
                            bData.SameSideAsSubassembly = mappingData.SlopeElevationDefaultSameSide;
                        }
                        if (bData.TargetType == MapperStatics.TargetTypeSurface)
                        {
                            bData.ObjectHandles = new List<string>();
                            if (mappingData.SurfaceDefaultAssignment.SurfaceHandle != MapperStatics.None)
                            {
                                bData.ObjectHandles.Add(mappingData.SurfaceDefaultAssignment.SurfaceHandle);
                            }
                        }
                        else
                        {
                            bData.ObjectHandles = new List<string>();
                        }
                        bData.LayerFilters = new List<string>();
                        bData.StyleFilters = new List<string>();
                        bData.MirroredSubassemblies = new List<SubassemblyTargetData>();
                        newTargets.Add(bData);
                        // New rows skip the removal below because they never came from the saved
                        // list.
                        continue;
                    }
                    // Removing the matched row leaves only unmatched saved rows in fMData for the
                    // leftover check.
                    fMData.Remove(bData);
                    newTargets.Add(bData);
                }
            }

            // We have left over saved data:
            if (fMData.Count > 0)
            {
                // Leftover rows are only sorted out when some baseline or region was skipped
                // during this session.
                if (ProcessedSubassemblies.Count > 0 || ProcessedRegions.Count > 0)
                {

                    foreach (var ltd in fMData)
                    {
                        // A baseline name match is checked first, then a region name match; region
                        // names are compared without their baseline, so equal names in different
                        // baselines both match.
                        if (ProcessedSubassemblies.Any(d => d.Equals(ltd.BaselineName)))
                        {
                            ResetTargetData.Add(ltd);
                        }
                        else if (ProcessedRegions.Any(d => d.Equals(ltd.RegionName)))
                        {
                            ResetTargetData.Add(ltd);
                        }
                    }
                }
            }

            // Unmatched saved rows are dropped from the mapping, including those sent to
            // ResetTargetData.
            mappingData.TargetData = newTargets;
            return mappingData;
        }

        /// <summary>
        /// Serializes the whole mapping to JSON and writes it under the mapper key in the
        /// corridor's extension dictionary, creating the dictionary first if needed. An unknown
        /// corridor name gives ObjectId.Null and GetObject then throws.
        /// </summary>
        internal static void saveMappingToDrawing(MappingData mappingData)
        {
            ObjectId corridorId = GetCorridor(mappingData.CorridorName);
            using (Transaction acTrans = BeginTransaction())
            {
                using (Autodesk.Civil.DatabaseServices.Corridor corridor = acTrans.GetObject(corridorId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Corridor)
                {
                    // The corridor is open for write, which CreateExtensionDictionary needs.
                    if (corridor.ExtensionDictionary.IsNull)
                    {
                        corridor.CreateExtensionDictionary();
                    }
                    // Reference preservation writes each shared object once with $id/$ref markers,
                    // so rows linked as mirrors and sources are not repeated and their cycles do
                    // not loop during serialization.
                    string json = JsonConvert.SerializeObject(mappingData, new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects });
                    using (StorageManager storageMgr = new StorageManager(MapperStatics.StorageManagerAuthKey, acTrans, corridor.ExtensionDictionary))
                    {
                        storageMgr.Write(MapperStatics.CorridorMapperGUIDKey, json);
                    }
                    acTrans.Commit();
                }
            }
        }

        /// <summary>
        /// Groups rows on the same nine fields as mergeAndMirror but keeps every row; rows in
        /// groups of more than one have their object handles cleared. Two rows alike in all nine
        /// fields and holding handles 1A and 2B both end up with no handles, while a unique row
        /// keeps its handles.
        /// </summary>
        private static BindingList<SubassemblyTargetData> cleanSWSubassemblyGroup(BindingList<SubassemblyTargetData> FilteredTargetData)
        {
            var cleanedTargetData = new BindingList<SubassemblyTargetData>();

            // GroupBy keeps groups in order of first appearance, so rows come out grouped, not in
            // their input order.
            var dupTargetData = FilteredTargetData.GroupBy(x => new {
                x.CorridorName,
                x.BaselineName,
                x.RegionName,
                x.AssemblyName,
                x.AssemblyGroupName,
                x.Side,
                x.TargetDisplayName,
                x.SubassemblyName,
                x.TargetType
            }).ToList();

            // A group's rows are emitted together; d.Count() is recomputed for each row but stays
            // the same within the group.
            foreach (var d in dupTargetData)
            {
                foreach (var z in d)
                {
                    if (d.Count() > 1) //if record has more than one recurring object = Assemblygroup, Assembly, TargetType, Side = Corridor and Region.
                    {
                        z.ObjectHandles.Clear(); //remove all ObjectHandles
                    }
                    cleanedTargetData.Add(z);
                }
            }


            return cleanedTargetData;
        }

        #endregion
    }
}
