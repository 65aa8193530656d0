using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;



namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Returns the manually selected child lines plus every filter-selected child line whose
        /// start or end touches a parent line within the fuzz distance. Unless stationing is
        /// manual, that touch point must also fall within the station range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ObservableCollection<Handle> GetPerpChildHandles(GradingFamilyWrapper e)
        {
            // Starts from the manually selected lines, and filter matches are appended after them.
            ObservableCollection<Handle> PerpChildHandles = new ObservableCollection<Handle>(e.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines);
            // This transaction is never committed, so disposing it aborts everything done inside,
            // including the temporary polylines and feature lines created below. Nothing built
            // here outlives the method.
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                List<ObjectId> TempPolylinesObjectIds = new List<ObjectId>();
                //Loop through each Parent Line and clone it over to a Polyline (because there is no FeatureLine.Intersect and since Polyline.Intersect will sometimes result to a System.NullReferenceException error, there is no better option; besides, we're keeping the bulge values)
                foreach (Handle PL in e.ParentFeatureLines)
                {
                    ObjectId ParentLine = db.GetObjectId(false, PL, 0);
                    using (FeatureLine OriginalFL = ParentLine.GetObject(OpenMode.ForWrite) as FeatureLine)
                    {
                        //Preserve the FeatureLine's bulge values
                        Dictionary<int, double> BulgeValues = new Dictionary<int, double>();
                        //Preserve the FeatureLine's existing elevation values in each vertex; since the Vertex Elevations are being overwritten, it's necessary to create a dummy FeatureLine to pass the existing bulge value vertices
                        Point3dCollection FeatureLineVertices = OriginalFL.GetPoints(FeatureLinePointType.AllPoints); //No need to worry about the elevations themselves, X-Y coordinates will suffice, so All is OK
                        using (FeatureLine ClonedFL = OriginalFL.Clone() as FeatureLine)
                        {
                            for (int j = 0; j < FeatureLineVertices.Count; j++) //Don't do it in reverse-order because determining whether .Last() is a bulge or not will not be accurate if counting from the end because FeatureLines can have non-bulge vertices at the end of the VertexCollection
                            {
                                // For a closed line, or one whose start and end coincide, the last
                                // vertex repeats the first, so it takes vertex 0's bulge. With
                                // four points, keys 0, 1 and 2 get their own bulges and key 3 gets
                                // the bulge of key 0.
                                if ((OriginalFL.Closed == true || OriginalFL.StartPoint == OriginalFL.EndPoint) && j == FeatureLineVertices.Count - 1) //If the FeatureLine is Closed or the FeatureLine's StartPoint and EndPoint are the same but not Closed
                                {
                                    BulgeValues.Add(j, ClonedFL.GetBulge(0)); //The Closed FeatureLine's Last Point's bulge is the same as the first Point's bulge
                                }
                                else if (j == FeatureLineVertices.Count - 1)
                                {
                                    BulgeValues.Add(j, 0.0000); //The last vertex's bulge value does not need to be kept because it will not be rendered
                                }
                                else
                                {
                                    BulgeValues.Add(j, ClonedFL.GetBulge(j));
                                }
                            }
                        }  //Inner using statement
                        // Only XY and bulge are carried over, and every vertex width is zero.
                        Polyline OriginalPolyline = new Polyline();
                        //Take the outer FeatureLine's XY coordinates and the ELevation's of the inner FeatureLine and create a new Polyline based on this
                        for (int j = 0; j < FeatureLineVertices.Count; j++)
                        {
                            Point3d PL_vertex = FeatureLineVertices[j];
                            if ((OriginalFL.Closed == true || OriginalFL.StartPoint == OriginalFL.EndPoint) && j == FeatureLineVertices.Count - 1) //If the FeatureLine is Closed or the FeatureLine's StartPoint and EndPoint are the same but not Closed
                            {
                                // ElementAt(0) reads the first-inserted value, which is the bulge
                                // at key 0. The dictionary only ever gets keys added in order
                                // 0..n-1 and nothing is removed, so enumeration order matches the
                                // keys.
                                OriginalPolyline.AddVertexAt(j, new Point2d(PL_vertex.X, PL_vertex.Y), BulgeValues.Values.ElementAt(0), 0.0, 0.0); //Wrap back to the first vertex value since FeatureLines that are closed have an initial vertex bulge value that is the same as the last vertex value
                            }
                            else if (j == FeatureLineVertices.Count - 1) //The last vertex in a non-closed FeatureLine will always have a bulge value of 0, even though it's possible that the non-last vertex is 0 as well
                            {
                                OriginalPolyline.AddVertexAt(j, new Point2d(PL_vertex.X, PL_vertex.Y), 0.0, 0.0, 0.0);
                            }
                            else
                            {
                                OriginalPolyline.AddVertexAt(j, new Point2d(PL_vertex.X, PL_vertex.Y), BulgeValues.Values.ElementAt(j), 0.0, 0.0);
                            }
                        }
                        using (BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                        {
                            using (BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                            {
                                // FeatureLine.Create takes an ObjectId, so the polyline must first
                                // be appended to model space and registered with the transaction.
                                btr.AppendEntity(OriginalPolyline); //Necessary to Open ModelSpace to be able to Append the Entity to it so it can eventually be closed
                                tr.AddNewlyCreatedDBObject(OriginalPolyline, true);
                                // The temporary feature line is built from the polyline's
                                // geometry, after which the polyline itself is erased.
                                ObjectId TempPolylineObjectId = FeatureLine.Create("", OriginalPolyline.ObjectId);
                                TempPolylinesObjectIds.Add(TempPolylineObjectId);
                                OriginalPolyline.Erase();
                            }
                        }
                    }
                }

                //Next step is to Check Intersections of Child handles with new Polyline list handles; and if there is an intersection, update the PerpChildHandles accordingly
                foreach (Handle FBL in e.PerpChildFilterOptionSettings.FilterSelectedFeatureLines) //Deciding not to use the FFF because it's not possible to discern the object once you make a selection, so doing a manual selection and checking for an intersection problem
                {
                    ObjectId FragmentBaselineId = db.GetObjectId(false, FBL, 0);
                    using (Curve FragmentBaseline = FragmentBaselineId.GetObject(OpenMode.ForWrite) as Curve) //This is the Fragment-Bearing "Baseline" from which the Interval Distances calculated
                    {
                        double IntersectionDist = e.GradeExistingSettings.IntersectionFuzzFactor;
                        foreach (ObjectId PT in TempPolylinesObjectIds)
                        {
                            using (FeatureLine TempPolyline = PT.GetObject(OpenMode.ForWrite) as FeatureLine) //Hack Alert!! Just as is the case where an intersection point with the Parent Line and the Child Line gets an error because the Parent Line is calculated and returns a different value than the intersection point determined by...a different method that comes up with the same result, ostensibly; intersection points returned by GetClosestPointTo(Start Point or Endpoint of the Child FL) may not always match up exactly to the value obtained by (TempPolyline.GetClosestPointTo(Intersection Point from Curve.Intersection)) or...something like that; the fuzz factor is being added to account for the floating point departure, surely not an ideal solution, or it's okay because you can't really comapre floats with an equality comparison practically at all
                            {
                                //Dealing with the limitations of Polyline.GetClosestPointTo = It uses a least squares calculation involving floating-point numbers; the rounding and margin of error causign a mismatch to Curve.Intersection's result; thus creating the Try/Catch to handle this: There a margin of error of 1.0E-15 or less might throw off things a bit
                                Point3d PerpendicularStartPoint = new Point3d();
                                Point3d PerpendicularEndPoint = new Point3d();
                                try
                                {
                                    // Z is dropped from the child's ends before projecting. The
                                    // distance check below ignores Z as well.
                                    PerpendicularStartPoint = TempPolyline.GetClosestPointTo(new Point3d(FragmentBaseline.StartPoint.X, FragmentBaseline.StartPoint.Y, 0.0), false);
                                    PerpendicularEndPoint = TempPolyline.GetClosestPointTo(new Point3d(FragmentBaseline.EndPoint.X, FragmentBaseline.EndPoint.Y, 0.0), false);
                                }
                                catch
                                {
                                    // Any failure here ends the search over the remaining parent
                                    // lines for this child, so the filter does not add the child.
                                    break;
                                }
                                Point2d FragmentBaselineStartPoint = new Point2d(FragmentBaseline.StartPoint.X, FragmentBaseline.StartPoint.Y);
                                Point2d FragmentBaselineEndPoint = new Point2d(FragmentBaseline.EndPoint.X, FragmentBaseline.EndPoint.Y);
                                Point2d PerpendicularStartPoint2D = new Point2d(PerpendicularStartPoint.X, PerpendicularStartPoint.Y);
                                Point2d PerpendicularEndPoint2D = new Point2d(PerpendicularEndPoint.X, PerpendicularEndPoint.Y);
                                double CheckStartPointDistance = PerpendicularStartPoint2D.GetDistanceTo(FragmentBaselineStartPoint);
                                double CheckEndPointDistance = PerpendicularEndPoint2D.GetDistanceTo(FragmentBaselineEndPoint);
                                // A child matches when either end lies within the fuzz distance of
                                // its closest point on the parent, measured in XY only. With a
                                // fuzz of 0.01, an end 0.004 from the parent matches and one 0.02
                                // away does not.
                                if (CheckStartPointDistance <= IntersectionDist || CheckEndPointDistance <= IntersectionDist)
                                {

                                    // Manual stationing adds any touching child without checking
                                    // the station range.
                                    if (e.SelectedStationingOption == StationingOption.ByManualSelection)
                                    {
                                        PerpChildHandles.Add(FBL);
                                    }
                                    else //The logical way to approach this is to check to see if the number of stations that the user wants - ie, the 0,+00 value is between this 
                                    {
                                        double MinStation = e.MinRange;
                                        double MaxStation = e.MaxRange;
                                        // When both ends are within tolerance, only the start
                                        // point's station is checked against the range and the end
                                        // point is ignored.
                                        if (CheckStartPointDistance <= IntersectionDist)
                                        {
                                            // The station is the distance along the temporary line
                                            // from its start. The range is inclusive at both ends:
                                            // with MinRange 50 and MaxRange 200, stations 50, 120
                                            // and 200 pass and 200.5 does not.
                                            double PerpendicularStartPointDistance = TempPolyline.GetDistAtPoint(PerpendicularStartPoint);
                                            if (PerpendicularStartPointDistance >= MinStation && PerpendicularStartPointDistance <= MaxStation)
                                            {
                                                PerpChildHandles.Add(FBL);
                                            }
                                        }
                                        else //CheckEndPointDistance <= IntersectionDist
                                        {
                                            double PerpendicularEndPointDistance = TempPolyline.GetDistAtPoint(PerpendicularEndPoint);
                                            if (PerpendicularEndPointDistance >= MinStation && PerpendicularEndPointDistance <= MaxStation)
                                            {
                                                PerpChildHandles.Add(FBL);
                                            }
                                        }
                                    }
                                    // Stop at the first parent the child touches, so the filter
                                    // adds a child at most once even if it touches several
                                    // parents.
                                    break;
                                }
                            }
                        }
                    }
                }
                for (int i = TempPolylinesObjectIds.Count - 1; i >= 0; i--)
                {
                    ObjectId x = TempPolylinesObjectIds[i];
                    using (FeatureLine TempPolylines = x.GetObject(OpenMode.ForWrite) as FeatureLine)
                    {
                        TempPolylines.Erase(); //Erase the Temp Polylines outside of the foreach loop because there is a system.exception that says the Transaction has been terminated
                    }
                }
            }
            return PerpChildHandles;
        }

        /// <summary>
        /// Highlights the given entities, asks for one point, then unhighlights them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Point3d IntersectPointWithHandle(ObservableCollection<Handle> IntersectHandle)
        {
            Point3d PointToReturn = new Point3d();
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
                List<ObjectId> Polyline_SelectedObjectIds = new List<ObjectId>();
                foreach (Handle hand in IntersectHandle)
                {
                    ObjectId FoundObjectId = db.GetObjectId(false, hand, 0);
                    Polyline_SelectedObjectIds.Add(FoundObjectId);
                }
               
                foreach (ObjectId InsObj in Polyline_SelectedObjectIds)
                {
                    // The cast yields null for objects not of this entity type, and those are
                    // skipped instead of highlighted.
                    using (Autodesk.Aec.DatabaseServices.Entity TempEnt = tr.GetObject(InsObj, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                    {
                        if (TempEnt != null)
                        {
                            TempEnt.Highlight();
                        }
                    }
                }
                PromptPointResult GetIntersectPoint = ed.GetPoint(AlphabetSoup.SelectPointOnFeatureLineBeingGraded());
                if (GetIntersectPoint.Status == PromptStatus.OK)
                {
                    // On cancel or any non-OK status the default Point3d (0,0,0) is returned,
                    // which a caller cannot tell apart from a picked origin.
                    PointToReturn = GetIntersectPoint.Value;
                }
                // Unhighlighting runs whatever the prompt result was, so every entity highlighted
                // above is restored.
                foreach (ObjectId InsObj in Polyline_SelectedObjectIds)
                {
                    using (Autodesk.Aec.DatabaseServices.Entity TempEnt = tr.GetObject(InsObj, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                    {
                        if (TempEnt != null)
                        {
                            TempEnt.Unhighlight();
                        }
                    }
                }
                tr.Commit();
            }
            return PointToReturn;
        }

        /// <summary>
        /// Returns those of the given handles that are non-erased feature lines in model space with
        /// a nonzero 2D length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ObservableCollection<Handle> InitializeExportDoneFeatureLinesPart1(ObservableCollection<Handle> SetReducedTR_PL)
        {
            ObservableCollection<Handle> PillaredMaxFLs = new ObservableCollection<Handle>();
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                using (BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        var btrAsEnumerableIds = btr.Cast<ObjectId>();
                        // Filtering by DXF name on the ObjectId avoids opening every model space
                        // entity. Only model space is searched, so handles of objects elsewhere
                        // are dropped.
                        var FeatureLines_Ids = (from id in btrAsEnumerableIds where id.ObjectClass.DxfName == "AECC_FEATURE_LINE" select id).ToList();
                        List<Handle> ValidFLHandles = new List<Handle>();
                        foreach (ObjectId fLId in FeatureLines_Ids)
                        {
                            using (FeatureLine ReducedFeatureLine = fLId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                if (ReducedFeatureLine != null && ReducedFeatureLine.Length2D != 0.0 && ReducedFeatureLine.IsErased == false) //Since Feature Lines cannot have a height of 0, there is no need to check for this
                                {
                                    ValidFLHandles.Add(ReducedFeatureLine.Handle);
                                }
                            }
                        }

                        // Output keeps the input's order and any duplicates in it. Handles not
                        // among the valid feature lines are dropped.
                        foreach (Handle reducedTRh in SetReducedTR_PL)
                        {
                            if (ValidFLHandles.Contains(reducedTRh))
                            {
                                PillaredMaxFLs.Add(reducedTRh);
                            }
                        }
                    }
                }
            }
            return PillaredMaxFLs;
        }

        /// <summary>
        /// Like Part1, but valid lightweight polylines from the input are accepted too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ObservableCollection<Handle> InitializeExportDoneFeatureLinesPart2(ObservableCollection<Handle> SetReducedTR_PL)
        {
            ObservableCollection<Handle> CigarMaxSetDone = new ObservableCollection<Handle>();
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                using (BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        var btrAsEnumerableIds = btr.Cast<ObjectId>();
                        var FeatureLines_Ids = (from id in btrAsEnumerableIds where id.ObjectClass.DxfName == "AECC_FEATURE_LINE" select id).ToList();
                        List<Handle> ValidFLHandles = new List<Handle>();
                        foreach (ObjectId fLId in FeatureLines_Ids)
                        {
                            using (FeatureLine ReducedFeatureLine = fLId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                if (ReducedFeatureLine != null && ReducedFeatureLine.Length2D != 0.0 && ReducedFeatureLine.IsErased == false) //Since Feature Lines cannot have a height of 0, there is no need to check for this
                                {
                                    ValidFLHandles.Add(ReducedFeatureLine.Handle);
                                }
                            }
                        }

                        foreach (Handle reducedTRh in SetReducedTR_PL)
                        {
                            if (ValidFLHandles.Contains(reducedTRh))
                            {
                                CigarMaxSetDone.Add(reducedTRh);
                            }
                        }
                        // Valid polylines are appended after all valid feature lines, so the
                        // result is grouped by type instead of following the input's order. Only
                        // lightweight polylines match this DXF name.
                        var PolyLines_Ids = (from id in btrAsEnumerableIds where id.ObjectClass.DxfName == "LWPOLYLINE" select id).ToList();
                        List<Handle> ValidPLHandles = new List<Handle>();
                        foreach (ObjectId pLId in PolyLines_Ids)
                        {
                            using (Polyline ReducedPolyline = pLId.GetObject(OpenMode.ForRead) as Polyline)
                            {
                                if (ReducedPolyline != null && ReducedPolyline.Length != 0.0 && ReducedPolyline.IsErased == false)
                                {
                                    ValidPLHandles.Add(ReducedPolyline.Handle);
                                }
                            }
                        }

                        foreach (Handle reducedTRh in SetReducedTR_PL)
                        {
                            if (ValidPLHandles.Contains(reducedTRh))
                            {
                                CigarMaxSetDone.Add(reducedTRh);
                            }
                        }
                    }
                }
            }
            return CigarMaxSetDone;
        }

        /// <summary>
        /// Returns those of the given handles that are non-erased, nonzero-length lightweight
        /// polylines in model space, in input order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ObservableCollection<Handle> InitializeExportDonePolylines(ObservableCollection<Handle> SetReducedTR_PL)
        {
            ObservableCollection<Handle> ValidPolylinesDone = new ObservableCollection<Handle>();
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                using (BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        var btrAsEnumerableIds = btr.Cast<ObjectId>();
                        var PolyLines_Ids = (from id in btrAsEnumerableIds where id.ObjectClass.DxfName == "LWPOLYLINE" select id).ToList();
                        List<Handle> ValidPLHandles = new List<Handle>();
                        foreach (ObjectId pLId in PolyLines_Ids)
                        {
                            using (Polyline ReducedPolyline = pLId.GetObject(OpenMode.ForRead) as Polyline)
                            {
                                if (ReducedPolyline != null && ReducedPolyline.Length != 0.0 && ReducedPolyline.IsErased == false)
                                {
                                    ValidPLHandles.Add(ReducedPolyline.Handle);
                                }
                            }
                        }

                        foreach (Handle reducedTRh in SetReducedTR_PL)
                        {
                            if (ValidPLHandles.Contains(reducedTRh))
                            {
                                ValidPolylinesDone.Add(reducedTRh);
                            }
                        }
                    }
                }
            }
            return ValidPolylinesDone;
        }

        //Passing the Family Wrapper instead of the StationOption Settings gives access to the Stationing Settings
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ObservableCollection<ParentLineStationObject> ParentStationObjects(GradingFamilyWrapper e)
        {
            // Builds one station object per parent line, with stations at every full interval
            // along its 2D length.
            Database database = Application.DocumentManager.MdiActiveDocument.Database;
            string format = StationFormat();
            ObservableCollection<ParentLineStationObject> PLSOCollection = new ObservableCollection<ParentLineStationObject>();
            foreach (Handle hand in e.ParentFeatureLines)
            {
                // A failure on one parent line is shown and that line is skipped, while the rest
                // are still processed.
                try
                {
                    ObjectId ParentLine = database.GetObjectId(false, hand, 0);
                    using (FeatureLine TempFLine = ParentLine.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        //Should be at least one offset bt the 0,+00, but this isn't a requirement, just a suggestion and it should handle it okay if the starting distance is offest
                        double NumStationsByLength = e.StationOptionSettings.Intervals == 0 ? 0 : Math.Floor(TempFLine.Length2D / e.StationOptionSettings.Intervals);
                        double StartStationByLength = e.StationOptionSettings.Intervals;
                        string FinalFLFormatting = TempFLine.Name + " " + TempFLine.StyleName;
                        // The parent's display name is its handle followed by the ObjectId's
                        // string.
                        ParentLineStationObject PLSOObject = new ParentLineStationObject { DisplayName = FinalFLFormatting, ParentLineHandle = hand, ParentLineDisplayName = hand + ParentLine.ToString(), StationFormat = format };
                        for (int num = 0; num < NumStationsByLength; num++)
                        {
                            PLSOObject.StationValues.Add(StartStationByLength);
                            StartStationByLength += e.StationOptionSettings.Intervals;
                        }
                        PLSOCollection.Add(PLSOObject);
                    }
                }
                catch (System.Exception ex)
                {
                    ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
                }
            }
            return PLSOCollection;
        }


        //Loop through everything including each Parent Line object Again because the values have to be finalized before this Method is called and there is no way to tell if it is "dirty" or not :(
        //Very useful for when the user enters in a value for intervals that is SO small that it would create so many stations such as 212,343 that the Calculated Values List gets updated with a bunch of non-existent Station Values - even though they are not displayed in any written way, since the counter still has to reach the Last Station, the list has to be updated with all of those non-existent values otherwise the Grade gets updated with the EXACT grades (when in fact some stations will exist that are automatically found using interpolation)
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ParentStationObjectsPart2(StationOptionSettingsWrapper e)
        {
            // Trims each parent's station lists to the parent's current 2D length, which is read
            // from the drawing here.
            Database database = Application.DocumentManager.MdiActiveDocument.Database;
            foreach (ParentLineStationObject parent in e.ParentLineStationObjects)
            {
                try
                {
                    ObjectId ParentLine = database.GetObjectId(false, parent.ParentLineHandle, 0);
                    using (FeatureLine TempFLine = ParentLine.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        double ParentLineLength = TempFLine.Length2D;
                        List<double> RemoveStationsListNormal = new List<double>();
                        foreach (double StationDist in parent.StationValues)
                        {
                            if (StationDist < ParentLineLength)
                            {
                                RemoveStationsListNormal.Add(StationDist);
                            }
                        }
                        List<double> RemoveStationsListNewSH = new List<double>();
                        foreach (double StationDistSH in parent.CalculatedStationValues)
                        {
                            if (StationDistSH < ParentLineLength)
                            {
                                RemoveStationsListNewSH.Add(StationDistSH);
                            }
                        }
                        // Both lists are sorted ascending and then assigned as new collections
                        // instead of editing the existing ones in place.
                        RemoveStationsListNormal.Sort();
                        RemoveStationsListNewSH.Sort();
                        parent.StationValues = new ObservableCollection<double>(RemoveStationsListNormal);
                        parent.CalculatedStationValues = new ObservableCollection<double>(RemoveStationsListNewSH);
                    }
                }
                catch (System.Exception ex)
                {
                    ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex);
                }
            }
        }
    }
}
