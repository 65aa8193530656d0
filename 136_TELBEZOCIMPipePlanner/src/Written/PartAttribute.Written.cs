using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// What PartAttribute's pieces call that none of them holds (written from their callers): the part family and
    /// size lookup of a swap, the pipe elevations and sizes, part data fields, and the pipes on either side of a
    /// structure.
    /// </summary>
    public partial class PartAttribute
    {
        /// <summary>
        /// The part family and size (in the given parts lists) whose size description is the value: matched exactly when
        /// exact, else ignoring case; only pipe families for a pipe and structure families for a structure. Null when none.
        /// </summary>
        private static Tuple<ObjectId, ObjectId> GetPartAndSizePartFamilies(Transaction transaction, List<ObjectId> partsLists, string value, bool isPipe, bool exact = false)
        {
            var comparison = exact ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            foreach (var listId in partsLists.Where(id => !id.IsNull))
            {
                var list = (PartsList)transaction.GetObject(listId, OpenMode.ForRead);
                foreach (var familyId in list.PartFamilyIds)
                {
                    var family = (PartFamily)transaction.GetObject(familyId, OpenMode.ForRead);
                    if ((family.Domain == DomainType.Pipe) != isPipe) continue;
                    foreach (var sizeId in family.PartSizeIds)
                    {
                        var size = (PartSize)transaction.GetObject(sizeId, OpenMode.ForRead);
                        if (string.Equals(size.Description, value, comparison)) return Tuple.Create(familyId, sizeId);
                    }
                }
            }
            return null;
        }

        /// <summary>Reports the pipes whose depths could not be sampled (they leave their reference surface).</summary>
        private static void ShowPipeDepthErrors(List<string> pipes) =>
            ShowMessages(pipes.Select(p => "The pipe " + p + " leaves its reference surface; its depths are not sampled.").ToList());

        private double? GetStartElevation(Pipe pipe) => GetStartCenter(pipe);

        private double? GetEndElevation(Pipe pipe) => GetEndCenter(pipe);

        private double? GetEndCenterElevation(Pipe pipe) => GetEndCenter(pipe);

        private double? GetStartInvertElevation(Pipe pipe) => GetStartInvert(pipe);

        private double? GetEndInvertElevation(Pipe pipe) => GetEndInvert(pipe);

        /// <summary>The outside top at the start: the crown and the wall above it.</summary>
        private double? GetStartTopElevation(Pipe pipe) => pipe == null ? null : GetStartCrown(pipe) + pipe.WallThickness;

        /// <summary>The text describing the part's data (its description).</summary>
        private bool SetPartData(DBObject dbObject, Transaction transaction, string value)
        {
            if (!(dbObject is Part part)) return false;
            part.Description = value;
            return true;
        }

        private bool SetPipeFlowDirection(Pipe pipe, string value) => SetFlowDirectionMethod(pipe, value);

        /// <summary>The text describing the pipe.</summary>
        private string GetPipeValue(Pipe pipe) => pipe?.Description ?? string.Empty;

        /// <summary>Sets the end's elevation so that the pipe falls (or rises) by the slope from its start.</summary>
        private bool SetPipeSlope(Pipe pipe, string value)
        {
            if (pipe == null || !double.TryParse(value, out double slope)) return false;
            pipe.EndPoint = new Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, pipe.StartPoint.Z + slope * pipe.Length2DCenterToCenter);
            return true;
        }

        private bool SetPipeInnerDiameter(Pipe pipe, double value) => SetPipeSize(pipe, value, () => { pipe.InnerDiameterOrWidth = value; pipe.InnerHeight = value; });

        private bool SetPipeInnerWidth(Pipe pipe, double value) => SetPipeSize(pipe, value, () => pipe.InnerDiameterOrWidth = value);

        private bool SetPipeInnerHeight(Pipe pipe, double value) => SetPipeSize(pipe, value, () => pipe.InnerHeight = value);

        private bool SetPipeWallThickness(Pipe pipe, double value) => SetPipeSize(pipe, value, () => pipe.WallThickness = value);

        private static bool SetPipeSize(Pipe pipe, double value, Action set)
        {
            if (pipe == null || double.IsNaN(value) || value <= 0) return false;
            set();
            return true;
        }

        private bool SetPipeMaterial(Pipe pipe, string value) => SetField(pipe, PartContextType.Material, value);

        /// <summary>Gives the pipe the style of that name; false when the drawing has none.</summary>
        private bool SetPipeStyle(Pipe pipe, string value)
        {
            if (pipe == null) return false;
            var styles = Autodesk.Civil.ApplicationServices.CivilDocument.GetCivilDocument(pipe.Database).Styles.PipeStyles;
            if (!styles.Contains(value)) return false;
            pipe.StyleId = styles[value];
            return true;
        }

        private bool SetPipeRules(Pipe pipe, string value)
        {
            if (pipe == null || string.IsNullOrWhiteSpace(value)) return false;
            pipe.RuleSetStyleName = value;
            return true;
        }

        private bool SetPartDataField(DBObject dbObject, string value, PartContextType context, string units) =>
            SetPartDataValue(dbObject, value, context, units);

        /// <summary>Writes a part data field (converted from the unit given); false when the part has no such field.</summary>
        private bool SetPartDataValue(object entity, string value, PartContextType context, string units)
        {
            try
            {
                return entity is Part && AttributeUtility.SetCustomPartDataValue(entity, value, context, units);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>Sets a structure's or pipe's data field, adding it when the part has none.</summary>
        private static bool SetField(Part part, PartContextType context, object value)
        {
            if (part == null) return false;
            var field = part.PartData.Fields.FirstOrDefault(f => f.Context == context);
            if (field == null)
            {
                field = new PartDataField { Context = context, DataType = value is double ? PartCatalogDataType.Double : PartCatalogDataType.String };
                part.PartData.Fields.Add(field);
            }
            field.Value = value;
            return true;
        }

        /// <summary>The structure's inner diameter.</summary>
        private bool SetStructInnerDiameter(Structure structure, double value) => !double.IsNaN(value) && SetField(structure, PartContextType.StructInnerDiameter, value);

        /// <summary>The structure's inner length.</summary>
        private bool SetStructInnerLength(Structure structure, double value) => !double.IsNaN(value) && SetField(structure, PartContextType.StructInnerLength, value);

        /// <summary>The structure's inner width.</summary>
        private bool SetStructInnerWidth(Structure structure, double value) => !double.IsNaN(value) && SetField(structure, PartContextType.StructInnerWidth, value);

        /// <summary>The structure's description.</summary>
        private bool SetStructDescription(Structure structure, string value)
        {
            if (structure == null) return false;
            structure.Description = value;
            return true;
        }

        /// <summary>The structure's frame.</summary>
        private bool SetStructFrame(Structure structure, string value) => SetField(structure, PartContextType.StructFrame, value);

        /// <summary>The structure's grate.</summary>
        private bool SetStructGrate(Structure structure, string value) => SetField(structure, PartContextType.StructGrate, value);

        /// <summary>The structure's pipes on one side: those flowing in (up) or out, the index-th of them from 1.</summary>
        private static Pipe SidePipe(Structure structure, bool up, Transaction transaction, int index, OpenMode mode)
        {
            if (structure == null) return null;
            var id = (up ? structure.InflowPipeIds : structure.OutflowPipeIds).ElementAtOrDefault(index - 1);
            return id.IsNull ? null : transaction.GetObject(id, mode) as Pipe;
        }

        /// <summary>The side's pipe, opened for write.</summary>
        private static DBObject GetLinkedPartForWrite(Structure structure, bool up, Transaction transaction, int index) =>
            SidePipe(structure, up, transaction, index, OpenMode.ForWrite);

        /// <summary>The side's pipe, opened for read.</summary>
        private static Pipe GetLinkedPart(Structure structure, bool up, Transaction transaction, int index) =>
            SidePipe(structure, up, transaction, index, OpenMode.ForRead);

        /// <summary>The invert where an inflowing pipe meets the structure (its end).</summary>
        private static double? GetInflowInvert(Pipe pipe) => pipe == null ? (double?)null : pipe.EndPoint.Z - pipe.InnerHeight / 2;

        /// <summary>The invert where an outflowing pipe leaves the structure (its start).</summary>
        private static double? GetOutflowInvert(Pipe pipe) => pipe == null ? (double?)null : pipe.StartPoint.Z - pipe.InnerHeight / 2;

        /// <summary>The outside bottom where an inflowing pipe meets the structure.</summary>
        private static double? GetInflowOutsideBottom(Pipe pipe) => GetInflowInvert(pipe) - pipe?.WallThickness;

        /// <summary>The ground of the pipe's reference surface above its outside top at its end; null without a surface.</summary>
        private static double? GetInflowCover(Pipe pipe)
        {
            if (pipe == null || pipe.RefSurfaceId.IsNull || !(pipe.RefSurfaceId.GetObject(OpenMode.ForRead) is Surface surface)) return null;
            try
            {
                return surface.FindElevationAtXY(pipe.EndPoint.X, pipe.EndPoint.Y) - (pipe.EndPoint.Z + pipe.InnerHeight / 2 + pipe.WallThickness);
            }
            catch (Autodesk.Civil.PointNotOnEntityException)
            {
                return null;
            }
        }

        private static double? GetPipeSlope(Pipe pipe, Transaction transaction) => pipe?.Slope;

        /// <summary>How far an inflowing pipe's invert stands above the lowest pipe invert at the structure.</summary>
        private static double GetInflowDrop(Structure structure, Pipe pipe)
        {
            if (structure == null || pipe == null) return 0;
            var inverts = Enumerable.Range(0, structure.ConnectedPipesCount)
                .Select(i => (Pipe)structure.GetConnectedPipe(i).GetObject(OpenMode.ForRead))
                .Select(p => (p.StartStructureId == structure.ObjectId ? p.StartPoint.Z : p.EndPoint.Z) - p.InnerHeight / 2).ToList();
            double invert = (pipe.EndStructureId == structure.ObjectId ? pipe.EndPoint.Z : pipe.StartPoint.Z) - pipe.InnerHeight / 2;
            return inverts.Count == 0 ? 0 : invert - inverts.Min();
        }

        /// <summary>
        /// Sets one end of a pipe from an invert, an outside bottom, or a cover below the ground of its reference surface.
        /// </summary>
        public bool ElevationCalculation(double value, DBObject pipeObject, Transaction transaction, bool _start, bool cover, bool _outsideBottom)
        {
            if (!(pipeObject is Pipe pipe) || double.IsNaN(value)) return false;
            Point3d end = _start ? pipe.StartPoint : pipe.EndPoint;
            double invert = value;
            if (_outsideBottom)
            {
                invert = value + pipe.WallThickness;
            }
            else if (cover)
            {
                if (pipe.RefSurfaceId.IsNull || !(pipe.RefSurfaceId.GetObject(OpenMode.ForRead) is Surface surface)) return false;
                try { invert = surface.FindElevationAtXY(end.X, end.Y) - value - pipe.WallThickness - pipe.InnerHeight; }
                catch (Autodesk.Civil.PointNotOnEntityException) { return false; }
            }
            var centre = new Point3d(end.X, end.Y, invert + pipe.InnerHeight / 2);
            if (_start) pipe.StartPoint = centre;
            else pipe.EndPoint = centre;
            return true;
        }

        /// <summary>The structure's pipe on the outflow side (the index-th, from 1), whose sizes the nominal values come from.</summary>
        private static Pipe GetPartRule(Structure structure, bool up, Transaction transaction, int index) =>
            SidePipe(structure, up, transaction, index, OpenMode.ForRead);

        /// <summary>The same pipe, opened for write.</summary>
        private static Pipe GetPartSizeRule(Structure structure, bool up, Transaction transaction, int index) =>
            SidePipe(structure, up, transaction, index, OpenMode.ForWrite);

        private static double? GetNominalForPart(Pipe pipe) => pipe?.InnerDiameterOrWidth;

        private static double? GetNominalLengthForPart(Pipe pipe) => pipe?.Length2DCenterToCenter;

        /// <summary>The pipe's outside size (its inner size and both walls).</summary>
        private static double CalculateNominalForPart(Pipe pipe, Transaction transaction) => pipe == null ? 0 : pipe.InnerDiameterOrWidth + 2 * pipe.WallThickness;

        /// <summary>How deep the pipe's invert lies below the structure's rim where they meet.</summary>
        private static double CalculateNominalForPartHeight(Structure structure, Pipe pipe)
        {
            if (structure == null || pipe == null) return 0;
            double centre = pipe.StartStructureId == structure.ObjectId ? pipe.StartPoint.Z : pipe.EndPoint.Z;
            return structure.RimElevation - (centre - pipe.InnerHeight / 2);
        }
    }
}
