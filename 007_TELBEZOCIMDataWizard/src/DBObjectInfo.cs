/*
 * Turns one drawing object from an AutoCAD or Civil 3D database into a flat, named list of
 * PropertyData entries that a data grid can show, sort and group. The constructor does all the
 * reading: entity-wide layer and line style values and Map object data come first, then property
 * set values, then a branch chosen by the object's runtime type adds geometry, style, attribute or
 * user-defined values and picks a display Name. Typed accessors and indexers later search that
 * list by display name and type mask, so the names used when adding entries are what the grid
 * relies on. A change to IsChecked can spread to selected sibling rows in the owning
 * DBObjectInfoGroup.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System.ComponentModel;
using TELBEZO.CIM.DataWizard.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.Interop.Common;
using DBObject = Autodesk.AutoCAD.DatabaseServices.DBObject;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using DataType = Autodesk.Gis.Map.Constants.DataType;
using Table = Autodesk.Gis.Map.ObjectData.Table;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// When the constructor returns early, IsValid is false and GroupingKey and the closing Object
    /// entry are never set; the MLeader case without block content marks the row invalid but still
    /// finishes construction.
    /// </summary>
    public class DBObjectInfo : DWDBObject, IViewModelObject, INotifyPropertyChanged, IDataGridDisplayObject
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; the null check keeps an
        /// unsubscribed instance from throwing.
        /// </summary>
        protected void RaisePropertyChanged(string prop)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(prop)); }
        }
        /// <summary>
        /// Display name shown for the row; every set notifies bindings, and at the end of
        /// construction the final value also becomes the fallback GroupingKey and the Object entry.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set{ _Name = value; RaisePropertyChanged("Name"); }
        }

        /// <summary>
        /// Layer record found by exact name match against the entity's layer in the list given to
        /// the constructor; only assigned for entities, and the linetype, color and lineweight
        /// helpers read it to resolve ByLayer values.
        /// </summary>
        internal AutoCADLayer Layer;
        private string _Name;
        /// <summary>
        /// Key the grid can group rows by; only the MLeader branch sets it directly, otherwise it
        /// falls back to Name at the end of the constructor.
        /// </summary>
        internal string GroupingKey { get; private set; }
        /// <summary>
        /// All collected values in insertion order; lookups return the first entry matching a name
        /// and type mask, so the order of Add calls decides which value wins when names repeat.
        /// </summary>
        internal List<PropertyData> Properties = new List<PropertyData>();
        /// <summary>
        /// Cleared when the constructor meets an object it cannot read, such as a block from an
        /// external reference or a curve whose start point throws.
        /// </summary>
        public bool IsValid { get; private set; } = true;
        /// <summary>
        /// Only read by the IsChecked setter, where it decides whether a check change is spread to
        /// the group.
        /// </summary>
        private readonly ObjectType _ObjectType;

        /// <summary>
        /// Builds the whole property list in one pass, in a fixed order: entity-wide values, Map
        /// object data, property sets, then exactly one type-specific branch, then the closing
        /// grouping key and Object entry. A type that matches no branch throws
        /// InvalidOperationException, while several branches catch an unreadable object, set
        /// IsValid to false and return instead of throwing.
        /// </summary>
        internal DBObjectInfo(DatabaseInfo databaseInfo, DBObject dbObject, ObjectType objectType, List<AutoCADLayer> layers)
            : base(databaseInfo, dbObject.Id)
        {
            // Has to be assigned here because the auto-property only has a getter.
            AdditionalPropertyIndexer = this;
            _ObjectType = objectType;
            this.Properties = new List<PropertyData>();
            // Placeholder that stays as the name for any branch that does not assign one, such as
            // a block whose definition id is null or a multileader without a style.
            this.Name = "<Unknown>";
            // Layer, linetype, color and the object data lookup below all need an Entity, so this
            // whole block is skipped for objects that are not entities.
            if (dbObject is Entity entity)
            {
                // FirstOrDefault returns null when no layer in the supplied list has the entity's
                // exact layer name; the lines below and the ByLayer helpers dereference Layer, so
                // the list must contain every layer used by the object.
                Layer = layers.FirstOrDefault(l => l.Name.Equals(entity.Layer));
                this.Properties.Add(new PropertyData("Layer", this.Layer.Name, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Layer Description", this.Layer.Description, PropertyDataType.Property));
                // The three helpers resolve ByLayer settings through Layer, so the stored values
                // are the effective linetype, color and lineweight rather than the literal
                // ByLayer.
                this.Properties.Add(new PropertyData("Linetype", this.GetLinetypeName(entity), PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Line Color", this.GetLinetypeColor(entity), PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Line Weight", this.GetLineWeight(entity), PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Linetype Scale", entity.LinetypeScale, PropertyDataType.Property));
                // Each Map object data table is queried for records attached to this entity; every
                // field of every record becomes its own ObjectDataProperty entry named after the
                // table's field definition, so two tables sharing a field name give two entries
                // and lookups return the first.
                foreach (Table table in databaseInfo.ODTables)
                {
                    // The try covers one table at a time: a failure stops reading that table,
                    // keeps entries already added from it, and moves on to the next table.
                    try
                    {
                        using (Records records = table.GetObjectTableRecords(0U, entity, Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, false))
                        {
                            foreach (Record record in records)
                            {
                                for (int index1 = 0; index1 < record.Count; ++index1)
                                {
                                    // Stays empty for any Map data type other than the four
                                    // handled below, so such fields still appear, with an empty
                                    // value.
                                    string empty = string.Empty;
                                    Autodesk.Gis.Map.Utilities.MapValue mapValue = record[index1];
                                    switch (mapValue.Type)
                                    {
                                        case DataType.Integer:
                                            int int32Value = mapValue.Int32Value;
                                            empty = int32Value.ToString();
                                            break;
                                        case DataType.Character:
                                            empty = mapValue.StrValue.ToString();
                                            break;
                                        case DataType.Real:
                                            double doubleValue = mapValue.DoubleValue;
                                            empty = doubleValue.ToString();
                                            break;
                                        case DataType.Point:
                                            Point3d point = mapValue.Point;
                                            // Example: a point field at (10, 20, 0) is stored as
                                            // the text Point(10,20,0).
                                            empty = $"Point({point.X},{point.Y},{point.Z})";
                                            break;
                                    }
                                    // The field name is taken from the table definition at the
                                    // same index as the record value, so record values must follow
                                    // the table's field order.
                                    this.Properties.Add(new PropertyData(table.FieldDefinitions[index1].Name, empty, PropertyDataType.ObjectDataProperty));
                                }
                            }
                        }
                    }
                    catch
                    {
                        //Database is better to omit this data than the entire DataWizard crash
                        //Pipes are mostly commonly affected by this bad data
                    }
                }
            }
            // Property set values are gathered for any object, entity or not; each set's
            // definition is opened to list its properties, and each value is read from the set by
            // definition id.
            foreach (ObjectId propertySet1 in PropertyDataServices.GetPropertySets(dbObject))
            {
                using (Autodesk.Aec.PropertyData.DatabaseServices.PropertySet propertySet = propertySet1.GetObject(OpenMode.ForRead) as Autodesk.Aec.PropertyData.DatabaseServices.PropertySet)
                {
                    ObjectId propertySetDefinition = propertySet.PropertySetDefinition;
                    Autodesk.Aec.PropertyData.DatabaseServices.PropertySetDefinition propertySetDefinition1 = propertySetDefinition.GetObject(OpenMode.ForRead) as Autodesk.Aec.PropertyData.DatabaseServices.PropertySetDefinition;
                    try
                    {
                        foreach (PropertyDefinition definition in propertySetDefinition1.Definitions)
                        {
                            object obj = propertySet.GetAt(definition.Id);
                            // Doubles are kept as numbers so numeric accessors and sorting work on
                            // them; every other value, integers included, is passed on as its
                            // ToString text.
                            if ((obj is double))
                            {
                                double num = (double)obj;
                                this.Properties.Add(new PropertyData(definition.Name, num, PropertyDataType.PropertySetProperty));
                            }
                            else
                                this.Properties.Add(new PropertyData(definition.Name, obj.ToString(), PropertyDataType.PropertySetProperty));
                        }
                    }
                    finally
                    {
                        // The definition is opened outside the using block, so this finally
                        // disposes it even when reading the values throws.
                        if (propertySetDefinition1 != null)
                            propertySetDefinition1.Dispose();
                    }
                }
            }
            // The insertion position and rotation are added whether or not the block definition id
            // is null, but any failure inside the definition checks stops construction with
            // IsValid false.
            if (dbObject is BlockReference blockReference)
            {
                if (!blockReference.BlockTableRecord.Equals(ObjectId.Null))
                {
                    ObjectId blockTableRecord = blockReference.BlockTableRecord;
                    using (BlockTableRecord blockTableRecord1 = blockTableRecord.GetObject(OpenMode.ForRead) as BlockTableRecord)
                    {
                        // A reference whose definition comes from an external reference ends
                        // construction here with IsValid false.
                        if (blockTableRecord1.IsFromExternalReference)
                        {
                            this.IsValid = false;
                            return;
                        }
                    }
                    try
                    {
                        // For a dynamic block, Name comes from the DynamicBlockTableRecord's name
                        // rather than the reference's own Name, which still goes into Object Name.
                        blockTableRecord = blockReference.DynamicBlockTableRecord;
                        this.Name = (!blockReference.IsDynamicBlock ? blockReference.Name : (blockTableRecord.GetObject(OpenMode.ForRead) as BlockTableRecord).Name);
                        this.Properties.Add(new PropertyData("Object Name", blockReference.Name, PropertyDataType.Property));
                        // Each attribute adds an entry keyed by its tag; a failure opening any
                        // attribute marks the whole row invalid and returns, so the position
                        // values that would follow are never added.
                        foreach (ObjectId attribute in blockReference.AttributeCollection)
                        {
                            using (AttributeReference attributeReference = attribute.GetObject(OpenMode.ForRead) as AttributeReference)
                                this.Properties.Add(new PropertyData(attributeReference.Tag, attributeReference.TextString, PropertyDataType.AttributeReference));
                        }
                    }
                    catch
                    {
                        this.IsValid = false;
                        return;
                    }
                }
                // Northing is Y and Easting is X, the same mapping every branch uses for its
                // reference point.
                this.Properties.Add(new PropertyData("Northing", blockReference.Position.Y, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Easting", blockReference.Position.X, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Elevation", blockReference.Position.Z, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Rotation Angle", blockReference.Rotation, PropertyDataType.Property));
            }
            else if (dbObject is CogoPoint cogoPoint)
            {
                // COGO points are named by their raw description, so points sharing a description
                // share a Name and thus the same fallback GroupingKey.
                this.Name = cogoPoint.RawDescription;
                // The UDP list comes from DatabaseInfo; each one is read with the GetUDPValue
                // overload matching its runtime class, and a failure skips only that UDP. Boolean
                // values are stored as text, the others as returned.
                foreach (UDP udp in databaseInfo.CogoPointUDPs)
                {
                    try
                    {
                        if (udp is UDPBoolean)
                            this.Properties.Add(new PropertyData(udp.Name, cogoPoint.GetUDPValue((UDPBoolean)udp).ToString(), PropertyDataType.UserDefinedProperty));
                        else if (udp is UDPString)
                            this.Properties.Add(new PropertyData(udp.Name, cogoPoint.GetUDPValue((UDPString)udp), PropertyDataType.UserDefinedProperty));
                        else if (udp is UDPEnumeration)
                            this.Properties.Add(new PropertyData(udp.Name, cogoPoint.GetUDPValue((UDPEnumeration)udp), PropertyDataType.UserDefinedProperty));
                        else if (udp is UDPInteger)
                            this.Properties.Add(new PropertyData(udp.Name, cogoPoint.GetUDPValue((UDPInteger)udp), PropertyDataType.UserDefinedProperty));
                        else if (udp is UDPDouble)
                            this.Properties.Add(new PropertyData(udp.Name, cogoPoint.GetUDPValue((UDPDouble)udp), PropertyDataType.UserDefinedProperty));
                    }
                    catch
                    {
                        //Who cares
                    }
                }
                this.Properties.Add(new PropertyData("Object Name", cogoPoint.PointName, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Raw Description", cogoPoint.RawDescription, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Full Description", cogoPoint.FullDescription, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Northing", cogoPoint.Location.Y, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Easting", cogoPoint.Location.X, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Elevation", cogoPoint.Location.Z, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Rotation Angle", cogoPoint.MarkerRotation, PropertyDataType.Property));
                // The primary point group and the style are each looked up only when their ids are
                // not null; the group adds Point Group and the style adds Style Name and Style
                // Description.
                ObjectId primaryPointGroupId = cogoPoint.PrimaryPointGroupId;
                if (!primaryPointGroupId.Equals(ObjectId.Null))
                {
                    primaryPointGroupId = cogoPoint.PrimaryPointGroupId;
                    using (PointGroup pointGroup = primaryPointGroupId.GetObject(OpenMode.ForRead) as PointGroup)
                        this.Properties.Add(new PropertyData("Point Group", pointGroup.Name, PropertyDataType.Property));
                }
                primaryPointGroupId = cogoPoint.StyleId;
                if (!primaryPointGroupId.Equals(ObjectId.Null))
                {
                    primaryPointGroupId = cogoPoint.StyleId;
                    using (Autodesk.Civil.DatabaseServices.Styles.StyleBase styleBase = primaryPointGroupId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.StyleBase)
                        this.AddStyleProperties(styleBase);
                }
            }
            else if (dbObject is MLeader mleader)
            {
                // Multileaders with block content report the block's position and rotation; one
                // without block content is marked invalid but, unlike the other invalid cases,
                // still reaches the closing steps of the constructor.
                ObjectId blockContentId = mleader.BlockContentId;
                if (!blockContentId.Equals(ObjectId.Null))
                {
                    this.Properties.Add(new PropertyData("Northing", mleader.BlockPosition.Y, PropertyDataType.Property));
                    this.Properties.Add(new PropertyData("Easting", mleader.BlockPosition.X, PropertyDataType.Property));
                    this.Properties.Add(new PropertyData("Elevation", mleader.BlockPosition.Z, PropertyDataType.Property));
                    this.Properties.Add(new PropertyData("Rotation Angle", mleader.BlockRotation, PropertyDataType.Property));
                    blockContentId = mleader.BlockContentId;
                    BlockTableRecord blockTableRecord = (BlockTableRecord)blockContentId.GetObject(OpenMode.ForRead);
                    // Attribute definitions in the content block are picked out by runtime class,
                    // then GetBlockAttribute yields the multileader's attribute for each, giving
                    // one AttributeReference per definition in block order.
                    RXClass attrDefClass = RXObject.GetClass(typeof(AttributeDefinition));
                    // The query is materialised once, so every enumeration below uses the same
                    // attribute objects for each attribute definition in the block.
                    IEnumerable<AttributeReference> attributeReferences = blockTableRecord.Cast<ObjectId>().Where(delegate(ObjectId id)
                    {
                        return id.ObjectClass == attrDefClass;
                    }).Select<ObjectId, AttributeReference>(new Func<ObjectId, AttributeReference>(mleader.GetBlockAttribute)).ToList();
                    try
                    {
                        // This query is lazy: it runs when string.Join below enumerates it, which
                        // happens inside the try and before the finally disposes the attributes.
                        // Only visible attributes take part in the grouping key.
                        IEnumerable<string> source = attributeReferences.Where<AttributeReference>((Func<AttributeReference, bool>)(attr => ((Entity)attr).Visible)).Select<AttributeReference, string>((Func<AttributeReference, string>)(attr => ((DBText)attr).TextString));
                        blockContentId = mleader.MLeaderStyle;
                        if (!blockContentId.Equals(ObjectId.Null))
                        {
                            blockContentId = mleader.MLeaderStyle;
                            using (MLeaderStyle mleaderStyle = blockContentId.GetObject(OpenMode.ForRead) as MLeaderStyle)
                            {
                                this.Name = mleaderStyle.Name;
                                // Example: style Tag with visible attribute texts A1 and B2 gives
                                // the key Tag A1 B2, so multileaders group by style plus shown
                                // text while Name stays just the style name.
                                this.GroupingKey = this.Name + " " + string.Join(" ", source);
                                this.Properties.Add(new PropertyData("Style Name", this.Name, PropertyDataType.Property));
                            }
                            // All attributes, hidden ones included, are added as entries, but only
                            // when the multileader has a style; with no style the row keeps the
                            // placeholder name and gets no attribute entries.
                            this.Properties.AddRange(attributeReferences.Select<AttributeReference, PropertyData>((Func<AttributeReference, PropertyData>)(attr => new PropertyData(attr.Tag, ((DBText)attr).TextString, PropertyDataType.AttributeReference))));
                        }
                    }
                    finally
                    {
                        // Disposing here, after both the grouping key and the attribute entries
                        // have read them, keeps the objects alive for both uses; the finally also
                        // runs if the style cannot be opened.
                        foreach (AttributeReference attributeReference in attributeReferences)
                            attributeReference.Dispose();
                    }
                }
                else
                    this.IsValid = false;
            }
            else if (dbObject is Hatch hatch)
            {
                // Area defaults to 0 when the hatch cannot compute it, so an Area entry is present
                // for every hatch.
                double num1 = 0.0;
                try
                {
                    num1 = hatch.Area;
                }
                catch
                {
                    //Don't care
                }
                this.Properties.Add(new PropertyData("Area", num1, PropertyDataType.Property));
                // Name is the pattern followed by the layer in parentheses, for example SOLID
                // (Walls).
                this.Name = string.Format("{0} ({1})", (object)hatch.PatternName, (object)hatch.Layer);
                this.Properties.Add(new PropertyData("Hatch Pattern", hatch.PatternName, PropertyDataType.Property));
                double patternScale = hatch.PatternScale;
                Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                ObjectId currentSpaceId = database.CurrentSpaceId;
                ObjectId blockModelSpaceId = SymbolUtilityServices.GetBlockModelSpaceId(database);
                // flag is true when the active document is working in model space.
                bool flag = currentSpaceId.Equals(blockModelSpaceId);
                // The reported scale is adjusted by the current annotation scale in two cases.
                // Example: with Cannoscale.Scale 0.5 and PatternScale 2, a non-annotative hatch in
                // model space reports 4, an annotative hatch outside model space reports 1, and
                // the other two combinations report 2 unchanged.
                if (hatch.Annotative == AnnotativeStates.False && flag)
                    patternScale /= hatch.Database.Cannoscale.Scale;
                if (hatch.Annotative != AnnotativeStates.False && !flag)
                    patternScale *= hatch.Database.Cannoscale.Scale;
                this.Properties.Add(new PropertyData("Hatch Pattern Scale", patternScale, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Hatch Pattern Type", hatch.PatternType.ToString(), PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Hatch Pattern Island Detection Style", hatch.HatchStyle.ToString(), PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Hatch Pattern Angle", hatch.PatternAngle, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Northing", hatch.Origin.Y, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Easting", hatch.Origin.X, PropertyDataType.Property));
                // Perimeter sums the lengths of all boundary loops, outer and inner; any failure
                // drops only the Perimeter entry and keeps everything added before it.
                try
                {
                    int numberOfLoops = hatch.NumberOfLoops;
                    double num2 = 0.0;
                    for (int index = 0; index < numberOfLoops; ++index)
                    {
                        HatchLoop loopAt = hatch.GetLoopAt(index);
                        hatch.LoopTypeAt(index);
                        double num3 = 0.0;
                        // Polyline loops are rebuilt into a temporary lightweight Polyline so its
                        // segment helpers can measure straight and arc pieces; the temporary is
                        // disposed after the loop and never added to a database.
                        if (loopAt.IsPolyline)
                        {
                            BulgeVertexCollection polyline = loopAt.Polyline;
                            using (Polyline polyline1 = new Polyline(((CollectionBase)polyline).Count))
                            {
                                for (int index1 = 0; index1 < ((CollectionBase)polyline).Count; ++index1)
                                {
                                    BulgeVertex bulgeVertex = polyline[index1];
                                    polyline1.AddVertexAt(index1, bulgeVertex.Vertex, bulgeVertex.Bulge, 1.0, 1.0);
                                }
                                for (int index2 = 0; index2 < ((CollectionBase)polyline).Count; ++index2)
                                {
                                    // A bulge within 1E-05 of zero is treated as a straight
                                    // segment; any larger bulge is measured as an arc.
                                    if (Math.Abs(polyline1.GetBulgeAt(index2)) <= 1E-05)
                                    {
                                        num3 += polyline1.GetLineSegmentAt(index2).Length;
                                    }
                                    else
                                    {
                                        Point2d vertex1 = polyline[index2].Vertex;
                                        // The modulo wraps the last vertex back to the first, so
                                        // the closing segment is considered too. Example: with 4
                                        // vertices, index 3 pairs vertex 3 with vertex 0.
                                        Point2d vertex = polyline[(index2 + 1) % ((CollectionBase)polyline).Count].Vertex;
                                        // An arc whose two ends coincide is skipped and adds no
                                        // length.
                                        if (!vertex1.Equals(vertex))
                                        {
                                            CircularArc3d arc = polyline1.GetArcSegmentAt(index2);
                                            num3 += ((Autodesk.AutoCAD.Geometry.Curve3d)arc).GetLength(((Curve3d) arc).GetParameterOf(arc.StartPoint), ((Curve3d) arc).GetParameterOf(arc.EndPoint), Tolerance.Global.EqualPoint);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Non-polyline loops hold 2D curves; each is measured over its full
                            // parameter interval, from lower to upper bound.
                            IEnumerable<Curve2d> objs = loopAt.Curves.OfType<Curve2d>();
                            foreach (Curve2d curve2d in objs)
                                num3 += curve2d.GetLength(curve2d.GetInterval().LowerBound, curve2d.GetInterval().UpperBound);
                        }
                        num2 += num3;
                    }
                    this.Properties.Add(new PropertyData("Perimeter", num2, PropertyDataType.Property));
                }
                catch
                {
                    //Don't care
                }
            }
            else if (dbObject is Line line)
            {
                // The same probe opens each curve branch below, so every curve either passes it or
                // leaves construction before any geometry entry is added.
                try
                {
                    //Invalidates if it throws an exception (invalid object)
                    var x = line.StartPoint.X;
                }
                catch
                {
                    this.IsValid = false;
                    return;
                }

                // 3D Length is the line's own length; 2D Length comes from a temporary Line built
                // from the endpoints passed through GetPoint2d and GetPoint3D, disposed right away
                // and never added to a database.
                this.Properties.Add(new PropertyData("3D Length", line.Length, PropertyDataType.Property));

                using (Autodesk.AutoCAD.DatabaseServices.Line line2d = new Autodesk.AutoCAD.DatabaseServices.Line(line.StartPoint.GetPoint2d().GetPoint3D(), line.EndPoint.GetPoint2d().GetPoint3D()))
                    this.Properties.Add(new PropertyData("2D Length", line2d.Length, PropertyDataType.Property));

                this.Properties.Add(new PropertyData("Northing", line.StartPoint.Y, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Easting", line.StartPoint.X, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Elevation", line.StartPoint.Z, PropertyDataType.Property));
                // Curve names come from GetLineBasedName, so curves on one layer with one
                // effective linetype share a Name and therefore a group.
                this.Name = this.GetLineBasedName(line);
            }
            else if (dbObject is Polyline polyline)
            {
                try
                {
                    //Invalidates if it throws an exception (invalid object)
                    var x = polyline.StartPoint.X;
                }
                catch
                {
                    this.IsValid = false;
                    return;
                }

                try
                {
                    //Invalidates if it throws an exception (invalid object)
                    var x = polyline.StartPoint.X;
                }
                catch
                {
                    this.IsValid = false;
                    return;
                }
                // For lightweight polylines the Length property is stored as 2D Length; no 3D
                // Length entry is added.
                this.Properties.Add(new PropertyData("2D Length", polyline.Length, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Area", polyline.Area, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Northing", polyline.StartPoint.Y, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Easting", polyline.StartPoint.X, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Elevation", polyline.StartPoint.Z, PropertyDataType.Property));
                this.Name = this.GetLineBasedName(polyline);
            }
            else if (dbObject is Polyline2d polyline2d)
            {
                try
                {
                    //Invalidates if it throws an exception (invalid object)
                    var x = polyline2d.StartPoint.X;
                }
                catch
                {
                    this.IsValid = false;
                    return;
                }

                try
                {
                    //Invalidates if it throws an exception (invalid object)
                    var x = polyline2d.StartPoint.X;
                }
                catch
                {
                    this.IsValid = false;
                    return;
                }
                // Same entries as the lightweight polyline branch, read from the 2D polyline.
                this.Properties.Add(new PropertyData("2D Length", polyline2d.Length, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Area", polyline2d.Area, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Northing", polyline2d.StartPoint.Y, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Easting", polyline2d.StartPoint.X, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Elevation", polyline2d.StartPoint.Z, PropertyDataType.Property));
                this.Name = this.GetLineBasedName(polyline2d);
            }
            else if (dbObject is Polyline3d polyline3d)
            {
                try
                {
                    //Invalidates if it throws an exception (invalid object)
                    var x = polyline3d.StartPoint.X;
                }
                catch
                {
                    this.IsValid = false;
                    return;
                }
                // 3D polylines get a 3D Length entry instead of 2D Length and Area.
                this.Properties.Add(new PropertyData("3D Length", polyline3d.Length, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Northing", polyline3d.StartPoint.Y, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Easting", polyline3d.StartPoint.X, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Elevation", polyline3d.StartPoint.Z, PropertyDataType.Property));
                this.Name = this.GetLineBasedName(polyline3d);
            }
            else if (dbObject is FeatureLine)
            {
                FeatureLine featureline = dbObject as FeatureLine;

                try
                {
                    //Invalidates if it throws an exception (invalid object)
                    var x = featureline.StartPoint.X;
                }
                catch
                {
                    this.IsValid = false;
                    return;
                }
                // Feature lines supply both lengths directly, plus area, position, site and style.
                this.Properties.Add(new PropertyData("2D Length", featureline.Length2D, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("3D Length", featureline.Length3D, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Area", featureline.Area, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Northing", featureline.StartPoint.Y, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Easting", featureline.StartPoint.X, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Elevation", featureline.StartPoint.Z, PropertyDataType.Property));
                this.Name = this.GetLineBasedName(featureline);
                this.Properties.Add(new PropertyData("Object Name", featureline.Name, PropertyDataType.Property));
                // Raw Description and Full Description both hold the single Description value, so
                // either column shows it.
                this.Properties.Add(new PropertyData("Raw Description", featureline.Description, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Full Description", featureline.Description, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Object Name", featureline.Name, PropertyDataType.Property));
                // Site and style are each optional; a null id leaves the matching entries out.
                ObjectId siteId = featureline.SiteId;
                if (!siteId.Equals(ObjectId.Null))
                {
                    siteId = featureline.SiteId;
                    using (Autodesk.Civil.DatabaseServices.Site site = siteId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Site)
                        this.Properties.Add(new PropertyData("Site Name", site.Name, PropertyDataType.Property));
                }
                siteId = featureline.StyleId;
                if (!siteId.Equals(ObjectId.Null))
                {
                    siteId = featureline.StyleId;
                    using (Autodesk.Civil.DatabaseServices.Styles.StyleBase styleBase = siteId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.StyleBase)
                        this.AddStyleProperties(styleBase);
                }
            }
            else if (dbObject is ParcelSegment segment)
            {
                try
                {
                    //Invalidates if it throws an exception (invalid object)
                    var x = segment.StartPoint.X;
                }
                catch
                {
                    this.IsValid = false;
                    return;
                }
                // Raw and Full Description both take the segment's Description; the position
                // entries are wrapped separately so a failure there leaves them out without
                // invalidating the row.
                this.Properties.Add(new PropertyData("Area", segment.Area, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Raw Description", segment.Description, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Full Description", segment.Description, PropertyDataType.Property));
                try
                {
                    this.Properties.Add(new PropertyData("Northing", segment.StartPoint.Y, PropertyDataType.Property));
                    this.Properties.Add(new PropertyData("Easting", segment.StartPoint.X, PropertyDataType.Property));
                    this.Properties.Add(new PropertyData("Elevation", segment.StartPoint.Z, PropertyDataType.Property));
                }
                catch
                {
                    //Don't care
                }
                // Length is the difference between the distances at the end and start parameters.
                // Example: distances 0 and 42.5 give a 2D Length of 42.5.
                this.Properties.Add(new PropertyData("2D Length", segment.GetDistanceAtParameter(segment.EndParam) - segment.GetDistanceAtParameter(segment.StartParam), PropertyDataType.Property));
                this.Name = this.GetLineBasedName(segment);
                ObjectId styleId = segment.StyleId;
                if (!styleId.Equals(ObjectId.Null))
                {
                    styleId = segment.StyleId;
                    using (Autodesk.Civil.DatabaseServices.Styles.StyleBase styleBase = styleId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.StyleBase)
                    {
                        this.AddStyleProperties(styleBase);
                        if (styleBase is ParcelStyle)
                            _ = (styleBase as ParcelStyle).GetDisplayStylePlan(ParcelDisplayStyleType.Boundary).Layer;
                    }
                }
            }
            else if (dbObject is Alignment align)
            {
                try
                {
                    //Invalidates if it throws an exception (invalid object)
                    var x = align.StartPoint.X;
                }
                catch
                {
                    this.IsValid = false;
                    return;
                }
                // Alignments get 2D Length, Area and a start point but no Elevation entry, so the
                // Elevation accessor returns null for them.
                this.Properties.Add(new PropertyData("2D Length", align.Length, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Area", align.Area, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Northing", align.StartPoint.Y, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Easting", align.StartPoint.X, PropertyDataType.Property));
                this.Name = this.GetLineBasedName(align);
                this.Properties.Add(new PropertyData("Raw Description", align.Description, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Full Description", align.Description, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Object Name", align.Name, PropertyDataType.Property));
                ObjectId siteId = align.SiteId;
                if (!siteId.Equals(ObjectId.Null))
                {
                    siteId = align.SiteId;
                    using (Autodesk.Civil.DatabaseServices.Site site = siteId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Site)
                        this.Properties.Add(new PropertyData("Site Name", site.Name, PropertyDataType.Property));
                }
                siteId = align.StyleId;
                if (!siteId.Equals(ObjectId.Null))
                {
                    siteId = align.StyleId;
                    using (Autodesk.Civil.DatabaseServices.Styles.StyleBase styleBase = siteId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.StyleBase)
                        this.AddStyleProperties(styleBase);
                }
            }
            else if (dbObject is PointGroup pointGroupObject)
                this.Name = pointGroupObject.Name;
            else if (dbObject is Site siteObject)
                this.Name = siteObject.Name;
            else if (dbObject is Solid3d)
            {
                // Solids are named by their layer. A ByLayer material is resolved through the
                // layer record's material; otherwise the solid's own material name is stored.
                Solid3d s3d = dbObject as Solid3d;

                this.Name = s3d.Layer;
                if (s3d.Material == "ByLayer")
                {
                    using (LayerTableRecord ltr = s3d.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                    {
                        using (Material mtr = ltr.MaterialId.GetObject(OpenMode.ForRead) as Material)
                        {
                            this.Properties.Add(new PropertyData("Material", mtr.Name, PropertyDataType.Property));
                        }
                    }
                }
                else
                {
                    this.Properties.Add(new PropertyData("Material", s3d.Material, PropertyDataType.Property));
                }
                // Position is the centroid from MassProperties rather than an insertion point, and
                // Volume comes from the same call.
                this.Properties.Add(new PropertyData("Volume", s3d.MassProperties.Volume, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Northing", s3d.MassProperties.Centroid.Y, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Easting", s3d.MassProperties.Centroid.X, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Elevation", s3d.MassProperties.Centroid.Z, PropertyDataType.Property));
            }
            else if (dbObject is Parcel)
            {
                var parcel = dbObject as Parcel;
                // The parcel's site is reached through the COM object: its Parent property is read
                // by reflection and turned back into an ObjectId with FromAcadObject.
                ObjectId idSafe = DBObject.FromAcadObject(parcel.AcadObject.GetType().InvokeMember("Parent", System.Reflection.BindingFlags.GetProperty, null, parcel.AcadObject, null));
                Site site = idSafe.GetObject(OpenMode.ForRead) as Site;
                // Example: style Standard on site Lots gives Standard (Site: Lots).
                this.Name = parcel.StyleName + " (Site: " + site.Name + ")";
                this.Properties.Add(new PropertyData("Site Name", site.Name, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Object Name", parcel.Name, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Full Description", parcel.Description, PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Raw Description", parcel.Description, PropertyDataType.Property));
                using (Autodesk.Civil.DatabaseServices.Styles.ParcelStyle parcelStyle = parcel.StyleId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.ParcelStyle)
                {
                    this.Properties.Add(new PropertyData("Style Name", parcelStyle.Name, PropertyDataType.Property));
                    this.Properties.Add(new PropertyData("Style Description", parcelStyle.Description, PropertyDataType.Property));
                }
                this.Properties.Add(new PropertyData("Parcel Number", parcel.Number, PropertyDataType.Property));
                // Perimeter is the distance difference between the end and start parameters,
                // computed the same way as a parcel segment's length.
                this.Properties.Add(new PropertyData("Perimeter", parcel.GetDistanceAtParameter(parcel.EndParam) - parcel.GetDistanceAtParameter(parcel.StartParam), PropertyDataType.Property));
                this.Properties.Add(new PropertyData("Area", parcel.Area, PropertyDataType.Property));

                //Gather UDPs
                AeccDatabase db = new AeccDatabaseClass();
                // User-defined property values are read through the COM land API: a COM database
                // is initialised from this drawing and the parcel is looked up by its old id
                // pointer.
                db.Init(parcel.Database.AcadDatabase as AcadDatabase);
                AeccParcel aeccParcel = db.ObjectIdToObject(parcel.ObjectId.OldIdPtr.ToInt64()) as AeccParcel;

                //This block of code gets all of the UDP Classifications,
                //Filters to just the Parcel-based UDPs, gets all of the UDPs
                //In those UDP Classifications, converts the ObjectId of the Parcel
                //into the proper, corresponding Parcel, and gets all of the
                //UPD values for that Parcel
                var udpClassesParcelOnly =
                    from udpClass in db.ParcelUserDefinedPropertyClassifications.OfType<AeccUserDefinedPropertyClassification>().ToArray()
                    from udp in udpClass.UserDefinedProperties.OfType<AeccUserDefinedProperty>()
                    select udp;

                // Each UDP value is read by name and turned into text first; a failure skips that
                // UDP only, and a null value becomes an empty string.
                foreach (var udp in udpClassesParcelOnly.ToArray())
                {
                    string value;
                    try
                    {
                        value = aeccParcel.GetUserDefinedPropertyValue(udp.Name)?.ToString() ?? string.Empty;
                    }
                    catch { continue; } //Sometimes parcels return errors
                    // The stored type depends on the declared field type and whether the text
                    // parses. Example: 12 on a Long field is stored as int 12; 12.5 on a Long
                    // field fails the int parse and, since Long is not String, becomes double
                    // 12.5; 007 on a String field stays the text 007. An unreadable field type is
                    // treated as Long.
                    PropertyDataType type = PropertyDataType.UserDefinedProperty;
                    AeccUDPPropertyFieldType fieldType;
                    try
                    {
                        fieldType = udp.PropertyFieldType;
                    }
                    catch { fieldType = AeccUDPPropertyFieldType.aeccUDPFieldTypeLong; }

                    int intValue;
                    double dblValue;
                    if (fieldType == AeccUDPPropertyFieldType.aeccUDPFieldTypeLong && int.TryParse(value, out intValue))
                    {
                        this.Properties.Add(new PropertyData(udp.Name, intValue, type));
                    }
                    else if (fieldType != AeccUDPPropertyFieldType.aeccUDPFieldTypeString && double.TryParse(value, out dblValue))
                    {
                        this.Properties.Add(new PropertyData(udp.Name, dblValue, type));
                    }
                    else
                    {
                        this.Properties.Add(new PropertyData(udp.Name, value, type));
                    }
                }
            }
            else
                throw new InvalidOperationException("The object type is not supported.");
            // Reached by every branch that did not return early; keeps a multileader's composite
            // key and otherwise groups by Name.
            this.GroupingKey = this.GroupingKey ?? this.Name;
            // The Object entry repeats the final Name so it can be looked up like any other
            // property.
            this.Properties.Add(new PropertyData("Object", this.Name, PropertyDataType.Property));
        }

        /// <summary>
        /// Each accessor looks up one display name among Property entries and returns null when it
        /// is missing; the names must match the strings used when adding entries in the
        /// constructor.
        /// </summary>
        public string LayerName => this.GetStringPropertyValue("Layer", PropertyDataType.Property);
        public string LayerDescription => this.GetStringPropertyValue("Layer Description", PropertyDataType.Property);
        public string RawDescription => this.GetStringPropertyValue("Raw Description", PropertyDataType.Property);
        public string FullDescription => this.GetStringPropertyValue("Full Description", PropertyDataType.Property);
        public string StyleName => this.GetStringPropertyValue("Style Name", PropertyDataType.Property);
        public string StyleDescription => this.GetStringPropertyValue("Style Description");
        /// <summary>
        /// The numeric accessors also return null when the entry exists but is not numeric.
        /// </summary>
        public double? Area => this.GetDoublePropertyValue("Area", PropertyDataType.Property);
        public string LinetypeName => this.GetStringPropertyValue("Linetype", PropertyDataType.Property);
        public double? Length2D => this.GetDoublePropertyValue("2D Length", PropertyDataType.Property);
        public double? Length3D => this.GetDoublePropertyValue("3D Length", PropertyDataType.Property);
        public string HatchPatternName => this.GetStringPropertyValue("Hatch Pattern", PropertyDataType.Property);
        public string Material => this.GetStringPropertyValue("Material", PropertyDataType.Property);
        public double? Volume => this.GetDoublePropertyValue("Volume", PropertyDataType.Property);
        public double? Northing => this.GetDoublePropertyValue("Northing", PropertyDataType.Property);
        public double? Elevation => this.GetDoublePropertyValue("Elevation", PropertyDataType.Property);
        public double? Easting => this.GetDoublePropertyValue("Easting", PropertyDataType.Property);
        /// <summary>
        /// The double is cast to int, so any fractional part is truncated; a missing or non-numeric
        /// entry gives null.
        /// </summary>
        public int? ParcelNumber=> (int?)this.GetDoublePropertyValue("Parcel Number", PropertyDataType.Property);
        public string SiteName => this.GetStringPropertyValue("Site Name");
        public double? Perimeter => this.GetDoublePropertyValue("Perimeter", PropertyDataType.Property);
        public double? RotationAngle => this.GetDoublePropertyValue("Rotation Angle", PropertyDataType.Property);
        public string ObjectName => this.GetStringPropertyValue("Object Name", PropertyDataType.Property);

        /// <summary>
        /// Looks up entries within the Additional mask by display name and returns their cleaned
        /// text, or an empty string when none matches.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                return this.GetCleanedPropertyValue(propertyName, PropertyDataType.Additional);
            }
        }

        /// <summary>
        /// Maps a column position to a header name through the owner settings reached via
        /// InfoGroup, so InfoGroup must be assigned before this is used.
        /// </summary>
        public string this[int index]
        {
            get
            {
                string propertyName = InfoGroup.OwnerFilter.OwnerSettings.GetAdditionalColumnHeaders()[index];
                return this.GetCleanedPropertyValue(propertyName, PropertyDataType.Additional);
            }
        }

        /// <summary>
        /// Pointless property allows us to access strings, doubles and nullable ints
        /// directly from objects (for DataGrid sorting/grouping), without losing
        /// our Indexer
        /// </summary>
        public DBObjectInfo AdditionalPropertyIndexer { get; }

        /// <summary>
        /// Returns the entry's StringValue, or defaultValue when no entry matches or its
        /// StringValue is null.
        /// </summary>
        internal string GetStringPropertyValue(string propertyName, PropertyDataType type = PropertyDataType.Property, string defaultValue = null)
        {
            PropertyData propertyData = this.GetPropertyData(propertyName, type ); 
            return propertyData?.StringValue ?? defaultValue;
        }

        /// <summary>
        /// Non-numeric entries are treated like missing ones and return defaultValue, which is null
        /// unless the caller passes one.
        /// </summary>
        internal double? GetDoublePropertyValue(string propertyName, PropertyDataType type = PropertyDataType.Property, double? defaultValue = new double?())
        {
            PropertyData propertyData = this.GetPropertyData(propertyName, type);
            return propertyData == null || !propertyData.IsNumeric ? defaultValue : new double?(propertyData.DoubleValue);
        }

        /// <summary>
        /// Produces grid text: missing entries become an empty string, numbers flagged
        /// FormatAsDouble use two decimals, and other numbers are truncated to an integer. Example:
        /// 3.14159 gives 3.14 with FormatAsDouble set and 3 otherwise.
        /// </summary>
        internal string GetCleanedPropertyValue(string propertyName, PropertyDataType type = PropertyDataType.Property)
        {
            PropertyData propertyData = this.GetPropertyData(propertyName, type);
            if (propertyData == null)
                return string.Empty;
            else if (propertyData.IsNumeric)
            {
                if (propertyData.FormatAsDouble)
                    return propertyData.DoubleValue.ToString("F2");
                else
                    return ((int)propertyData.DoubleValue).ToString();
            }

            else
                return propertyData.StringValue;
        }

        /// <summary>
        /// The type argument acts as a flag mask: an entry matches when its own Type is contained
        /// in the mask and its display name is an exact, case-sensitive match. The first match in
        /// insertion order is returned, or null.
        /// </summary>
        internal PropertyData GetPropertyData(string propertyName, PropertyDataType type = PropertyDataType.Property)
        {
            return this.Properties.FirstOrDefault<PropertyData>((Func<PropertyData, bool>)(p => type.HasFlag((Enum)p.Type) && p.PropertyDisplayName.Equals(propertyName)));
        }

        /// <summary>
        /// Builds a new list on every read, holding each entry whose Type falls within the
        /// Additional mask.
        /// </summary>
        internal List<PropertyData> AdditionalPropertyData
        {
            get
            {
                return this.Properties.Where<PropertyData>((Func<PropertyData, bool>)(p => PropertyDataType.Additional.HasFlag((Enum)p.Type))).ToList<PropertyData>();
            }
        }

        /// <summary>
        /// Example: a Dashed linetype on layer Roads gives Dashed (Roads); ByLayer is first
        /// replaced with the layer's linetype.
        /// </summary>
        private string GetLineBasedName(Entity lineBasedEntity)
        {
            return this.GetLinetypeName(lineBasedEntity) + " (" + lineBasedEntity.Layer + ")";
        }

        /// <summary>
        /// Only the exact text ByLayer is resolved; any other value, ByBlock included, is returned
        /// as stored.
        /// </summary>
        private string GetLinetypeName(Entity lineBasedEntity)
        {
            string name = lineBasedEntity.Linetype;
            if (string.Equals(name, "ByLayer"))
                name = this.Layer.LinetypeName;
            return name;
        }

        /// <summary>
        /// Formats the effective RGB as R-G-B, for example 255-0-0, reading the layer color when
        /// the entity color is ByLayer.
        /// </summary>
        private string GetLinetypeColor(Entity entity)
        {
            System.Drawing.Color colorValue = entity.Color.IsByLayer ? this.Layer.Color.ColorValue : entity.Color.ColorValue;
            return $"{colorValue.R}-{colorValue.G}-{colorValue.B}";
        }

        /// <summary>
        /// Returns the ToString text of either the layer's or the entity's lineweight, depending on
        /// whether the entity uses ByLayer.
        /// </summary>
        private string GetLineWeight(Entity lineBasedEntity)
        {
            if (lineBasedEntity.LineWeight == LineWeight.ByLayer)
                return this.Layer.LineWeight.ToString();
            else
                return lineBasedEntity.LineWeight.ToString();
        }

        /// <summary>
        /// Shared by the COGO point, feature line, parcel segment and alignment branches; these
        /// entries feed the StyleName and StyleDescription accessors.
        /// </summary>
        private void AddStyleProperties(StyleBase style)
        {
            this.Properties.Add(new PropertyData("Style Name", style.Name, PropertyDataType.Property));
            this.Properties.Add(new PropertyData("Style Description", style.Description, PropertyDataType.Property));
        }

        private bool _IsSelected;
        /// <summary>
        /// Plain selection state with no change notification; the IsChecked setter reads it on
        /// sibling rows to decide which ones follow a check change.
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; }
        }

        private bool? _IsChecked = true;
        /// <summary>
        /// Three-state check box value that starts checked.
        /// </summary>
        public bool? IsChecked 
        {
            get { return _IsChecked; }
            set
            {
                bool? oldValue = _IsChecked;
                bool? newValue = value;
                // Null counts as different from false even though both default to false. Example:
                // false to null changes HasValue and passes; true to true is ignored, so nothing
                // propagates or notifies.
                if (oldValue.GetValueOrDefault() != newValue.GetValueOrDefault() || oldValue.HasValue != newValue.HasValue)
                {
                    _IsChecked = value;
                    //Potential protection against recursion here, if this._ObjectType == null then all of our LH TreeView
                    //Is COMPLETELY disposed and setting more child checkboxes is going to break the last selected LH tree view node
                    if (_ObjectType != null)
                    {
                        //Warning, this foreach statement executes 2N times (N = count of selected rows on grid)
                        //so when large object sets are loaded it takes a long time
                        foreach(DBObjectInfo nextObject in InfoGroup.Objects)
                        {
                            if (nextObject.IsSelected)
                            {
                                // Siblings are updated through SafeSetIsChecked, which skips this
                                // setter's propagation, so each sibling notifies its binding
                                // without looping over the group again.
                                nextObject.SafeSetIsChecked(value);
                            }
                        }
                        // After the siblings are set, the group is passed the new value.
                        InfoGroup.ChildCheckedChanged(value);
                    }
                    this.RaisePropertyChanged("IsChecked");
                }
            }
        }

        /// <summary>
        /// Sets the backing field and notifies without comparing or propagating; used for sibling
        /// rows during propagation.
        /// </summary>
        private void SafeSetIsChecked(bool? value)
        {
            _IsChecked = value;
            RaisePropertyChanged("IsChecked");
        }

        /// <summary>
        /// Owning group, set from within the assembly; the IsChecked setter and the integer indexer
        /// both dereference it.
        /// </summary>
        public DBObjectInfoGroup InfoGroup { get; internal set; }
    }
}
