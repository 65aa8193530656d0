using Autodesk.Aec.PropertyData.DatabaseServices;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Gis.Map;
using Autodesk.Gis.Map.Constants;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Gis.Map.Project;
using Autodesk.Gis.Map.Utilities;

using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

using PropertySet = Autodesk.Aec.PropertyData.DatabaseServices.PropertySet;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using DataType = Autodesk.Gis.Map.Constants.DataType;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

/// <summary>
///     Data Source Provider for the addin
/// </summary>
internal abstract class DataSourceProvider : C3D.Shared.Classes.Providers.Base.DataSourceProvider
{
    /// <summary>
    ///     Gets the possible points on a part to be used for anchoring this part
    /// </summary>
    public abstract AnchorPoint AnchorPoints { get; }

    /// <summary>
    ///     Gets the object types that the provider works with
    /// </summary>
    public abstract List<Type> ObjectTypes { get; }

    /// <summary>
    ///     Gets the type of segments associated with the provider
    /// </summary>
    public virtual SegmentOptions SegmentOptions => SegmentOptions.None;

    /// <summary>
    ///     Gets the type of the vertices associated with the provider
    /// </summary>
    public virtual VertexOptions VertexOptions => VertexOptions.None;

    /// <summary>
    ///     Gets the field definitions for the provider
    /// </summary>
    public IEnumerable<IOverridePartDefinition> FieldDefinitions => GetOverrides().SelectMany(o => o);

    /// <summary>
    ///     Gets the type of the view associated with the provider
    /// </summary>
    public virtual ViewType ViewTypes => ViewType.Plan;

    /// <summary>
    ///     Gets whether or not the provider handles alternate view types
    /// </summary>
    public virtual bool HandlesAlternateViewTypes => false;

    /// <summary>
    ///     Gets whether or not this provider handles required providers
    /// </summary>
    public virtual bool HandlesRequiredProviders => false;

    /// <summary>
    ///     Gets the overrides for the provider
    /// </summary>
    /// <returns>The available overrides</returns>
    protected virtual IEnumerable<IEnumerable<IOverridePartDefinition>> GetOverrides()
    {
        // The base provider yields a single group. Derived providers override this to add groups,
        // and FieldDefinitions flattens all of them into one sequence.
        yield return _FieldDefinitions;
    }

    /// <summary>
    ///     Gets the name of the object's layer
    /// </summary>
    /// <param name="db">Database containing the object</param>
    /// <param name="trans">Transaction to work in</param>
    /// <param name="id">The object id to get the layer of</param>
    /// <returns>The name of the object's layer</returns>
    public virtual string GetObjectLayerName(Database db, Transaction trans, ObjectId id)
    {
        // The base provider reports the same placeholder layer name for every object. Providers
        // that know their object's layer override this.
        return "_";
    }

    /// <summary>
    ///     Gets the current database
    /// </summary>
    protected static Database CurrentDatabase => Application.DocumentManager.CurrentDocument.Database;

    /// <summary>
    ///     Adds the objects selected manually as well as the objects provided by the filter
    /// </summary>
    /// <param name="db">The database</param>
    /// <param name="trans">The transaction to do work in</param>
    /// <param name="filteredIds">The object ids of the objects resulting from the filter</param>
    /// <param name="manualSelectionIds">The object ids of the objects manually selected by the user</param>
    /// <returns>an array of object ids from the union of the results of the filter and the manually selected objects</returns>
    public ObjectId[] AddManualSelectionIds(Database db, Transaction trans, ObjectId[] filteredIds,
        IEnumerable<Handle> manualSelectionIds)
    {
        ObjectIdCollection objectIdCollection;
        // An empty filter result starts an empty collection, so the returned array then holds only
        // the manual picks that resolve.
        if (filteredIds.Length != 0)
            objectIdCollection = [.. filteredIds];
        else
            objectIdCollection = new ObjectIdCollection();

        foreach (var t in manualSelectionIds)
            try
            {
                // Passing false means no id is created for an unknown handle. A handle that does
                // not resolve in this database throws, and the empty catch below skips it without
                // a message.
                var objectId = db.GetObjectId(false, t, 0);

                // The Contains check keeps the result free of duplicates. Filtered ids come first
                // in their own order, then manual picks that were not already present, in the
                // order they were given.
                if (!objectIdCollection.Contains(objectId)) objectIdCollection.Add(objectId);
            }
            catch (System.Exception)
            {
            }


        // The array is filled in the collection's order, so the filtered ids stay ahead of the
        // manual picks.
        var objectArray = new ObjectId[objectIdCollection.Count];
        objectIdCollection.CopyTo(objectArray, 0);
        return objectArray;
    }

