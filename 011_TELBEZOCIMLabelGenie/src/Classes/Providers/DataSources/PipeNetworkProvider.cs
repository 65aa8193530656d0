/*
 * Supplies Civil 3D pipe network parts (pipes and structures) as a label data source: it reports
 * filter criteria for each part and builds label locations in plan, profile or section views.
 * GetObjectIds collects part ids network by network. GetLocations merges the filtered ids with
 * manually selected ones and then branches on the label view type. In plan, a pipe is anchored at
 * its parameter midpoint and a structure at its position. In profile and section, one location is
 * made for each matching view that displays the part, using a placeholder point and carrying the
 * view id as section data.
 */
#region Using Directives

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

using RXObject = Autodesk.AutoCAD.Runtime.RXObject;
using RXClass = Autodesk.AutoCAD.Runtime.RXClass;
using ModelSpaceBundle = TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles.ModelSpaceBundle;

#endregion

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    /// <summary>
    /// Pipe network data source; pipes and structures are always handled together, both in
    /// selection and in location building.
    /// </summary>
    class PipeNetworkProvider : DataSourceProvider
    {
        #region Public Members

        public override String Name
        {
            get { return "Pipe Network Label"; }
        }

        public override AnchorPoint AnchorPoints
        {
            get { return AnchorPoint.Vertices; }
        }

        public override FilterFields FilterFields
        {
            // The Network field is filled from the part's network name in GetFilterCriteria.
            get { return FilterFields.Layer | FilterFields.LayerDesc | FilterFields.ObjectName | FilterFields.ObjectDesc | FilterFields.ObjectStyle | FilterFields.Network; }
        }

        public override ViewType ViewTypes
        {
            get { return ViewType.Plan | ViewType.Profile; }
        }

        public override Boolean HandlesAlternateViewTypes
        {
            get { return true; }
        }

        #endregion

        #region DataSourceProvider Implementation
        
        /// <summary>
        /// Builds the criteria from the entity's layer plus the part's own name, description, style
        /// and network.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database Db, Transaction Tr, ObjectId Id)
        {
            using (Entity Ent = Tr.GetObject<Entity>(Id))
            using (LayerTableRecord LyrTblRec = Tr.GetObject<LayerTableRecord>(Ent.LayerId))
            {
                // Anything that is not a Pipe is cast to Structure, so Id must refer to a pipe or
                // a structure; any other entity makes the cast throw InvalidCastException.
                Pipe Pipe = Ent as Pipe;
                return Pipe != null
                    ? new FilterCriteria(LyrTblRec)
                    {
                        ObjectName = Pipe.Name,
                        ObjectDesc = Pipe.Description,
                        ObjectStyle = Pipe.StyleName,
                        Network = Pipe.NetworkName
                    }
                    : 
                        (new FilterCriteria(LyrTblRec)
                        {
                            ObjectName = ((Structure)Ent).Name,
                            ObjectDesc = ((Structure)Ent).Description,
                            ObjectStyle = ((Structure)Ent).StyleName,
                            Network = ((Structure)Ent).NetworkName
                        });
            }
        }

        /// <summary>
        /// Restricts interactive picking to structures and pipes, matching what GetFilterCriteria
        /// can handle.
        /// </summary>
        public override ObjectId GetSelection()
        {
            return base.GetSelection(typeof(Structure), typeof(Pipe));
        }

        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> HdlSet)
        {
            return base.GetManualObjectSelection(HdlSet, typeof(Structure), typeof(Pipe));
        }

        /// <summary>
        /// The value returned is the part's network name, not the name of the entity's layer.
        /// </summary>
        public override String GetObjectLayerName(Database Db, Transaction Tr, ObjectId Id)
        {
            using (Part Part = Tr.GetObject<Part>(Id))
            {
                return Part.NetworkName;
            }
        }
        
        /// <summary>
        /// Ids are ordered network by network, with all pipes of a network listed before its
        /// structures.
        /// </summary>
        protected override IEnumerable<ObjectId> GetObjectIds(Database Db, Transaction Tr)
        {
            using (CivilDocument CvlDoc = CivilDocument.GetCivilDocument(Db))
            {
                List<ObjectId> Ids = new List<ObjectId>();
                foreach (ObjectId NtwkId in CvlDoc.GetPipeNetworkIds())
                {
                    using (Network Ntwk = Tr.GetObject<Network>(NtwkId))
                    {
                        Ids.AddRange(Ntwk.GetPipeIds().Cast<ObjectId>());
                        Ids.AddRange(Ntwk.GetStructureIds().Cast<ObjectId>());
                    }
                }
                return Ids;
            }
        }

        /// <summary>
        /// Every read goes through the top transaction, so the caller must already have one open
        /// before calling this.
        /// </summary>
        internal override LocationsInfo GetLocations(Database Db, ProcessingInfo ProcInfo, FilterSettings FilterSettings)
        {
            // Get transaction.
            Transaction Tr = Db.TransactionManager.TopTransaction;
            
            // Get filtered entity IDs.
            ObjectId[] FiltEntIds = GetFilteredIds(Db, Tr, FilterSettings);

            // Get combined entity IDs.
            ObjectId[] CombEntIds = GetCombinedEntIds(Db, Tr, FiltEntIds, FilterSettings.ManuallySelectedObjects);
            
            // Get pipe run runtime class.
            RXClass PipeRXC = RXObject.GetClass(typeof(Pipe));

            // Open model space.
            using (ModelSpaceBundle ModSpcData = Tr.OpenModelSpace(Db, OpenMode.ForRead, OpenMode.ForRead))
            {
                // Open draw order table.
                using (DrawOrderTable DrwOrdTbl = Tr.GetObject<DrawOrderTable>(ModSpcData.ModelSpace.DrawOrderTableId))
                {
                    // Create linear locations.
                    List<LinearLocation> LnLocs = new List<LinearLocation>();
                    // The view type picks the branch; plan uses real drawing coordinates, while
                    // profile and section produce one location per displaying view.
                    switch (ProcInfo.LabelSettings.ViewType)
                    {
                        #region Plan

                        case ViewType.Plan:
                            foreach (ObjectId Id in CombEntIds)
                            {
                                // Pipe run.
                                if (Id.ObjectClass.IsDerivedFrom(PipeRXC))
                                {
                                    using (Pipe Pipe = Tr.GetObject<Pipe>(Id))
                                    {
                                        // The anchor is the midpoint in parameter space; for
                                        // example, StartParam 0 and EndParam 10 give parameter 5.
                                        Double MdPrm = (Pipe.StartParam + Pipe.EndParam) / 2.0;
                                        // A ratio of 0.5 with LineMidPoints marks a mid-run
                                        // anchor; the sort handle from the draw order table is
                                        // stored with each location.
                                        LnLocs.Add(new LinearLocation(Id, Pipe.GetPointAtParam(MdPrm), DrwOrdTbl.GetSortHandle(Id).Value, 0.5, VertexOptions.LineMidPoints, 0));
                                    }
                                }
                                // Structure run.
                                else
                                {
                                    using (Structure Struc = Tr.GetObject<Structure>(Id))
                                    {
                                        // Structures are anchored at their Position with ratio 0
                                        // and the PointOfIntersection option.
                                        LnLocs.Add(new LinearLocation(Id, Struc.Position, DrwOrdTbl.GetSortHandle(Id).Value, 0, VertexOptions.PointOfIntersection, 0));
                                    }
                                }
                            }
                            break;
                        #endregion
                        #region Profile
                        case ViewType.Profile:
                            // Indx counts the locations added, so each placeholder point is
                            // distinct: (0,0,0), then (1,1,0), and so on.
                            Int32 Indx = 0;
                            foreach (ObjectId Id in CombEntIds)
                            {
                                // Decides whether the part gets RunCenterPoints or
                                // StructureCenterPoints; this is the same class test as PipeRXC.
                                Boolean IsPipe = Id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Pipe)));
                                using (Part CvlPart = Tr.GetObject<Part>(Id))
                                {
                                    // A part shown in three matching profile views yields three
                                    // locations, one for each view.
                                    foreach (ObjectId ProfViewId in CvlPart.GetProfileViewsDisplayingMe())
                                    {
                                        // Views are tested against the label settings' ViewFilter,
                                        // not against the object FilterSettings used to pick the
                                        // parts.
                                        FilterCriteria ProfViewFiltCrit = ProfileViewProvider.Instance.GetFilterCriteria(Db, Tr, ProfViewId);
                                        // Test profile view filter match.
                                        if (ProcInfo.LabelSettings.ViewFilter.Matches(ProfViewFiltCrit))
                                        {
                                            using (ProfileView ProfView = Tr.GetObject<ProfileView>(ProfViewId))
                                            {
                                                // Add label to locations.
                                                LinearLocation LnLoc = new LinearLocation(Id, Point3d.Origin + new Vector3d(Indx, Indx, 0), DrwOrdTbl.GetSortHandle(Id).Value, 0.5, IsPipe ? VertexOptions.RunCenterPoints : VertexOptions.StructureCenterPoints, 0);
                                                // Attaches the profile view id to the location,
                                                // because the placeholder point does not identify
                                                // where the label belongs.
                                                LnLoc.SetSectionData(ProfViewId);
                                                LnLocs.Add(LnLoc);
                                                Indx++;
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        #endregion
                        #region Section
                        // Every view type other than Plan and Profile, such as section, is handled
                        // here.
                        default:
                            // Get section view ids.
                            ObjectId[] SecViewIds = SectionViewProvider.Instance.GetFilteredIds(Db, Tr, ProcInfo.LabelSettings.ViewFilter);
                            // Load object parts.
                            List<Part> Parts = new List<Part>();
                            // The parts are opened up front and kept in the list until they are
                            // disposed at the end of this branch.
                            foreach (ObjectId Id in CombEntIds) Parts.Add(Tr.GetObject<Part>(Id));
                            // Load section views.
                            foreach (ObjectId Id in SecViewIds) using (Tr.GetObject<SectionView>(Id))
                                {
                                };
                            // Add labels.
                            {
                                // A counter separate from the profile branch, giving placeholder
                                // points (0,0,0), (1,1,0), and so on for each section location
                                // added.
                                Int32 Indx2 = 0;
                                foreach (ObjectId Id in CombEntIds)
                                {
                                    Boolean IsPipe = Id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Pipe)));
                                    using (Part CvlPart = Tr.GetObject<Part>(Id))
                                    {
                                        // Each section view displaying the part is checked, and
                                        // every one that passes the view filter adds its own
                                        // location.
                                        foreach (ObjectId SecViewId in CvlPart.GetSectionViewsDisplayingMe())
                                        {
                                            // Test section view filter match.
                                            if (ProcInfo.LabelSettings.ViewFilter.Matches(SectionViewProvider.Instance.GetFilterCriteria(Db, Tr, SecViewId)))
                                            {
                                                using (SectionView SecView = Tr.GetObject<SectionView>(SecViewId))
                                                {
                                                    // Add label to locations.
                                                    LinearLocation LnLoc = new LinearLocation(Id, Point3d.Origin + new Vector3d(Indx2, Indx2, 0), DrwOrdTbl.GetSortHandle(Id).Value, 0.5, IsPipe ? VertexOptions.RunCenterPoints : VertexOptions.StructureCenterPoints, 0);
                                                    // The section view id tells later processing which
                                                    // view this location belongs to.
                                                    LnLoc.SetSectionData(SecViewId);
                                                    LnLocs.Add(LnLoc);
                                                    Indx2++;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Disposes the parts opened before the labeling loop; the
                                // null-conditional call skips any null entries.
                                Parts.ForEach(P => P?.Dispose());
                            }

                            break;
                            #endregion
                    }
                    // If no parts matched, or no view passed the filter, the result wraps an empty
                    // list.
                    return new LocationsInfo(LnLocs);
                }
            }
        }

        #endregion
    }
}
