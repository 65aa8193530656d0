/*
 * Computes geometry text for pipe network parts and writes edits back to them: a compass sector
 * from a structure toward a pipe, a quadrant bearing in degrees, minutes and seconds, part swaps
 * by description, and new X, Y or Z values at one pipe end. After each pipe end edit, the
 * structure at that end is resized, with automatic rim adjustment held off during the resize and
 * turned back on if it was on. Depth sampling reads the pipe's reference surface at even parameter
 * steps. GetCalculatedAttributes gathers depth lists per part through GetPipeDepths and uses them
 * to build read-only depth-range attributes, either in fixed steps or from the user's list. The
 * edit methods use the caller's transaction, catch their own failures and report them as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TELBEZO.CIM.PipePlanner.Enums;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.PipePlanner.Enums;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.Wpf.Shared;
using System.Xml.Serialization;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        #region Methods

        /// <summary>
        /// Returns a compass sector name for the direction from the structure's position to the
        /// pipe end farther from it, or an empty string when either argument is null. Only X and Y
        /// set the direction, but Z counts when choosing the farther end, since DistanceTo is
        /// measured in 3D.
        /// </summary>
        private string GetBearingFromStructToPipe(Structure structure, Pipe pipe)
        {
            string startTypeToEnd = string.Empty;

            if (pipe == null || structure == null)
                return startTypeToEnd;

            double startToPipeEnd = structure.Position.DistanceTo(pipe.StartPoint);
            double endToPipeEnd = structure.Position.DistanceTo(pipe.EndPoint);

            Point2d u2dStart = new Point2d(structure.Position.X, structure.Position.Y);
            // When both ends are equally far, the start point is used.
            Point2d u2dEnd = (endToPipeEnd > startToPipeEnd) ? new Point2d(pipe.EndPoint.X, pipe.EndPoint.Y) : new Point2d(pipe.StartPoint.X, pipe.StartPoint.Y);
            // Vector2d.Angle is measured counterclockwise from the positive X axis, in radians;
            // it is turned into a bearing measured clockwise from north (+Y).
            double radians = u2dStart.GetVectorTo(u2dEnd).Angle;
            // For example, a vector along +X has angle 0 and gives 90 (East), and one along -X
            // gives 90 - 180 = -90, which the next line turns into 270 (West).
            double degrees = 90.0 - (radians * 180.0) / Math.PI;
            // Vector2d.Angle lies from 0 up to 2π, so the raw value is above -270 and at most 90;
            // adding 360 to negatives keeps every result from 0 up to but not including 360.
            degrees = (degrees > 360) ? degrees - 360 : (degrees < 0) ? 360 + degrees : degrees;

            // Each sector spans 45 degrees centred on a compass point, and North is split across
            // both ends of the scale, 0 to 22.5 and 337.5 to 360. For example, 100 falls in 67.5
            // to 112.5 and gives East.
            if (degrees >= 0 && degrees < 22.5)
                startTypeToEnd = BearingEnum.North.GetDescription();
            else if (degrees >= 22.5 && degrees < 67.5)
                startTypeToEnd = BearingEnum.Northeast.GetDescription();
            else if (degrees >= 67.5 && degrees < 112.5)
                startTypeToEnd = BearingEnum.East.GetDescription();
            else if (degrees >= 112.5 && degrees < 157.5)
                startTypeToEnd = BearingEnum.Southeast.GetDescription();
            else if (degrees >= 157.5 && degrees < 202.5)
                startTypeToEnd = BearingEnum.South.GetDescription();
            else if (degrees >= 202.5 && degrees < 247.5)
                startTypeToEnd = BearingEnum.Southwest.GetDescription();
            else if (degrees >= 247.5 && degrees < 292.5)
                startTypeToEnd = BearingEnum.West.GetDescription();
            else if (degrees >= 292.5 && degrees < 337.5)
                startTypeToEnd = BearingEnum.Northwest.GetDescription();
            else if (degrees >= 337.5 && degrees < 360)
                startTypeToEnd = BearingEnum.North.GetDescription();

            return startTypeToEnd;
        }

        /// <summary>
        /// Formats the pipe's Bearing as a quadrant bearing: N or S, whole degrees followed by d,
        /// two-digit minutes followed by a single quote, formatted seconds followed by a double
        /// quote, then E or W. Returns an empty string for a null pipe.
        /// </summary>
        private string GetDMSAzimuthFromPipe(Pipe pipe)
        {
            if (pipe == null)
                return string.Empty;

            double azimuthAngleInDegrees = (pipe.Bearing * 180.0) / Math.PI;
            // Only one wrap is applied, so a value is brought into range only if it lies within
            // one turn past either end.
            azimuthAngleInDegrees = (azimuthAngleInDegrees > 360) ? azimuthAngleInDegrees - 360 : (azimuthAngleInDegrees < 0) ? 360 + azimuthAngleInDegrees : azimuthAngleInDegrees;
            // The quadrant tests treat the angle as counterclockwise from east: 0 to 180 is the
            // north half, and values strictly between 90 and 270 are the west half. For example,
            // 30 gives NE and 200 gives SW.
            char yPortion = (azimuthAngleInDegrees >= 0 && azimuthAngleInDegrees <= 180) ? 'N' : 'S';
            char xPortion = (azimuthAngleInDegrees > 90 && azimuthAngleInDegrees < 270) ? 'W' : 'E';
            double compositeAngle = 0.0;
            // Each case turns the angle into the acute angle from the north or south line toward
            // east or west, so the result lies from 0 to 90. For example, 30 in NE gives 90 - 30 =
            // 60, and 200 in SW gives 270 - 200 = 70.
            switch (yPortion.ToString() + xPortion.ToString())
            {
                case "NE":
                    {
                        compositeAngle = 90.0 - azimuthAngleInDegrees;
                        break;
                    }
                case "SE":
                    {
                        compositeAngle = (azimuthAngleInDegrees - 270.00);
                        break;
                    }
                case "NW":
                    {
                        compositeAngle = (azimuthAngleInDegrees - 90.0);
                        break;
                    }
                case "SW":
                    {
                        compositeAngle = (270 - azimuthAngleInDegrees);
                        break;
                    }
            }

            // Degrees and minutes are truncated toward zero and the seconds keep the remainder.
            // For example, 45.5125 gives 45 degrees, 30.75 truncated to 30 minutes, and (45.5125 -
            // 45 - 0.5) x 3600 = 45 seconds.
            double degrees = (compositeAngle >= 0.0) ? Math.Floor(compositeAngle) : Math.Ceiling(compositeAngle);
            double minutes = (compositeAngle - degrees) * 60;
            minutes = minutes >= 0.0 ? Math.Floor(minutes) : Math.Ceiling(minutes);
            double seconds = ((compositeAngle - degrees - minutes / 60.0) * 60) * 60;
            var precision = UserSettings.Default.Precision.GetPrecision();
            // The length reported for the user's precision setting, capped at 15, is passed to the
            // seconds formatting; degrees use the default ToString and minutes always show two
            // digits.
            int position = precision.GetLength() > 15 ? 15 : precision.GetLength();

            return yPortion + degrees.ToString() + "d" + minutes.ToString("00") + "\'" + seconds.GetPeriodicCommaFormat(position) + "\"" + xPortion.ToString();
        }

        /// <summary>
        /// Gives the part the family and size found for value, or sets its description to value
        /// when no parts list yields a match. Returns false when the object is not a Part, when
        /// value already equals the description, or when any step throws, a null value included;
        /// otherwise true.
        /// </summary>
        public bool SwapParts(CivilDocument civilDocument, DBObject dbObject, Transaction transaction, string value)
        {
            try
            {
                var currentPart = dbObject as Part;
                if (currentPart == null)
                    return false;
                if (value.Equals(currentPart.Description))
                {
                    return false;
                }

                bool isPipe = dbObject is Pipe;
                // The network's parts list is found by name in the document's parts-list set; with
                // no match, FirstOrDefault yields ObjectId.Null and that is what gets searched
                // first.
                string toolPipesPartsListName = (transaction.GetObject(currentPart.NetworkId, OpenMode.ForRead) as Network).PartsListName;
                PartsListCollection plc = civilDocument.Styles.PartsListSet;
                ObjectId partsListId = plc.Where(x => (transaction.GetObject(x, OpenMode.ForRead) as PartsList).Name == (toolPipesPartsListName)).FirstOrDefault();
                var availableParts = new List<ObjectId>() { partsListId };

                // Up to four searches run in order, stopping at the first hit: the network's own
                // list with the extra true argument, every other list with it, then the own list
                // and the other lists without it. Item1 is passed as the family and Item2 as the
                // size.
                Tuple<ObjectId, ObjectId> swapIds = GetPartAndSizePartFamilies(transaction, availableParts, value, isPipe, true);
                if (swapIds == null)
                {
                    var otherParts = plc.ToList<ObjectId>().Except(availableParts).ToList<ObjectId>();
                    swapIds = GetPartAndSizePartFamilies(transaction, otherParts, value, isPipe, true);
                }
                if (swapIds == null)
                {
                    swapIds = GetPartAndSizePartFamilies(transaction, availableParts, value, isPipe);
                    if (swapIds == null)
                    {
                        var otherParts = plc.ToList<ObjectId>().Except(availableParts).ToList<ObjectId>();
                        swapIds = GetPartAndSizePartFamilies(transaction, otherParts, value, isPipe);
                    }
                }

                if (swapIds != null)
                {
                    // The part's current size is looked up in its own family by PartDescription;
                    // any failure there is swallowed and leaves ObjectId.Null, which differs from
                    // any non-null size found and so lets the swap go ahead.
                    ObjectId partFamilyId = GetPartDefOrId(currentPart);
                    PartFamily pf = transaction.GetObject(partFamilyId, OpenMode.ForRead, false, true) as PartFamily;
                    ObjectId partSizeId = ObjectId.Null;
                    try
                    {
                        partSizeId = (transaction.GetObject(pf[currentPart.PartDescription], OpenMode.ForRead) as PartSize).Id;
                    }
                    catch
                    {

                    }
                    // The swap is skipped when the part already uses the found size, so repeating
                    // a call with the same match changes nothing.
                    if (partSizeId != swapIds.Item2)
                    {
                        currentPart.SwapPartFamilyAndSize(swapIds.Item1, swapIds.Item2);
                    }
                }
                else
                {
                    // With no match in any parts list, the text is kept only as the description
                    // and the family and size stay as they were.
                    currentPart.Description = value;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the part's PartDefId, which SwapParts opens as the current part family.
        /// </summary>
        private static ObjectId GetPartDefOrId(Part pipe)
        {
            ObjectId id = ObjectId.Null;
            if (id == ObjectId.Null)
            {
                id = pipe.PartDefId;
            }
            return id;
        }

        /// <summary>
        /// Moves one pipe end, chosen by isEnd, to a new Z and then resizes the structure connected
        /// at that end. Returns false on any exception, and the pipe point may already have moved
        /// by then.
        /// </summary>
        public bool ElevationCalculation(double elevation, Pipe oPipe, Transaction transaction, bool isEnd, bool isCrown, bool isCenterline)
        {
            try //sometimes pipe doesnt have structure or something else interupts so added try/catch
            {
                //test if is start or end part
                ObjectId structId = ObjectId.Null;
                if (!isEnd)
                {
                    // The stored point is the centreline. Crown subtracts half the inner height,
                    // and invert adds half the inner height. For example, a crown of 100 with an
                    // inner height of 2 stores 99. isCrown is checked before isCenterline.
                    double calcElev = isCrown ? (elevation - (oPipe.InnerHeight / 2.0)) : isCenterline ? elevation : (elevation + (oPipe.InnerHeight / 2.0));
                    Point3d newPosStart = new Point3d(oPipe.StartPoint.X, oPipe.StartPoint.Y, calcElev);
                    oPipe.StartPoint = newPosStart;
                    structId = oPipe.StartStructureId;
                }
                else
                {
                    double calcElev = isCrown ? (elevation - (oPipe.InnerHeight / 2.0)) : isCenterline ? elevation : (elevation + (oPipe.InnerHeight / 2.0)); ;
                    Point3d newPosEnd = new Point3d(oPipe.EndPoint.X, oPipe.EndPoint.Y, calcElev);
                    oPipe.EndPoint = newPosEnd;
                    structId = oPipe.EndStructureId;

                }
                // An end with no structure only moves the pipe. A connected structure is opened
                // for write in the caller's transaction, so that transaction must allow writes.
                if (structId != ObjectId.Null)
                {
                    Structure oStructure = transaction.GetObject(structId, OpenMode.ForWrite) as Structure;
                    bool prevSetting = false;
                    if (oStructure.AutomaticRimSurfaceAdjustment)
                    {
                        //turn it off
                        oStructure.AutomaticRimSurfaceAdjustment = false;
                        //flag that it was on
                        prevSetting = true;
                    }

                    //force the structure so the structure rim elevation doesn't reset 
                    oStructure.ResizeByPipeDepths();

                    if (prevSetting)
                    {
                        //set the automatic rim surface settings back to on
                        oStructure.AutomaticRimSurfaceAdjustment = true;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same flow as ElevationCalculation, but the value passed as elevation becomes the new X
        /// of the chosen end, keeping its Y and Z.
        /// </summary>
        public bool EastingCalculation(double elevation, Pipe oPipe, Transaction transaction, bool isEnd)
        {
            try //sometimes pipe doesnt have structure or something else interupts so added try/catch
            {
                //test if is start or end part
                ObjectId structId = ObjectId.Null;
                if (!isEnd)
                {
                    Point3d newPosStart = new Point3d(elevation, oPipe.StartPoint.Y, oPipe.StartPoint.Z);
                    oPipe.StartPoint = newPosStart;
                    structId = oPipe.StartStructureId;
                }
                else
                {
                    Point3d newPosEnd = new Point3d(elevation, oPipe.EndPoint.Y, oPipe.EndPoint.Z);
                    oPipe.EndPoint = newPosEnd;
                    structId = oPipe.EndStructureId;
                }
                if (structId != ObjectId.Null)
                {
                    Structure oStructure = transaction.GetObject(structId, OpenMode.ForWrite) as Structure;
                    bool prevSetting = false;
                    if (oStructure.AutomaticRimSurfaceAdjustment)
                    {
                        //turn it off
                        oStructure.AutomaticRimSurfaceAdjustment = false;
                        //flag that it was on
                        prevSetting = true;
                    }

                    //force the structure so the structure rim elevation doesn't reset 
                    oStructure.ResizeByPipeDepths();

                    if (prevSetting)
                    {
                        //set the automatic rim surface settings back to on
                        oStructure.AutomaticRimSurfaceAdjustment = true;
                    }
                }
                return true;
            }
            catch
            {

                return false;
            }
        }

        /// <summary>
        /// Same flow again, with the value passed as elevation becoming the new Y of the chosen
        /// end, keeping its X and Z.
        /// </summary>
        public bool NorthingCalculation(double elevation, Pipe oPipe, Transaction transaction, bool isEnd)
        {
            try //sometimes pipe doesnt have structure or something else interupts so added try/catch
            {
                //test if is start or end part
                ObjectId structId = ObjectId.Null;
                if (!isEnd)
                {
                    Point3d newPosStart = new Point3d(oPipe.StartPoint.X, elevation, oPipe.StartPoint.Z);
                    oPipe.StartPoint = newPosStart;
                    structId = oPipe.StartStructureId;
                }
                else
                {
                    Point3d newPosEnd = new Point3d(oPipe.EndPoint.X, elevation, oPipe.EndPoint.Z);
                    oPipe.EndPoint = newPosEnd;

                    structId = oPipe.EndStructureId;
                }
                if (structId != ObjectId.Null)
                {
                    Structure oStructure = transaction.GetObject(structId, OpenMode.ForWrite) as Structure;
                    bool prevSetting = false;
                    if (oStructure.AutomaticRimSurfaceAdjustment)
                    {
                        //turn it off
                        oStructure.AutomaticRimSurfaceAdjustment = false;
                        //flag that it was on
                        prevSetting = true;
                    }

                    //force the structure so the structure rim elevation doesn't reset 
                    oStructure.ResizeByPipeDepths();

                    if (prevSetting)
                    {
                        //set the automatic rim surface settings back to on
                        oStructure.AutomaticRimSurfaceAdjustment = true;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Samples surface-minus-pipe depths along the pipe against its reference surface. A
        /// PointNotOnEntityException adds the pipe's name to errorPipes and returns null; other
        /// exceptions reach the caller.
        /// </summary>
        public static List<decimal> GetPipeDepthAtSampleInterval(Pipe pipe, Transaction tr, double pipeStartElevation, double pipeEndElevation, List<string> errorPipes)
        {
            var listPipeDepths = new List<decimal>();
            try
            {
                ObjectId refSurfaceId = pipe.RefSurfaceId;
                // The reference surface is read through an as-cast to TinSurface, so a surface of
                // another type arrives here as null.
                Autodesk.Civil.DatabaseServices.TinSurface oTin = tr.GetObject(refSurfaceId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.TinSurface;

                bool detectedBadSlope;
                int numberOfSamples = 0;
                // The sample count is the 2D centre-to-centre length divided by the user's
                // interval, truncated, with a floor of 2. For example, 95 with an interval of 10
                // gives 9, and 15 gives 1, raised to 2.
                numberOfSamples = (int)(pipe.Length2DCenterToCenter / UserSettings.Default.SampleInterval);
                if (numberOfSamples < 2)
                {
                    numberOfSamples = 2;
                }
                // pipe.Slope drives the elevation on straight pipes; detectedBadSlope is not read
                // afterwards.
                listPipeDepths = GetPipeDepthSamples(pipe, pipeStartElevation, pipeEndElevation, numberOfSamples, oTin, pipe.Slope, out detectedBadSlope);
            }
            catch (Autodesk.Civil.PointNotOnEntityException)
            {
                errorPipes.Add(pipe.Name);
                return null;
            }
            return listPipeDepths;
        }

        /// <summary>
        /// Returns one depth per sample, surface elevation minus pipe elevation, so positive values
        /// lie below the surface. Samples start at parameter 0 and step by an equal share of the
        /// end parameter, stopping one share short, so the end point itself is not sampled.
        /// bDetectedBadSlope is always false on return.
        /// </summary>
        private static List<decimal> GetPipeDepthSamples(Pipe oPipe, double startElevMatchPointUsingChangedInvert, double enElevMatchPointUsingChangedInvert, int samples, Autodesk.Civil.DatabaseServices.Surface oSurface, double slope, out bool bDetectedBadSlope)
        {
            bDetectedBadSlope = false;
            // This default polyline is replaced only on curved pipes; straight pipes never use it.
            Polyline3d p3 = new Polyline3d();
            double pSamples = 0;
            // A curved pipe is sampled along a two-vertex 3D polyline from start to end at the
            // given elevations, so both elevations are used and Z varies linearly between them.
            if (oPipe.SubEntityType == PipeSubEntityType.Curved)
            {
                Point3dCollection p3d = new Point3dCollection();
                Point3d p1 = new Point3d(oPipe.StartPoint.X, oPipe.StartPoint.Y, startElevMatchPointUsingChangedInvert);
                Point3d p2 = new Point3d(oPipe.EndPoint.X, oPipe.EndPoint.Y, enElevMatchPointUsingChangedInvert);
                p3d.Add(p1);
                p3d.Add(p2);
                p3 = new Polyline3d(Poly3dType.SimplePoly, p3d, false);
                pSamples = p3.EndParam / samples;
            }
            else
            {
                // A straight pipe is sampled on its 2D curve; only the start elevation is used,
                // with the slope supplying the rise along the run.
                pSamples = oPipe.Curve2d.GetParameterOf(oPipe.Curve2d.EndPoint) / samples;
            }

            var depthList = new List<decimal>();
            for (int i = 0; i < samples; i++)
            {
                if (oPipe.SubEntityType == PipeSubEntityType.Curved)
                {
                    // For example, with 4 samples the parameters are 0, 0.25, 0.5 and 0.75 of
                    // EndParam.
                    Point3d pointOnCurve = p3.GetPointAtParameter(i * pSamples);
                    double depth = oSurface.FindElevationAtXY(pointOnCurve.X, pointOnCurve.Y) - pointOnCurve.Z;
                    depthList.Add((decimal)depth);
                }
                else
                {
                    Point2d pointOnCurve = oPipe.Curve2d.EvaluatePoint(i * pSamples);

                    double tinZ = oSurface.FindElevationAtXY(pointOnCurve.X, pointOnCurve.Y);
                    // The run is the 2D length along the curve from its start parameter to the
                    // sampled point.
                    double dLength = oPipe.Curve2d.GetLength(oPipe.Curve2d.GetParameterOf(oPipe.Curve2d.StartPoint), oPipe.Curve2d.GetParameterOf(pointOnCurve));
                    // On a straight pipe, the elevation rises by the slope (a rise-over-run ratio)
                    // times the 2D distance from the start. For example, a slope of 0.02 over 50
                    // units adds 1 to the start elevation before it is subtracted from the surface.
                    double dInspectedRunElevationabovePipeOutlet = slope * dLength;
                    double inspectedRunCoreWallElevation = startElevMatchPointUsingChangedInvert + dInspectedRunElevationabovePipeOutlet;

                    double depth = tinZ - inspectedRunCoreWallElevation;
                    depthList.Add((decimal)depth);

                }
            }

            return depthList;

        }

        /// <summary>
        /// Builds dynamic depth-range attributes for pipes from the depths of every given part,
        /// giving new ids after attributeId and skipping any range already in partAttributes.
        /// Returns the new attributes sorted by StartRange, or an empty list when no part yields
        /// depths.
        /// </summary>
        public static List<PartAttribute> GetCalculatedAttributes(List<PipeNetworkPart> pipeNetworkParts, Autodesk.AutoCAD.ApplicationServices.Document document, int attributeId, List<PartAttribute> partAttributes)
        {
            #region Create dynamic attributes based on custom range interval
            var attributesCreated = new List<PartAttribute>();
            // The transaction is used only to read the parts and is disposed without a commit.
            using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
            {
                // The MaxValue and MinValue sentinels mark that no depth has been seen yet; each
                // successful part lowers the start and raises the end.
                decimal calcStartRange = decimal.MaxValue; decimal calcEndRange = decimal.MinValue;
                var errorPipes = new List<string>();

                // Each part's depth list is stored on the part, and its floored minimum and ceiled
                // maximum widen the overall range; for example, depths from 3.4 to 9.2 give 3 and
                // 10. An exception for one part is swallowed and that part is skipped; an empty
                // list throws at Min after it has been stored.
                foreach (PipeNetworkPart partPipe in pipeNetworkParts)
                {
                    try
                    {
                        List<decimal> lstPipeDepth = GetPipeDepths(PipeNetworkUtility.GetDbObjectFromHandleReadMode(partPipe.PipeNetworkPartId, document, transaction), transaction, errorPipes);
                        if (lstPipeDepth == null)
                            continue;
                        else
                        {
                            partPipe.lstPipeDepthsAtInterval = lstPipeDepth;
                        }

                        var minValue = Math.Floor(lstPipeDepth.Min()); var maxValue = Math.Ceiling(lstPipeDepth.Max());
                        if (minValue < calcStartRange) calcStartRange = minValue;
                        if (maxValue > calcEndRange) calcEndRange = maxValue;
                    }
                    catch
                    {

                    }
                }

                // Names collected in errorPipes during the loop are reported together once, after
                // all parts are read.
                if (errorPipes.Count > 0)
                {
                    ShowPipeDepthErrors(errorPipes);
                }

                // The bounds stay at their sentinels only when no part produced depths; then
                // nothing is created and the empty list is returned.
                if (calcStartRange != decimal.MaxValue && calcEndRange != decimal.MinValue)
                {
                    if (UserSettings.Default.RangeType == RangeType.Fixed)
                    {
                        // Fixed mode also widens the range to cover existing pipe attributes in
                        // the Attributes group. For example, a sampled range of 3 to 10 with an
                        // existing attribute starting at 0 begins the steps at 0.
                        var attributeOfPipe = partAttributes.Where(x => x.AttributeGroup == AttributeGroup.Attributes && x.NetworkType == Enums.NetworkType.Pipe);
                        if (attributeOfPipe.Count() > 0)
                        {
                            decimal partMin = attributeOfPipe.Min(x => x.StartRange);
                            if (calcStartRange > partMin) calcStartRange = partMin;

                            decimal partMax = attributeOfPipe.Max(x => x.EndRange);
                            if (calcEndRange < partMax) calcEndRange = partMax;
                        }

                        decimal startRange = calcStartRange;
                        decimal endRange = startRange + (decimal)UserSettings.Default.RangeInterval;

                        // The loop body runs at least once. Stepping continues while the next
                        // range starts below the maximum. For example, 3 to 10 with an interval
                        // of 2 gives 3-5, 5-7, 7-9 and 9-11, and stops because 11 is past 10.
                        do
                        {
                            // A range is added only when no created or existing attribute has the
                            // same start and end. Id is pre-incremented, so the first new
                            // attribute gets attributeId + 1, and a range from 3 to 5 is named
                            // Depth_3_to_5_Ft.
                            if (!attributesCreated.Any(x => x.StartRange == startRange && x.EndRange == endRange) && !partAttributes.Any(x => x.StartRange == startRange && x.EndRange == endRange))
                                attributesCreated.Add(new PartAttribute { Id = ++attributeId, Name = "Depth_" + startRange + "_to_" + endRange + "_Ft", DisplayName = "Depth " + startRange + " to " + endRange + " Ft", AttributeGroup = AttributeGroup.Calculated_Fields, IsReadOnly = true, NetworkType = Enums.NetworkType.Pipe, EndRange = endRange, StartRange = startRange, DataType = AttributeDataType.DoubleAttribute, IsDynamicAttribute = true });

                            startRange = endRange;
                            endRange = startRange + (decimal)UserSettings.Default.RangeInterval;
                        }
                        while (startRange < calcEndRange);
                    }
                    else
                    {
                        // Custom mode uses the sampled range only to require that some depth was
                        // found, then creates one attribute per user-defined range, with the same
                        // duplicate check and naming.
                        foreach (var depthRange in UserSettings.Default.DepthRangeSettings)
                        {
                            var attributeValue = new { startRange = Convert.ToDecimal(depthRange.RangeStart), endRange = Convert.ToDecimal(depthRange.RangeEnd) };

                            if (!attributesCreated.Any(x => x.StartRange == attributeValue.startRange && x.EndRange == attributeValue.endRange) && !partAttributes.Any(x => x.StartRange == attributeValue.startRange && x.EndRange == attributeValue.endRange))
                                attributesCreated.Add(new PartAttribute { Id = ++attributeId, Name = "Depth_" + attributeValue.startRange + "_to_" + attributeValue.endRange + "_Ft", DisplayName = "Depth " + attributeValue.startRange + " to " + attributeValue.endRange + " Ft", AttributeGroup = AttributeGroup.Calculated_Fields, IsReadOnly = true, NetworkType = Enums.NetworkType.Pipe, EndRange = attributeValue.endRange, StartRange = attributeValue.startRange, DataType = AttributeDataType.DoubleAttribute, IsDynamicAttribute = true });
                        }
                    }
                    // The result is sorted by StartRange whichever mode built it, and the
                    // attributes already in partAttributes are not included.
                    return attributesCreated.OrderBy(x => x.StartRange).ToList();
                }
            }
            #endregion
            return attributesCreated;
        }

        #endregion
    }
}