    /// <summary>
    ///     Sets the data source reference
    /// </summary>
    /// <param name="db">The database to work in</param>
    /// <param name="trans">The transaction to use</param>
    /// <param name="references">The references to update</param>
    /// <param name="preprocessTypes">The types to preprocess</param>
    internal virtual void SetDataSourceReference(Database db, Transaction trans, DataSourceReferences references,
        PreprocessOverrideParts preprocessTypes)
    {
        // A null id has no object to read, so the references are left unchanged.
        if (references.Id.IsNull)
            return;

        // The object is opened only when some preprocessing is requested. It is opened once and
        // shared by the OData and property set steps.
        if (preprocessTypes != PreprocessOverrideParts.None)
            using (var dbObject = trans.GetObject(references.Id, OpenMode.ForRead))
            {
                if (preprocessTypes.HasFlag(PreprocessOverrideParts.OData))
                    SetOData(db, references, dbObject);

                if (preprocessTypes.HasFlag(PreprocessOverrideParts.PropertySet))
                    SetPropertySetData(trans, references, dbObject);
            }
    }

    private static void SetPropertySetData(Transaction trans, DataSourceReferences references, DBObject dbObject)
    {
        foreach (ObjectId propertySetDefinitionsUsedId in PropertyDataServices.GetPropertySetDefinitionsUsed(dbObject))
        {
            ObjectId propertySet = PropertyDataServices.GetPropertySet(dbObject, propertySetDefinitionsUsedId);
            using (var propertySetDefinition =
                   trans.Get<PropertySetDefinition>(propertySetDefinitionsUsedId, OpenMode.ForRead))
            {
                using (var propertySet1 = trans.Get<PropertySet>(propertySet, OpenMode.ForRead))
                {
                    var nameValues = new Dictionary<string, string>();
                    for (var index = 0; index < propertySetDefinition.Definitions.Count; ++index)
                    {
                        PropertyDefinition definition = propertySetDefinition.Definitions[index];
                        // Values are read by the definition's property id, so they match each
                        // property name whatever the order of the list. A null
                        // value is stored as a null string rather than left out.
                        object obj = propertySet1.GetAt(definition.Id);
                        nameValues[definition.Name] = obj?.ToString();
                    }

                    // Entries are keyed by property set definition name, so a later set whose
                    // definition has the same name replaces the earlier entry.
                    references.PropertySetReferences[propertySetDefinition.Name] = nameValues;
                }
            }
        }
    }

    private static void SetOData(Database db, DataSourceReferences references, DBObject dbObject)
    {
        // An InvalidOperationException from the Map project or the OData tables ends reading for
        // this object. Any tables already read stay in the references.
        try
        {
            using (ProjectModel project = HostMapApplicationServices.Application.GetProjectForDB(db))
            {
                using (Records objectRecords = project.ODTables.GetObjectRecords(0U, dbObject,
                           Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, true))
                {
                    for (var index1 = 0; index1 < objectRecords.Count; ++index1)
                    {
                        var record = objectRecords[index1];
                        var oDTable = project.ODTables[record.TableName];
                        var fieldDefinitions = oDTable.FieldDefinitions;
                        var nameValues = new Dictionary<string, string>();
                        for (var index2 = 0; index2 < fieldDefinitions.Count; ++index2)
                        {
                            var fieldDefinition = fieldDefinitions[index2];
                            // Record fields are also read by position and matched to the table's
                            // field definitions by index. A table with three fields, for example,
                            // maps record[0] to record[2] to those three names.
                            var str = GetValue(record[index2]);
                            nameValues[fieldDefinition.Name] = str;
                        }

                        // Entries are keyed by table name, so when an object has two records from
                        // one table, the later record's values replace the earlier ones.
                        references.ODataReferences[oDTable.Name] = nameValues;
                    }
                }
            }
        }
        catch (InvalidOperationException)
        {
        }
    }

    private static string GetValue(MapValue value)
    {
        // Integer and Real values are formatted with the current culture. UnknownType becomes a
        // fixed placeholder text, and any other Map data type throws.
        return value.Type switch
        {
            DataType.Integer => value.Int32Value.ToString(),
            DataType.Real => value.DoubleValue.ToString(),
            DataType.Character => value.StrValue,
            DataType.Point => value.Point.ToString(),
            DataType.UnknownType => "######",
            _ => throw new ArgumentOutOfRangeException(nameof(value))
        };
    }

