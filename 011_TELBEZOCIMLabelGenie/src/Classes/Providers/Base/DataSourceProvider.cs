/*
 * Defines the shared base for providers that find the objects in a drawing to label and gather the
 * data that can be written on each label. Subclasses supply the object ids, filter criteria,
 * locations and interactive selection, while the base narrows ids with the user's filter settings
 * and merges them with handles picked by hand. GetAllOverrides builds the full list of label parts
 * from the fixed definitions plus the attributes, user-defined properties, object data tables and
 * property sets found on the filtered objects. SetDataSourceReference later copies the actual
 * object data and property set values of one source object into its references. The selection
 * helpers highlight any preselected entities, prompt the user, and return the picked handles
 * together with the preselection.
 */
namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base
{
  // Base class for all data source provider implementations
  // Each implementation will contain hard-coded logic for finding all 
  // points of interest in the drawing and determining what to label them
  using Autodesk.AutoCAD.ApplicationServices.Core;
  using Autodesk.AutoCAD.DatabaseServices;
  using Autodesk.AutoCAD.EditorInput;
  using Autodesk.AutoCAD.Runtime;
  using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
  using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
  using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
  using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
  using TELBEZO.CIM.LabelGenie.Classes.Settings;
  using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
  using TELBEZO.CIM.LabelGenie.Enums;
  using TELBEZO.CIM.LabelGenie.Extensions;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using TELBEZO.Wpf.Shared;

  using Autodesk.Aec.DatabaseServices;
  using Autodesk.Aec.PropertyData.DatabaseServices;
  using Autodesk.Gis.Map;
  using Autodesk.Gis.Map.ObjectData;
  using Autodesk.Gis.Map.Utilities;

  using ACADException = Autodesk.AutoCAD.Runtime.Exception;
  using ARXApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
  using Constants = Autodesk.Gis.Map.Constants;
  using System.Windows.Forms;
  using Autodesk.Civil.DatabaseServices;
  using Autodesk.AutoCAD.Geometry;

  internal abstract class DataSourceProvider : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;
    
    /// <summary>
    /// CallerMemberName fills propName with the calling property's name, so a setter can call this
    /// with no argument.
    /// </summary>
    protected void NotifyPropertyChanged([CallerMemberName] string propName = null)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propName));
    }

    public abstract string Name { get; }

    public abstract AnchorPoint AnchorPoints { get; }

    public abstract FilterFields FilterFields { get; }

    /// <summary>
    /// Returns the label locations for the given database; the filter settings are passed in so
    /// that each implementation can narrow its own objects.
    /// </summary>
    internal abstract LocationsInfo GetLocations(Database onDb, ProcessingInfo processingInfo, FilterSettings filterSettings);

    public abstract ObjectId GetSelection();

    /// <summary>
    /// Takes the handles already chosen and returns the full set after the user has picked more;
    /// the SelectEntityByType overloads that take a preselection do this work for subclasses.
    /// </summary>
    public abstract IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> preselection);

    /// <summary>
    /// Flattens every group returned by GetOverrides into one sequence; because the groups are live
    /// lists, each enumeration sees their current contents.
    /// </summary>
    public IEnumerable<IOverridePartDefinition> AllOverrideDefinitions
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return GetOverrides().SelectMany(o => o);
      }
    }

    /// <summary>
    /// Called once per candidate id by GetFilteredObjectIds; the result is matched against the
    /// user's FilterSettings.
    /// </summary>
    public abstract FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id);

    /// <summary>
    /// Supplies the candidate objects that GetFilteredObjectIds narrows; erased and invalid ids are
    /// dropped after this call, so implementations need not skip them.
    /// </summary>
    protected abstract IEnumerable<ObjectId> GetObjectIds(Database db, Transaction trans);

    /// <summary>
    /// These defaults apply to providers that add no segment or vertex options, only handle plan
    /// view, and handle neither alternate view types nor required providers; subclasses override
    /// the ones they support.
    /// </summary>
    public virtual SegmentOptions SegmentOptions
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return SegmentOptions.None; }
    }

    public virtual VertexOptions VertexOptions
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return VertexOptions.None; }
    }

    public virtual ViewType ViewTypes
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return ViewType.Plan; }
    }

    public virtual bool HandlesAlternateViewTypes
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return false; }
    }

    public virtual bool HandlesRequiredProviders
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return false; }
    }

    /// <summary>
    /// Shared list of fixed field definitions; subclasses fill it through AcadFieldDefinitions, and
    /// GetOverrides yields it as the first group.
    /// </summary>
    readonly List<AcadFieldDefinition> acadFieldDefinitions = new List<AcadFieldDefinition>();

    protected List<AcadFieldDefinition> AcadFieldDefinitions
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return acadFieldDefinitions; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual IEnumerable<IEnumerable<IOverridePartDefinition>> GetOverrides()
    {
      yield return AcadFieldDefinitions;
    }
    #region Default object detection logic

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetObjectLayerName(Database db, Transaction trans, ObjectId id)
    {
      return "0";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected static Database CurrentDb()
    {
      return ARXApp.DocumentManager.CurrentDocument.Database;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ObjectId[] GetEntityIdsOfType<T>(Transaction trans, Database db) where T : Autodesk.AutoCAD.DatabaseServices.Entity
    {
      using (ModelSpaceBundle ms = trans.GetModelSpace(db, OpenMode.ForRead, OpenMode.ForRead))
        return ms.ModelSpace.OfType<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(T)))).ToArray();
    }
    #endregion

    #region Default data collection logic for overrides

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectId[] GetFilteredObjectIds(Database db, Transaction trans, FilterSettings filterSettings)
    {
      if (IsFilterSettingsEmpty(filterSettings))
        return new ObjectId[0];

      // The erased and validity checks come first so GetFilterCriteria is never asked to read an
      // erased object.
      return GetObjectIds(db, trans)
        .Where(id => !id.IsErased && !id.IsEffectivelyErased && id.IsValid)
        .Select(id => new { Id = id, Filter = GetFilterCriteria(db, trans, id) })
        .Where(pair => filterSettings.Matches(pair.Filter))
        .Select(pair => pair.Id)
        .ToArray();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsFilterSettingsEmpty(FilterSettings filterSettings)
    {
      if (!string.IsNullOrWhiteSpace(filterSettings.Layer.Include) || !string.IsNullOrWhiteSpace(filterSettings.Layer.Exclude))
        return false;
      if (!string.IsNullOrWhiteSpace(filterSettings.LayerDesc.Include) || !string.IsNullOrWhiteSpace(filterSettings.LayerDesc.Exclude))
        return false;
      if (!string.IsNullOrWhiteSpace(filterSettings.RawDesc.Include) || !string.IsNullOrWhiteSpace(filterSettings.RawDesc.Exclude))
        return false;
      if (!string.IsNullOrWhiteSpace(filterSettings.FullDesc.Include) || !string.IsNullOrWhiteSpace(filterSettings.FullDesc.Exclude))
        return false;
      if (!string.IsNullOrWhiteSpace(filterSettings.PointGroup.Include) || !string.IsNullOrWhiteSpace(filterSettings.PointGroup.Exclude))
        return false;
      if (!string.IsNullOrWhiteSpace(filterSettings.ObjectName.Include) || !string.IsNullOrWhiteSpace(filterSettings.ObjectName.Exclude))
        return false;
      if (!string.IsNullOrWhiteSpace(filterSettings.ObjectDesc.Include) || !string.IsNullOrWhiteSpace(filterSettings.ObjectDesc.Exclude))
        return false;
      if (!string.IsNullOrWhiteSpace(filterSettings.ObjectStyle.Include) || !string.IsNullOrWhiteSpace(filterSettings.ObjectStyle.Exclude))
        return false;
      if (!string.IsNullOrWhiteSpace(filterSettings.HatchPattern.Include) || !string.IsNullOrWhiteSpace(filterSettings.HatchPattern.Exclude))
        return false;
      if (!string.IsNullOrWhiteSpace(filterSettings.Site.Include) || !string.IsNullOrWhiteSpace(filterSettings.Site.Exclude))
        return false;
      if (!string.IsNullOrWhiteSpace(filterSettings.Network.Include) || !string.IsNullOrWhiteSpace(filterSettings.Network.Exclude))
        return false;

      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjectId[] MergeDataSourceAndProviderFilteredObjectIds(Database db, Transaction trans, ObjectId[] objectsFiltered, IEnumerable<Handle> handlesFilteredFromCollector)
    {
      ObjectIdCollection collection;

      if(objectsFiltered.Length > 0)
        collection = new ObjectIdCollection(objectsFiltered);
      else
        collection = new ObjectIdCollection();

      foreach (Handle handle in handlesFilteredFromCollector)
      {
        // Handles are resolved in this database only, so a handle from another drawing resolves to
        // a different object or to none.
        ObjectId id = db.GetObjectId(false, handle, 0);
        if (!collection.Contains(id))
          collection.Add(id);
      }

      ObjectId[] _objectsFiltered = new ObjectId[collection.Count];
      collection.CopyTo(_objectsFiltered, 0);

      return _objectsFiltered;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal virtual void SetDataSourceReference(Database db, Transaction trans, DataSourceReferences references, PreprocessOverrideParts flags)
    {
      if (references.DataSourceId.IsNull)
        return;

      if (flags != PreprocessOverrideParts.None)
      {
        using (DBObject dbObj = trans.GetObject(references.DataSourceId, OpenMode.ForRead))
        {
          //Object data
          if (flags.HasFlag(PreprocessOverrideParts.OData))
            SetOData(db, references, dbObj);

          //Property sets
          if (flags.HasFlag(PreprocessOverrideParts.PropertySet))
            SetPropSets(trans, references, dbObj);
        }
      }
    }

    private static void SetPropSets(Transaction trans, DataSourceReferences references, DBObject dbObj)
    {
      foreach (ObjectId propDataid in PropertyDataServices.GetPropertySetDefinitionsUsed(dbObj))
      {
        ObjectId propSetId = PropertyDataServices.GetPropertySet(dbObj, propDataid);

        using (PropertySetDefinition propDef = trans.GetObject<PropertySetDefinition>(propDataid, OpenMode.ForRead))
        {
          using (PropertySet ps = trans.GetObject<PropertySet>(propSetId, OpenMode.ForRead))
          {
            var dict = new Dictionary<string, string>();
            // Each value is read by the property id of its definition, so the order of definitions
            // does not matter. A null value is stored as null rather than as text.
            for (int i = 0; i < propDef.Definitions.Count; i++)
            {
              var definition = propDef.Definitions[i];
              var value = ps.GetAt(definition.Id);
              dict[definition.Name] =  value != null ? value.ToString() : null ;
            }
            references.PropsetValues[propDef.Name] = dict;
          }
        }
      }
    }

    private static void SetOData(Database db, DataSourceReferences references, DBObject dbObj)
    {
      try
      {
        using (var projectModel = HostMapApplicationServices.Application.GetProjectForDB(db))
        {
          using (Records records = projectModel.ODTables.GetObjectRecords(0, dbObj, Constants.OpenMode.OpenForRead, true))
          {
            for (int i = 0; i < records.Count; i++)
            {
              var record = records[i];

              Autodesk.Gis.Map.ObjectData.Table t = projectModel.ODTables[record.TableName];


              var fieldDefinitions = t.FieldDefinitions;
              var dict = new Dictionary<string, string>();

              for (int fd = 0; fd < fieldDefinitions.Count; fd++)
              {
                var fieldDef = fieldDefinitions[fd];
                // Record values are read by the same index as the table's field definitions, so
                // value fd belongs to field fd.
                string value = ODataValueToString(record[fd]);
                dict[fieldDef.Name] = value;
              }

              references.ODataValues[t.Name] = dict;
            }
          }
        }
      }
      catch(InvalidOperationException)
      {
        //Catching the case where the data source has been erased.
        //No real action here needed.
      }
    }

    private static string ODataValueToString(MapValue mapValue)
    {
      switch (mapValue.Type)
      {
        case Constants.DataType.Integer:
          return mapValue.Int32Value.ToString();
        case Constants.DataType.Real:
          return mapValue.DoubleValue.ToString();
        case Constants.DataType.Character:
          return mapValue.StrValue;
        case Constants.DataType.Point:
          return mapValue.Point.ToString();
        case Constants.DataType.UnknownType:
          return "Not Defined";
        default:
          throw new NotImplementedException();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal List<IOverridePartDefinition> GetAllOverrides(DrawingSettings drawingSettings, FilterSettings filterSettings)
    {
      var ret = new List<IOverridePartDefinition>(AllOverrideDefinitions);
      using (var trans = CurrentDb().TransactionManager.StartTransaction())
      {
        ObjectId[] objectsFiltered = GetFilteredObjectIds(CurrentDb(), trans, filterSettings);
        ret.AddRange(GetAttributeDefinitions(trans, objectsFiltered).Select(str => new AttributePartDefinition(this, str)));
        ret.AddRange(GetUdpDefinitions(trans, objectsFiltered).Select(str => new UdpPartDefinition(this, str)));
        ret.AddRange(GetODataDefinitions(trans, objectsFiltered, drawingSettings));
        ret.AddRange(GetPropertySetDefinitions(trans,objectsFiltered));
      }
      return ret;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerable<ODataPartDefinition> GetODataDefinitions(Transaction trans, ObjectId[] objectsFiltered, DrawingSettings drawingSettings)
    {
      //Object data is only collected when the current drawing alone is processed.
      if (!(drawingSettings.IncludeCurrentDrawing && !drawingSettings.IncludeXrefs && (!drawingSettings.IncludeAdditionalDrawings || drawingSettings.AdditionalDrawings.Count == 0)))
        return new ODataPartDefinition[0];

      using (var projectModel = HostMapApplicationServices.Application.GetProjectForDB(CurrentDb()))
      {

      if (objectsFiltered.Length == 0)
          return new ODataPartDefinition[0];

      // ToList at the end runs the whole lazy query while projectModel is still open, since both
      // lambdas use it.
      return objectsFiltered
        .SelectManyDistinct(id =>
          {
            using (var dbo = trans.GetObject(id, OpenMode.ForRead))
            {
              using (Records records = projectModel.ODTables.GetObjectRecords(0, dbo, Constants.OpenMode.OpenForRead, true))
              {
                var list = new List<string>();

                for (int i = 0; i < records.Count; i++)
                {
                  var record = records[i];
                  list.Add(record.TableName);
                }
                return list;
              }
            }
          })
        .SelectMany(tableName =>
          {
            Autodesk.Gis.Map.ObjectData.Table t = projectModel.ODTables[tableName];
            var lst = new List<ODataPartDefinition>();

            for (int fd = 0; fd < t.FieldDefinitions.Count; fd++)
              lst.Add(new ODataPartDefinition(this, tableName, t.FieldDefinitions[fd].Name));

            return lst;
          })
        .ToList();

      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerable<IOverridePartDefinition> GetPropertySetDefinitions(Transaction trans, ObjectId[] objectsFiltered)
    {
      if (objectsFiltered.Length == 0)
        return new IOverridePartDefinition[0];

      // ToList runs the query while the caller's transaction is open, as both lambdas open objects
      // through it.
      return objectsFiltered
        .SelectManyDistinct(id =>
        {
          using (var dbo = trans.GetObject<DBObject>(id, OpenMode.ForRead))
          {
            return PropertyDataServices.GetPropertySetDefinitionsUsed(dbo).Cast<ObjectId>();
          }
        })
        .SelectMany(id =>
        {
          using (PropertySetDefinition ps = trans.GetObject<PropertySetDefinition>(id, OpenMode.ForRead))
          {
            var lst = new List<IOverridePartDefinition>();

            foreach (PropertyDefinition def in ps.Definitions)
              lst.Add(new PropertySetPartDefinition(this,ps.Name,def.Name));

            return lst;
          }

        })
        .ToList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual IEnumerable<String> GetAttributeDefinitions(Transaction trans, IEnumerable<ObjectId> objectsFiltered)
    {
      return new string[0];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual IEnumerable<string> GetUdpDefinitions(Transaction trans, IEnumerable<ObjectId> objectsFiltered)
    {
      return new string[0];
    }

    #endregion

    #region Common object selection and object persistence logic

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ObjectId SelectEntityByType(params string[] rxClasses)
    {
      PromptSelectionOptions sel = new PromptSelectionOptions
      {
        AllowDuplicates = false,
        SingleOnly = true
      };

      TypedValue[] filterList = null;
      // One class uses a single start code; several are wrapped in an OR group. Example: ("LINE",
      // "ARC") builds [<or, LINE, ARC, or>]. No class gives an empty filter.
      if (rxClasses.Length == 1)
      {
        filterList = new TypedValue[] { new TypedValue((int)DxfCode.Start, rxClasses[0]) };
      }
      else if (rxClasses.Length == 0)
      {
        filterList = new TypedValue[] { };
      }
      else if (rxClasses.Length > 1)
      {
        var filterBuilder = new List<TypedValue>();

        //If you're enumerating collections within a selection set filter, then first we need to open the filter with the nesting operation
        filterBuilder.Add(new TypedValue((int)DxfCode.Operator, "<or"));

        //Then we enumerate the rxClasses specified, building the filter list
        filterBuilder.AddRange(rxClasses.Select(s => new TypedValue((int)DxfCode.Start, s)));

        //Finally, we close the nesting operation
        filterBuilder.Add(new TypedValue((int)DxfCode.Operator, "or>"));

        filterList = filterBuilder.ToArray();
      }


      Editor ed = ARXApp.DocumentManager.CurrentDocument.Editor;
      PromptSelectionResult res = ed.GetSelection(sel, new SelectionFilter(filterList));
      if (res.Status == PromptStatus.OK)
        return res.Value[0].ObjectId;

      return ObjectId.Null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected IEnumerable<Handle> SelectEntityByType(IEnumerable<Handle> preselection, params string[] rxClasses)
    {
      List<Handle> Handles = new List<Handle>();

      using (Transaction ts = CurrentDb().TransactionManager.StartTransaction())
      {
        Database acDB = ARXApp.DocumentManager.MdiActiveDocument.Database;
        Editor ed = ARXApp.DocumentManager.MdiActiveDocument.Editor;

        List<ObjectId> preselectedObjects = new List<ObjectId>();

        foreach (var handle in preselection)
        {
          var testKey = acDB.GetObjectId(false, handle, 0);
          preselectedObjects.Add(testKey);
        }

        foreach (var id in preselectedObjects)
        {
          // Objects that are not this entity type cast to null and are neither highlighted nor
          // unhighlighted.
          using (var preSelEnt = ts.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
            if (preSelEnt != null)
              preSelEnt.Highlight();
        }

        // Clearing the implied selection first means SelectImplied normally finds no pre-picked
        // objects and reports Error, which leads to the filtered prompt.
        ed.SetImpliedSelection(new ObjectId[] { });

        PromptSelectionResult selRes = ed.SelectImplied();

        if (selRes.Status == PromptStatus.Error)
        {
          PromptSelectionOptions sel = new PromptSelectionOptions();
          sel.MessageForAdding = "Specifiy Entities to be plotted:";

          var filterBuilder = new List<TypedValue>();

          //If you're enumerating collections within a selection set filter, then first we need to open the filter with the nesting operation
          filterBuilder.Add(new TypedValue((int)DxfCode.Operator, "<or"));

          //Then we enumerate the rxClasses specified, building the filter list
          foreach (var cls in rxClasses)
            filterBuilder.Add(new TypedValue((int)DxfCode.Start, cls));

          //Finally, we close the nesting operation
          filterBuilder.Add(new TypedValue((int)DxfCode.Operator, "or>"));

          SelectionFilter selFtr = new SelectionFilter(filterBuilder.ToArray());

          selRes = ed.GetSelection(sel, selFtr);
        }
        else
        {
          ed.SetImpliedSelection(new ObjectId[] { });
        }

        // Handles gathered before an object fails to read are kept; the error is shown and the
        // preselection is still merged below.
        if (selRes.Status == PromptStatus.OK)
        {
          try
          {
            foreach (var id in selRes.Value.GetObjectIds())
            {
              using (var en = ts.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                Handles.Add(en.Handle);
            }
          }
          catch (System.Exception e)
          {
            Commands.ActiveAddIn.ExceptionHandler.Show(e, "Unable to process Entity selection.");
          }
        }

        // Preselected handles are appended after the new picks, and duplicates are skipped.
        foreach (var handle in preselection)
        {
          if (!Handles.Contains(handle))
            Handles.Add(handle);
        }

        foreach (var id in preselectedObjects)
        {
          using (var preSelEnt = ts.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
            if (preSelEnt != null)
              preSelEnt.Unhighlight();
        }

        ts.Commit();
      }

      return Handles;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ObjectId SelectEntityByType(params Type[] types)
    {
      return SelectEntityByType(true, types);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ObjectId SelectEntityByType(bool exact, params Type[] types)
    {
      PromptEntityOptions peo = new PromptEntityOptions("\nSelect a feature: ");
      // The reject message is set before AddAllowedClass, as the AutoCAD prompt options expect;
      // {0} is filled with the rejected type.
      peo.SetRejectMessage("\n'{0}' type entities is not supported.");

      foreach (Type t in types)
        peo.AddAllowedClass(t, exact);

      PromptEntityResult per = ARXApp.DocumentManager.CurrentDocument.Editor.GetEntity(peo);
      if (per.Status == PromptStatus.OK)
        return per.ObjectId;

      return ObjectId.Null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected IEnumerable<Handle> SelectEntityByType(IEnumerable<Handle> preselection, params Type[] types)
    {
      List<Handle> Handles = new List<Handle>();

      using (Transaction ts = CurrentDb().TransactionManager.StartTransaction())
      {

        Database acDB = ARXApp.DocumentManager.MdiActiveDocument.Database;
        Editor ed = ARXApp.DocumentManager.MdiActiveDocument.Editor;

        List<ObjectId> preselectedObjects = new List<ObjectId>();

        foreach (var handle in preselection)
        {
          var testKey = acDB.GetObjectId(false, handle, 0);
          preselectedObjects.Add(testKey);
        }

        // Highlights the preselection so the user can see what is already chosen while picking
        // more.
        BundleFix(ts, preselectedObjects);

        ed.SetImpliedSelection(new ObjectId[] { });

        PromptSelectionResult selRes = ed.SelectImplied();

        if (selRes.Status == PromptStatus.Error)
        {
          PromptSelectionOptions sel = new PromptSelectionOptions();
          sel.MessageForAdding = "Specifiy Entities to be plotted:";

          var filterBuilder = new List<TypedValue>();

              //If you're enumerating collections within a selection set filter, then first we need to open the filter with the nesting operation
              filterBuilder.Add(new TypedValue((int)DxfCode.Operator, "<or"));

              foreach (var type in types)
                filterBuilder.Add(new TypedValue((int)DxfCode.Start, RXObject.GetClass(type).DxfName));

              //Finally, we close the nesting operation
              filterBuilder.Add(new TypedValue((int)DxfCode.Operator, "or>"));

              SelectionFilter selFtr = new SelectionFilter(filterBuilder.ToArray());

              selRes = ed.GetSelection(sel, selFtr);
        }
        else
        {
          ed.SetImpliedSelection(new ObjectId[] { });
        }

        if (selRes.Status == PromptStatus.OK)
        {
          try
          {
            var objIds = selRes.Value.GetObjectIds();
            // This replaces the list, so if the conversion throws, Handles stays empty and only
            // the preselection is added below.
            Handles = EntityIdsToHandles(ts, objIds);
          }
          catch (System.Exception e)
          {
            Commands.ActiveAddIn.ExceptionHandler.Show(e, "Unable to process Entity selection.");
          }
        }

        foreach (var handle in preselection)
        {
          if (!Handles.Contains(handle))
            Handles.Add(handle);
        }

        // Unhighlighting is done before commit so the preselected objects do not stay highlighted
        // after the prompt.
        BundleUnhighlight(ts, preselectedObjects);

        ts.Commit();
      }

      return Handles;
    }

    private List<Handle> EntityIdsToHandles(Transaction ts, ObjectId[] objIds)
    {
      List<Handle> Handles = new List<Handle>();
      foreach (var id in objIds)
      {
        if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Arc)
            if (preSelEnt != null)
              Handles.Add(preSelEnt.Handle);
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(BlockReference))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as BlockReference)
            if (preSelEnt != null)
              Handles.Add(preSelEnt.Handle);
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(CogoPoint))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as CogoPoint)
           if (preSelEnt != null)
              Handles.Add(preSelEnt.Handle);
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Hatch))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Hatch)
            if (preSelEnt != null)
              Handles.Add(preSelEnt.Handle);
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Line)
            if (preSelEnt != null)
              Handles.Add(preSelEnt.Handle);
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline3d))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Polyline3d)
            if (preSelEnt != null)
              Handles.Add(preSelEnt.Handle);
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Polyline)
            if (preSelEnt != null)
              Handles.Add(preSelEnt.Handle);
        }
        else
        {
          using (var preSelEnt = ts.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
            if (preSelEnt != null)
              Handles.Add(preSelEnt.Handle);
        }
      }
      return Handles;
    }

    private void BundleFix(Transaction ts, List<ObjectId> preselectedObjects)
    {
      foreach (var id in preselectedObjects)
      {
        if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
        {
          using (var preSelEnt = ts.GetObject(id, OpenMode.ForRead) as Arc)
            if (preSelEnt != null)
              preSelEnt.Highlight();
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(BlockReference))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as BlockReference)
            if (preSelEnt != null)
              preSelEnt.Highlight();
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(CogoPoint))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as CogoPoint)
            if (preSelEnt != null)
              preSelEnt.Highlight();
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Hatch))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Hatch)
            if (preSelEnt != null)
              preSelEnt.Highlight();
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Line)
            if (preSelEnt != null)
              preSelEnt.Highlight();
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline3d))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Polyline3d)
            if (preSelEnt != null)
              preSelEnt.Highlight();
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Polyline)
            if (preSelEnt != null)
              preSelEnt.Highlight();
        }
        else
        {
          using (var preSelEnt = ts.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
            if (preSelEnt != null)
              preSelEnt.Highlight();
        }

      }
    }

    private void BundleUnhighlight(Transaction ts, List<ObjectId> preselectedObjects)
    {
      foreach (var id in preselectedObjects)
      {
        if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
        {
          using (var preSelEnt = ts.GetObject(id, OpenMode.ForRead) as Arc)
            if (preSelEnt != null)
              preSelEnt.Unhighlight();
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(BlockReference))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as BlockReference)
            if (preSelEnt != null)
              preSelEnt.Unhighlight();
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(CogoPoint))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as CogoPoint)
            if (preSelEnt != null)
              preSelEnt.Unhighlight();
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Hatch))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Hatch)
            if (preSelEnt != null)
              preSelEnt.Unhighlight();
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Line)
            if (preSelEnt != null)
              preSelEnt.Unhighlight();
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline3d))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Polyline3d)
            if (preSelEnt != null)
              preSelEnt.Unhighlight();
        }
        else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
        {
          using (var preSelEnt = id.GetObject(OpenMode.ForRead) as Polyline)
            if (preSelEnt != null)
              preSelEnt.Unhighlight();
        }
        else
        {
          using (var preSelEnt = ts.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
            if (preSelEnt != null)
              preSelEnt.Unhighlight();
        }
      }
    }
    #endregion
  }
}
