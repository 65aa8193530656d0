/*
 * Checks which line handles still point to live feature lines or polylines in the active drawing's
 * model space, and builds and trims station lists along parent feature lines for grading. The two
 * check methods scan model space read-only, collect handles of non-erased entities with nonzero
 * length, and keep only the caller's handles found among them. GetParentLineStations fills evenly
 * spaced stations from a family's interval setting. CheckParentLineStationValues later drops and
 * sorts stations so they fit each parent line's current 2D length. GetUserSelectedStationValue
 * turns a picked point into a distance along the first parent line.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Autodesk.AutoCAD.Runtime;

using TELBEZO.C3D.Shared.Extension;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader;

using Autodesk.AutoCAD.DatabaseServices;
using ADSApplicationServices = Autodesk.AutoCAD.ApplicationServices.Application;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

using Autodesk.AutoCAD.EditorInput;

using Autodesk.AutoCAD.Geometry;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Civil.DatabaseServices;

internal partial class AutoGrader : ProgressReporter
{
    
    /// <summary>
    /// Returns the caller's handles that match a usable feature line or polyline, where usable
    /// means not erased and of nonzero length. Duplicates in the input stay duplicated in the
    /// output, and handles that match nothing are silently dropped.
    /// </summary>
    public static ObservableCollection<Handle> CheckCurrentDrawingForFeatureLinesAndPolylines(ObservableCollection<Handle> lineHandles)
    {
        var output = new ObservableCollection<Handle>();
        using var tr = ADSApplicationServices.DocumentManager.MdiActiveDocument.Database.TransactionManager
                .StartTransaction();
        var doc = Application.DocumentManager.MdiActiveDocument
            .Database;
        using var bt = tr.GetObject(doc.BlockTableId, OpenMode.ForRead) as BlockTable;
        using var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;
        // Survey figures pass the derivation test, so they are filtered out by comparing class
        // names; only plain feature lines are kept.
        var featurelineIDs = btr.Cast<ObjectId>()
            .Where(id => id.ObjectClass
                .IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))) && id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name).ToList();
        var featurelineHandles = new List<Handle>();
        foreach (var i in featurelineIDs)
        {
            using var fl = i.GetObject(OpenMode.ForRead) as FeatureLine;
            // Zero-length lines are treated as absent, so a degenerate line drawn by a single
            // click never counts as a valid input.
            if (fl != null && fl.Length2D != 0 && !fl.IsErased)
            {
                featurelineHandles.Add(fl.Handle);
            }
        }

        // Matches are added in the caller's order, with all feature-line matches before any
        // polyline matches; a handle cannot be both kinds, so nothing is added twice per input
        // entry.
        foreach (var newFeatureLine in lineHandles)
        {
            if (featurelineHandles.Contains(newFeatureLine))
            {
                output.Add(newFeatureLine);
            }
        }
        // The same model-space record is scanned again, this time for polylines; the entity
        // filtering mirrors the feature-line pass above.
        var polylineIDs = btr.Cast<ObjectId>()
            .Where(id => id.ObjectClass
                .IsDerivedFrom(RXObject.GetClass(typeof(Polyline)))).ToList();
        var polylineHandles = new List<Handle>();
        foreach (var i in polylineIDs)
        {
            using var pl = i.GetObject(OpenMode.ForRead) as Polyline;
            if (pl != null && pl.Length != 0 && !pl.IsErased)
            {
                polylineHandles.Add(pl.Handle);
            }
        }

        foreach (var newPolyline in lineHandles)
        {
            if (polylineHandles.Contains(newPolyline))
            {
                output.Add(newPolyline);
            }
        }
        return output;
    }
    
    /// <summary>
    /// Polyline-only version of the check above, using the same nonzero-length and not-erased
    /// rules, and keeping the order of the caller's handles.
    /// </summary>
    public static ObservableCollection<Handle> CheckCurrentDrawingForPolylines(ObservableCollection<Handle> lineHandles)
    {
        var output = new ObservableCollection<Handle>();
        using var tr = ADSApplicationServices.DocumentManager.MdiActiveDocument.Database.TransactionManager
            .StartTransaction();
        var doc = Application.DocumentManager.MdiActiveDocument
            .Database;
        using var bt = tr.GetObject(doc.BlockTableId, OpenMode.ForRead) as BlockTable;
        using var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;
        var polylineIDs = btr.Cast<ObjectId>()
            .Where(id => id.ObjectClass
                .IsDerivedFrom(RXObject.GetClass(typeof(Polyline)))).ToList();
        var polylineHandles = new List<Handle>();
        foreach (var i in polylineIDs)
        {
            using var pl = i.GetObject(OpenMode.ForRead) as Polyline;
            if (pl != null && pl.Length != 0 && !pl.IsErased)
            {
                polylineHandles.Add(pl.Handle);
            }
        }

        foreach (var newPolyline in lineHandles)
        {
            if (polylineHandles.Contains(newPolyline))
            {
                output.Add(newPolyline);
            }
        }
        return output;
    }
    

    /// <summary>
    /// Builds one station object per parent feature line, holding stations spaced by the family's
    /// interval and formatted with the current station string format.
    /// </summary>
    public static System.Collections.ObjectModel.ObservableCollection<ParentLineStationObject> GetParentLineStations(GradingFamilyWrapper gradingFamily)
    {
        var doc = ADSApplicationServices.DocumentManager.MdiActiveDocument.Database;
        string currentStationStringFormat = GetStationStringFormat();
        var output = new System.Collections.ObjectModel.ObservableCollection<ParentLineStationObject>();
        foreach (var i in gradingFamily.ParentFeatureLines)
        {
            try
            {
                var oid = doc.GetObjectId(false, i, 0);
                using (var fl = oid.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    // Count is the number of whole intervals that fit in the 2D length. For
                    // example, a length of 105 with an interval of 20 gives floor(5.25) = 5,
                    // producing stations 20, 40, 60, 80, 100. An interval of 0 yields no stations
                    // instead of dividing by zero.
                    var count = gradingFamily.StationOptionSettings.Intervals == 0 ? 0 : Math.Floor(fl.Length2D / gradingFamily.StationOptionSettings.Intervals);
                    var nextStation = gradingFamily.StationOptionSettings.Intervals;
                    var parentLineDisplayName = fl.Name + " - " + fl.StyleName;
                    var parentLineStationValue = new ParentLineStationObject()
                    {
                        DisplayName = parentLineDisplayName,
                        ParentLineHandle = i,
                        ParentLineDisplayName = i.ToString() + oid.ToString(),
                        StationFormat = currentStationStringFormat
                    };
                    // Stations start at one interval, not at 0. When the length is an exact
                    // multiple of the interval, the last station lands on the line's end: a length
                    // of 100 with an interval of 20 gives 20 through 100.
                    for (var j = 0; j < count; j++)
                    {
                        parentLineStationValue.StationValues.Add(nextStation);
                        nextStation += gradingFamily.StationOptionSettings.Intervals;
                    }
                    output.Add(parentLineStationValue);
                }
        
            }
            catch (System.Exception ex)
            {
                // A failure on one parent line is reported and skipped, so the returned list can
                // have fewer entries than ParentFeatureLines while the other lines are still
                // processed.
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Getting station values");
            }
        }

        return output;
    }

    
    /// <summary>
    /// Re-fits stored station lists to each parent line's current 2D length, for example after the
    /// line has been edited. Both the user and calculated lists are filtered and sorted.
    /// </summary>
    public static void CheckParentLineStationValues(StationOptionSettingsWrapper stationOptionSettings)
    {
        var doc = ADSApplicationServices.DocumentManager.MdiActiveDocument.Database;
        foreach (var i in stationOptionSettings.ParentLineStationObjects)
        {
            try
            {
                var oid = doc.GetObjectId(false, i.ParentLineHandle, 0);
                using (var fl = oid.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    var parentLength = fl.Length2D;
                    var newStationValues = new List<double>();
                    foreach (var stationValue in i.StationValues)
                    {
                        // Only values strictly less than the length survive. With a length of 100,
                        // input [40, 120, 20, 100] becomes [20, 40], so a station sitting exactly
                        // on the end is removed.
                        if (stationValue < parentLength)
                        {
                            newStationValues.Add(stationValue);
                        }
                    }
                    var newCalculatedStationValues = new List<double>();
                    foreach (var calculationValue in i.CalculatedStationValues)
                    {
                        if (calculationValue < parentLength)
                        {
                            newCalculatedStationValues.Add(calculationValue);
                        }
                    }
                    newStationValues.Sort();
                    newCalculatedStationValues.Sort();
                    // The collections are replaced with new instances rather than edited in place,
                    // so anything bound to the old collection objects no longer sees the updated
                    // values.
                    i.StationValues = new System.Collections.ObjectModel.ObservableCollection<double>(newStationValues);
                    i.CalculatedStationValues = new System.Collections.ObjectModel.ObservableCollection<double>(newCalculatedStationValues);
                }
        
            }
            catch (System.Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "Checking station values");
            }
        }
    }
    
    /// <summary>
    /// Prompts for a point and returns its distance along the first parent feature line, measured
    /// in plan. It returns 0 if the prompt is not completed with OK. The list must hold at least
    /// one handle.
    /// </summary>
    public static double GetUserSelectedStationValue(ObservableCollection<Handle> parentFeatureLines)
    {
        double output = 0;
        using (var tr = ADSApplicationServices.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
        {
            var doc = Application.DocumentManager.MdiActiveDocument.Database;
            var editor = Application.DocumentManager.MdiActiveDocument.Editor;
            PromptPointResult ppResult = editor.GetPoint("Select point");
            
            if (ppResult.Status == PromptStatus.OK)
            {
                {
                    var oid = doc.GetObjectId(false, parentFeatureLines[0], 0);
                    using (var fl = oid.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // A flattened polyline copy is made and turned into a temporary feature
                        // line. Distances on it are then horizontal, matching the Length2D used
                        // when stations are generated.
                        var originalPolyline = fl.ConvertToFlatPoly(true);
                        ObjectId newPolylineId;
                        using (var bt = tr.GetObject(doc.BlockTableId, OpenMode.ForRead) as BlockTable)
                        {
                            using (var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                            {
                                btr.AppendEntity(originalPolyline);
                                tr.AddNewlyCreatedDBObject(originalPolyline, true);
                            }
                        }
                        // The temporary feature line is created from the polyline that was just
                        // added to model space, so the append and the AddNewlyCreatedDBObject call
                        // above must come first.
                        newPolylineId = FeatureLine.Create(string.Empty, originalPolyline.ObjectId);
                        // The intermediate polyline is no longer needed once the feature line
                        // exists. The temporary feature line is erased after its measurement, so
                        // the drawing keeps neither object.
                        originalPolyline.Erase();
                        using (var alignment = newPolylineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            var worldClickPoint = ppResult.Value;
                            var clickPointInXSYMBOL = (Point3d)Application.GetSystemVariable("VIEWDIR");
                            // GetPoint returns coordinates in the current UCS, so the point is
                            // moved to world coordinates before its Z is set to 0 to match the
                            // flat line.
                            worldClickPoint = worldClickPoint.TransformBy(editor.CurrentUserCoordinateSystem);
                            var worldClickPoint2D = new Point3d(worldClickPoint.X, worldClickPoint.Y, 0);
                            // Extend is false, so a pick beyond either end snaps to that end. The
                            // result is 0 at the start or the full plan length at the end.
                            var closestPointOnAlignment = alignment.GetClosestPointTo(worldClickPoint2D, false);
                            output = alignment.GetDistAtPoint(closestPointOnAlignment);
                            alignment.Erase();
                        }
                    }
                }
            }
            // Committing keeps the erasures made inside this transaction; the commit also runs
            // when the prompt was cancelled and nothing was created.
            tr.Commit();
        }
        return output;
    }
}
