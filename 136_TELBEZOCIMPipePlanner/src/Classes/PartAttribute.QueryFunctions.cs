/*
 * Maps each query attribute of a Civil 3D pipe-network part to a delegate that reads one value
 * from a drawing object and returns it as a string. The static arrays hold ready-made entries.
 * Most pipe and structure entries read a typed property and format it through Extensions helpers.
 * Others evaluate the custom property named after the attribute. QueryAttributeValue is the one
 * entry point: it checks the object type, calls Transform with the attribute name, and logs when
 * the type is wrong or no value results. Nothing here writes to the drawing.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Utilities;
using TELBEZO.Util.LoggingTools;
using System;

namespace TELBEZO.CIM.PipePlanner.Classes;

/// <summary>
/// Holds query functions for Part attributes.
/// </summary>
/// <remarks>
/// Should only retrieve data from C3D, and should not alter data.
/// </remarks>
public class PartAttribute(QueryAttribute attribute, AttributeScope scope, string applyScope, AttributeScope table, Func<DBObject, Transaction, string, string> transform)
{
    /// <summary>
    /// Create and initialize a new instance of the <see cref="PartAttribute"/> class.
    /// </summary>
    /// <param name="attribute"> The query attribute to store. </param>
    public PartAttribute(QueryAttribute attribute) : this(attribute, AttributeScope.Part, "ALL", AttributeScope.Part, (dbObject, ts, attrName) =>
    {
        // Starts as null, so a non-Part object, or a part whose custom property lookup finds
        // nothing, makes the delegate return null.
        object value = null;

        // single part
        if (dbObject is Part part)
        {
            // The null-conditional means Evaluate runs only when a custom property with the
            // attribute's name exists. Only its third out argument is kept as the value.
            part.CustomPropertyValue(attribute.ToString())?.Evaluate(out _, out _, out value);
        }

        // A missing value stays null rather than becoming an empty string, so QueryAttributeValue
        // treats it as a miss and logs a warning.
        return value == null ? null : value.ToString();
    }) { }
    /// <summary>
    /// Builds a chain with Part scope and apply scope ALL. It starts from the part's description or
    /// subtype, falls back to the custom property, then passes the string through each supplied
    /// transform in turn.
    /// </summary>
    public PartAttribute(QueryAttribute attribute, params Func<DBObject, Transaction, string, string>[] transforms) : this(attribute, AttributeScope.Part, "ALL", AttributeScope.Part, (dbObject, ts, attrName) =>
    {
        // Objects that are not a Part skip the lookup and the transforms entirely.
        if (dbObject is Part part)
        {
            // attrName is what QueryAttributeValue passes, QueryAttribute.ToString(). For PARTSIZE
            // the names differ, so the part's subtype is read first. Only PARTDESCRIPTION reads
            // the description.
            object value = attrName == QueryAttribute.PARTDESCRIPTION.ToString() ? part.PartDescription : part.PartSubType;

            // single part
            if (value == null) part.CustomPropertyValue(attribute.ToString())?.Evaluate(out _, out _, out value);

            // A null here is handed to the transforms as null, not as an empty string.
            var str = value == null ? null : value.ToString();

            // With an empty transforms array, the lookup string is returned unchanged.
            for( var i = 0; i <  transforms.Length; i++ )
            {
                // Each transform receives the previous string as its third argument, not the
                // attribute name. The CIM2020 lambdas ignore that argument and read dbObject
                // again. For PARTSIZE, the subtype found above is therefore replaced by
                // PartSizeName.
                str = transforms[i](dbObject, ts, str);
            }

            // The result is whatever the last transform returned, and may be null.
            return str;
        }
        else
        {
            // A null return here always leads QueryAttributeValue to log a warning.
            return null;
        }
        
    })
    { }
    /// <summary>
    /// Same custom-property lookup as the single-argument constructor, but the caller sets
    /// ApplyScope, such as "PIPE" in CIM2020.
    /// </summary>
    public PartAttribute(QueryAttribute attribute, string applyScope) : this(attribute, AttributeScope.Part, applyScope, AttributeScope.Part, (dbObject, ts, attrName) =>
    {
        // Stays null when dbObject is not a Part.
        object value = null;

        // single part
        if (dbObject is Part part)
        {
            // Looks up the custom property by the enum's name, the same way as the single-argument
            // constructor.
            part.CustomPropertyValue(attribute.ToString())?.Evaluate(out _, out _, out value);
        }

        // Null is kept so that the caller can tell a missing value from an empty one.
        return value == null ? null : value.ToString();
    })
    { }
    /// <summary>
    /// The query attribute is left at its default and the transform always returns null, so this entry only
    /// carries table and column metadata. QueryAttributeValue on it will always log a warning. The
    /// tableName argument is used as the Table scope, while TableName is fixed below.
    /// </summary>
    public PartAttribute(AttributeScope tableName, string columnName) : this(default(QueryAttribute), AttributeScope.Structure, "ALL", tableName, (dbObject, ts, attrName) =>
    {
        // Ignores every argument, so any query through this entry yields null.
        return null;
    })
    {
        // Set after the chained constructor runs, regardless of the tableName argument.
        TableName = "NetworkInfo";
        // Among the constructors here, only this one assigns ColumnName; elsewhere it stays null.
        ColumnName = columnName;
    }
    /// <summary>
    /// Generic part attributes.
    /// </summary>
    public static PartAttribute[] DefaultPartAttributes { get; } =
    [
        new PartAttribute(QueryAttribute.INSERTIONPOINTELEVATION),
        new PartAttribute(QueryAttribute.INSERTIONPOINTNORTHING),
        new PartAttribute(QueryAttribute.INSERTIONPOINTEASTING),
    ];
    /// <summary>
    /// C:C3D_CIVIL_PART attributes.
    /// </summary>
    public static PartAttribute[] PartAttributes { get; } =
    [
        new (QueryAttribute.SOURCEINDEX),
        new (QueryAttribute.RUNID),
        new (QueryAttribute.RUNDATE),
        new (QueryAttribute.EDITDATE),
    ];

    /// <summary>
    /// Storage schema object properties.
    /// </summary>
    public static PartAttribute[] CIM2020 { get; } = [
        new PartAttribute(QueryAttribute.GUID),
        new PartAttribute(QueryAttribute.PIPENUMBER, "PIPE"),
        new PartAttribute(QueryAttribute.STARTPOINTELEVATION, "PIPE"),
        new PartAttribute(QueryAttribute.ENDPOINTELEVATION, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            // Lowers the centerline end elevation by half the inner height. For example,
            // EndPoint.Z 10.0 and InnerHeight 0.6 give 9.7 before unit formatting.
            // STARTPOINTELEVATION instead goes through the custom-property lookup.
            if (dbObject is Pipe pipe)
                return Extensions.ToElevationUnit(pipe.EndPoint.Z - pipe.InnerHeight / 2d);

            // Non-pipe objects get an empty string, not null, so QueryAttributeValue logs no
            // warning for them.
            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.STARTPOINTEASTING, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            // The coordinate entries read X as easting and Y as northing from the pipe's start or
            // end point.
            if (dbObject is Pipe pipe)
                return Extensions.ToCoordinateUnit(pipe.StartPoint.X);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.STARTPOINTNORTHING, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToCoordinateUnit(pipe.StartPoint.Y);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.ENDPOINTEASTING, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToCoordinateUnit(pipe.EndPoint.X);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.ENDPOINTNORTHING, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToCoordinateUnit(pipe.EndPoint.Y);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.MINCOVER, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            // Cover values go through the distance formatter, while elevations above use the
            // elevation formatter.
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.MinimumCover);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.MAXCOVER, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.MaximumCover);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.TOTALLENGTH, "PIPE"),
        new PartAttribute(QueryAttribute.HORIZONTALLENGTH, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            // The four length entries differ only in the property read: horizontal or 3D, and
            // center-to-center or to the inside edge.
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.Length2DCenterToCenter);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.SLOPELENGTH, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.Length3DCenterToCenter);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.EDGELENGTH, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.Length2DToInsideEdge);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.EDGESLOPELENGTH, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.Length3DToInsideEdge);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.STARTCOVER, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.CoverOfStartPoint);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.ENDCOVER, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.CoverOfEndpoint);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.HOLDCRITERION, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            // The enum's member name is returned as is, with no unit formatting.
            if (dbObject is Pipe pipe)
                return pipe.HoldOnResizeType.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.HYDRAULICGRADEUPSTREAM, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.HydraulicGradeLineUp);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.HYDRAULICGRADEDOWNSTREAM, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.HydraulicGradeLineDown);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.ENERGYGRADEUPSTREAM, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.EnergyGradeLineUp);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.ENERGYGRADEDOWNSTREAM, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.EnergyGradeLineDown);

            // Unlike its neighbours, a non-pipe object yields null here, so QueryAttributeValue
            // logs a warning for it.
            return null;
        }),
        new PartAttribute(QueryAttribute.FLOWRATEHYDRAULIC, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            // FlowRate, JunctionLoss and ReturnPeriod use plain ToString, with no unit helper
            // applied.
            if (dbObject is Pipe pipe)
                return pipe.FlowRate.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.DYNAMICLOSS, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return pipe.JunctionLoss.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.RETURNPERIOD, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return pipe.ReturnPeriod.ToString();

            return string.Empty;
        }),

        new PartAttribute(QueryAttribute.PARTTYPE, (dbObject, ts, attrName) => (dbObject as Part).PartType.ToString()),
        new PartAttribute(QueryAttribute.PARTSUBTYPE, (dbObject, ts, attrName) => (dbObject as Part).PartSubType),
        new PartAttribute(QueryAttribute.PARTDESCRIPTION, (dbObject, ts, attrName) => (dbObject as Part).PartDescription)
        {
            PropertyName = "PartSubType"
        },
        new PartAttribute(QueryAttribute.PARTSIZE, (dbObject, ts, attrName) => (dbObject as Part).PartSizeName),
        new PartAttribute(QueryAttribute.SHAPETYPE, AttributeScope.Part, "PIPE", AttributeScope.Part, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return pipe.CrossSectionalShape.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.MINWALLTHICKNESS, (dbObject, ts, attrName) => Extensions.ToDimensionUnit((dbObject as Part).WallThickness).ToString()),

        new PartAttribute(QueryAttribute.DIAMETER, (dbObject, ts, attrName) =>
        {
            // The part-data field is looked up by a numeric context code and passed whole to the
            // distance formatter. HEIGHT, WIDTH and WALLTHICKNESS instead print the field's Value
            // directly.
            if (dbObject is Pipe pipe)
                return Extensions.ToDistanceUnit(pipe.PartData.GetDataFieldBy((PartContextType)405));

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.HEIGHT, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return pipe.PartData.GetDataFieldBy((PartContextType)406).Value.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.WIDTH, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return pipe.PartData.GetDataFieldBy((PartContextType)407).Value.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.WALLTHICKNESS, (dbObject, ts, attrName) =>
        {
            if (dbObject is Pipe pipe)
                return pipe.PartData.GetDataFieldBy((PartContextType)408).Value.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.MERGEDIAMETER, (dbObject, ts, attrName) =>
        {
            // Uses the dimension formatter on the part-data field, like MINWALLTHICKNESS and
            // HOLEDIAMETER.
            if (dbObject is Pipe pipe)
                return Extensions.ToDimensionUnit(pipe.PartData.GetDataFieldBy((PartContextType)401));

            return string.Empty;
        }),

        new PartAttribute(QueryAttribute.RIMELEVATION, (dbObject, ts, attrName) =>
        {
            // These structure entries use the transform-chain constructor, so the subtype lookup
            // runs first and this lambda's result replaces it.
            if (dbObject is Structure structure)
                return Extensions.ToElevationUnit(structure.SurfaceElevationAtInsertionPoint);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.RIMTIEDIRECTION, (dbObject, ts, attrName) =>
        {
            // Rotation is scaled by PropUnitConverter.RadiansToDegrees and printed with plain
            // ToString, not through an Extensions formatter.
            if (dbObject is Structure structure)
                return (structure.Rotation * PropUnitConverter.RadiansToDegrees).ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.OFFSET, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return Extensions.ToDistanceUnit(structure.Offset);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.STATION, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return Extensions.ToStationUnit(structure.Station);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.NORTHING, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return Extensions.ToCoordinateUnit(structure.Northing);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.EASTING, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return Extensions.ToCoordinateUnit(structure.Easting);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.NUMBEROFPIPES, (dbObject, ts, attrName) =>
        {
            // The count of connected pipes is printed as a plain integer.
            if (dbObject is Structure structure)
                return structure.ConnectedPipesCount.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.NODERIMELEVATION, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return Extensions.ToElevationUnit(structure.RimElevation);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.SURFACEADJUSTMENT, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return Extensions.ToElevationUnit(structure.SurfaceAdjustmentValue);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.AUTOADJUSTMENT, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return structure.AutomaticRimSurfaceAdjustment.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.SUMPELEVATION, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return Extensions.ToElevationUnit(structure.SumpElevation);

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.SUMPDEPTH, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return structure.SumpDepth.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.CONTROLSUMP, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return structure.ControlSumpBy.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.FLOWRATENODE),
        new PartAttribute(QueryAttribute.PARTNUMBER, (dbObject, ts, attrName) =>
        {
            // Every lowercase "e" is stripped from the field's text, while uppercase "E" is kept.
            if (dbObject is Structure st)
                return st.PartData.GetDataFieldBy((PartContextType)500).Value.ToString().Replace("e", "");

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.HOLEDIAMETER, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return Extensions.ToDimensionUnit(structure.PartData.GetDataFieldBy((PartContextType)530));

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.OUTERSHAPESECTIONHEIGHT, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return Extensions.ToDistanceUnit(structure.PartData.GetDataFieldBy((PartContextType)505));

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.POINTSHAPE, (dbObject, ts, attrName) =>
        {
            // POINTSHAPE, GUTTERSHAPE and BENCHOPTION return the raw field value's text without
            // unit formatting.
            if (dbObject is Structure structure)
                return structure.PartData.GetDataFieldBy((PartContextType)514).Value.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.GUTTERSHAPE, (dbObject, ts, attrName) =>
        {
            if (dbObject is Structure structure)
                return structure.PartData.GetDataFieldBy((PartContextType)515).Value.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.BENCHOPTION, (dbObject, ts, attrName) => { 
            if (dbObject is Structure structure)
                return structure.PartData.GetDataFieldBy((PartContextType)516).Value.ToString();

            return string.Empty;
        }),
        new PartAttribute(QueryAttribute.INVERTADJUSTMENT, (dbObject, ts, attrName) =>
        {
            // Non-structure objects, including pipes, get an empty string from this entry.
            if (dbObject is Structure structure)
                return Extensions.ToDimensionUnit(structure.PartData.GetDataFieldBy((PartContextType)511));

            return string.Empty;
        })
    ];

    /// <summary>
    /// Get or set the query attribute to use when querying data.
    /// </summary>
    public QueryAttribute QueryAttribute { get; set; } = attribute;
    /// <summary>
    /// The scope in which the attribute applies on results.
    /// </summary>
    public AttributeScope Scope { get; set; } = scope;
    /// <summary>
    /// The apply scope to which the attribute applies on results.
    /// </summary>
    public string ApplyScope { get; set; } = applyScope;
    /// <summary>
    /// Get or set the name of the storage table to store the found value to.
    /// </summary>
    public AttributeScope Table { get; set; } = table;
    /// <summary>
    /// Gets or set the name of the property to store the
    /// value to on the table defined by <see cref="Table"/>.
    /// </summary>
    public string PropertyName { get; set; } = attribute.ToString();
    /// <summary>
    /// Among the constructors here, only the (AttributeScope, string) one assigns TableName;
    /// otherwise it stays null.
    /// </summary>
    public string TableName { get; set; }
    public string ColumnName { get; set; }
    /// <summary>
    /// Defaults to true and is not read anywhere in this class.
    /// </summary>
    public bool Transaction { get; set; } = true;

    /// <summary>
    /// QueryAttributeValue calls this with the DBObject, the caller's transaction and the attribute
    /// name.
    /// </summary>
    public Func<DBObject, Transaction, string, string> Transform { get; set; } = transform;

    //----------------------------------------------------------
    // Functions
    //----------------------------------------------------------

    public string QueryAttributeValue(object obj, Transaction ts)
    {
        // Stays null unless Transform runs and returns a value.
        string value = null;

        // Any other object type goes straight to the error log and yields null.
        if (obj is Part || obj is CustomProperties)
        {
            // Only an object that is also a DBObject reaches Transform. Any other object leaves
            // value null.
            if (obj is DBObject dbObject)
            {
                // The attribute name is passed as text. The transform-chain constructor compares
                // it against PARTDESCRIPTION.
                value = Transform(dbObject, ts, QueryAttribute.ToString());
            }
        }
        else
        {
            // The error names the object and its runtime type. The method then continues on to the
            // warning below and returns null.
            TELBEZOLogger.Error($"Failed to process {obj.DebugString()} using param type {obj.GetType()}.");
        }

        // Any null result is logged as a warning with the object's id and attribute. An empty
        // string passes without a warning.
        if (value == null)
            TELBEZOLogger.Warn($"PartAttribute {obj.GetDBID()} {QueryAttribute}");
        // Callers get null on any failure. No exception is raised for a wrong type.
        return value;

    }
}