    /// <summary>
    ///     Gets the part definitions
    /// </summary>
    /// <param name="drawingSettings">The drawing settings</param>
    /// <param name="filter">The filter setttings</param>
    /// <returns>the definitions found in the drawing</returns>
    internal List<IOverridePartDefinition> GetPartDefinitions(DrawingSettings drawingSettings, FilterSettings filter)
    {
        // The list starts with the provider's fixed field definitions. The drawing-derived parts
        // are appended in this order: attributes, UDPs, OData, then property sets.
        var source = new List<IOverridePartDefinition>(FieldDefinitions);
        using (Transaction trans = CurrentDatabase.TransactionManager.StartTransaction())
        {
            var ids1 = GetFilteredIds(CurrentDatabase, trans, filter);
            // Manual picks are merged into the filter result, so every later step sees the union
            // of both.
            var ids2 = AddManualSelectionIds(CurrentDatabase, trans, ids1, filter.ManuallySelectedObjects);

            source.AddRange(GetAttributeDefinitions(trans, ids2).Select(n => new AttributePartDefinition(this, n)));
            source.AddRange(GetUdpDefinitions(trans, ids2).Select(n => new UdpPartDefinition(this, n)));
            source.AddRange(GetODataDefinitions(trans, ids2, drawingSettings));

            source.AddRange(GetPropertySetDefinitions(trans, ids2));
        }

        return source;
    }

    private IEnumerable<ODataPartDefinition> GetODataDefinitions(Transaction trans, ObjectId[] ids,
        DrawingSettings drawingSettings)
    {
        // OData fields are listed only when the current drawing is the sole source. The method
        // returns nothing if the current drawing is excluded, if xrefs are included, or if
        // additional drawings are switched on and at least one is listed.
        if (!drawingSettings.IncludeCurrentDrawing || drawingSettings.IncludeXrefs ||
            drawingSettings.IncludeAdditionalDrawings && drawingSettings.AdditionalDrawings.Count != 0)
            return new ODataPartDefinition[0];
        using (ProjectModel project = HostMapApplicationServices.Application.GetProjectForDB(CurrentDatabase))
        {
            // No ids means no tables to list, and the Map project is disposed on return.
            if (ids.Length == 0)
                return new ODataPartDefinition[0];
            return ids
                .IntersectMany(id =>
                {
                    using (var dbObject = trans.GetObject(id, OpenMode.ForRead))
                    {
                        using (Records objectRecords = project.ODTables.GetObjectRecords(0U, dbObject,
                                   Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, true))
                        {
                            var tableNames = new List<string>();
                            for (var index = 0; index < objectRecords.Count; ++index)
                            {
                                var record = objectRecords[index];
                                tableNames.Add(record.TableName);
                            }

                            return tableNames;
                        }
                    }
                })
                .SelectMany(tableName =>
                {
                    // Table names come from the records on the objects. Each table contributes one
                    // part definition per field, in field order.
                    var oDTable = project.ODTables[tableName];
                    var source = new List<ODataPartDefinition>();
                    for (var index = 0; index < oDTable.FieldDefinitions.Count; ++index)
                        source.Add(new ODataPartDefinition(this, tableName, oDTable.FieldDefinitions[index].Name));
                    return source;
                }).ToList();
        }
    }

    private IEnumerable<IOverridePartDefinition> GetPropertySetDefinitions(Transaction trans, ObjectId[] ids)
    {
        // No ids means no property set definitions to gather.
        if (ids.Length == 0)
            return new IOverridePartDefinition[0];
        return ids.IntersectMany(id =>
            {
                using (var dbObject = trans.Get<DBObject>(id, OpenMode.ForRead))
                {
                    return PropertyDataServices.GetPropertySetDefinitionsUsed(dbObject).Cast<ObjectId>();
                }
            })
            .SelectMany(id =>
            {
                using (var propertySetDefinition =
                       trans.Get<PropertySetDefinition>(id, OpenMode.ForRead))
                {
                    var source = new List<IOverridePartDefinition>();
                    // Each property in the definition becomes one part, named by the definition
                    // name and the property name.
                    foreach (PropertyDefinition definition in propertySetDefinition.Definitions)
                        source.Add(new PropertySetPartDefinition(this, propertySetDefinition.Name, definition.Name));
                    return source;
                }
            }).ToList();
    }

    /// <summary>
    ///     Retrieves attribute names from objects
    /// </summary>
    /// <param name="trans">Transaction to work in</param>
    /// <param name="ids">Object ids</param>
    /// <returns>The attribute names</returns>
    protected virtual IEnumerable<string> GetAttributeDefinitions(Transaction trans, IEnumerable<ObjectId> ids)
    {
        return new string[0];
    }

    /// <summary>
    ///     Gets the UDP names from a selection set
    /// </summary>
    /// <param name="trans">Transaction to work in</param>
    /// <param name="ids">Object ids</param>
    /// <returns>All UDP objects from the SelectionSet</returns>
    protected virtual IEnumerable<string> GetUdpDefinitions(Transaction trans, IEnumerable<ObjectId> ids)
    {
        return new string[0];
    }

    /// <summary>
    ///     Gathers the locations of the objects
    /// </summary>
    /// <param name="db">Database to work in</param>
    /// <param name="processInfo">Generation information</param>
    /// <param name="filter">Filter containing dynamic blocks to use</param>
    /// <returns>The locations of the parts to generate</returns>
    internal abstract LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter);

    private void HighlightSelectedObjects(Transaction trans, IEnumerable<ObjectId> selectedObjectIds)
    {
        foreach (var objectId in selectedObjectIds)
        {
            // The branches are tested from top to bottom and the first match wins. Polyline3d is
            // tested before Polyline.
            if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
            {
                using (var dbObject = trans.GetObject(objectId, OpenMode.ForRead) as Arc)
                {
                    dbObject?.Highlight();
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(BlockReference))))
            {
                // This branch and several below open the object through ObjectId.GetObject instead
                // of the trans parameter, so they work in the database's current top transaction.
                using (var blockReference = objectId.GetObject(OpenMode.ForRead) as BlockReference)
                {
                    blockReference?.Highlight();
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.CogoPoint))))
            {
                using (var cogoPoint = objectId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.CogoPoint)
                {
                    cogoPoint?.Highlight();
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Hatch))))
            {
                using (var hatch = objectId.GetObject(OpenMode.ForRead) as Hatch)
                {
                    hatch?.Highlight();
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
            {
                using (var line = objectId.GetObject(OpenMode.ForRead) as Line)
                {
                    line?.Highlight();
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline3d))))
            {
                using (var poly3d = objectId.GetObject(OpenMode.ForRead) as Polyline3d)
                {
                    poly3d?.Highlight();
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
            {
                using (var poly = objectId.GetObject(OpenMode.ForRead) as Polyline)
                {
                    poly?.Highlight();
                }
            }
            else
            {
                // Anything not matched above is cast to an AEC entity. An object that is not one
                // gives null and is left unhighlighted.
                using (var entity = trans.GetObject(objectId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                {
                    entity?.Highlight();
                }
            }
        }
    }

    private void UnhighlightSelectedObjects(Transaction trans, IEnumerable<ObjectId> selectedObjectIds)
    {
        foreach (var objectId in selectedObjectIds)
        {
            // This uses the same type order as HighlightSelectedObjects, so an object is
            // unhighlighted through the same branch that highlighted it.
            if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
            {
                using (var dbObject = trans.GetObject(objectId, OpenMode.ForRead) as Arc)
                {
                    dbObject?.Unhighlight();
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(BlockReference))))
            {
                using (var blockReference = objectId.GetObject(OpenMode.ForRead) as BlockReference)
                {
                    blockReference?.Unhighlight();
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.CogoPoint))))
            {
                using (var cogoPoint = objectId.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.CogoPoint)
                {
                    cogoPoint?.Unhighlight();
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Hatch))))
            {
                using (var hatch = objectId.GetObject(OpenMode.ForRead) as Hatch)
                {
                    hatch?.Unhighlight();
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
            {
                using (var line = objectId.GetObject(OpenMode.ForRead) as Line)
                {
                    line?.Unhighlight();
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline3d))))
            {
                using (var poly3d = objectId.GetObject(OpenMode.ForRead) as Polyline3d)
                {
                    poly3d?.Unhighlight();
                }
            }
            else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
            {
                using (var poly = objectId.GetObject(OpenMode.ForRead) as Polyline)
                {
                    poly?.Unhighlight();
                }
            }
            else
            {
                // Anything not matched above is cast to an AEC entity. An object that is not one
                // gives null and stays as it is.
                using (var entity = trans.GetObject(objectId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                {
                    entity?.Unhighlight();
                }
            }
        }
    }

    /// <summary>
    /// Derived providers fill this list. It is the single group that the base GetOverrides yields.
    /// </summary>
    protected List<AcadFieldDefinition> _FieldDefinitions { get; } = [];
}
