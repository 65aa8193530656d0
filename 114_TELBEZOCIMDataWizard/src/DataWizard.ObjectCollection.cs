/*
 * Gathers drawing objects from a host drawing and its xrefs into per-type lists, and supplies the
 * name lists, handle strings and layout order that go with them. CollectObjectTypes takes the
 * checked filters, empties each type's Objects list, and hands the types to a GetObjects overload
 * driven by the source settings. The per-database GetObjects fills a DatabaseInfo with point UDPs
 * and object data tables, then appends a DBObjectInfo to the Objects list of the first ObjectType
 * that accepts each entity. Those Objects lists are the shared state: filters and name lists read
 * them after collection.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.Project;
using TELBEZO;
using TELBEZO.CIM.AppLicensingUtils;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;

namespace TELBEZO.CIM.DataWizard
{
  internal partial class DataWizard : AddinHelper
  {
    /// <summary>
    /// Builds a new list on every call, so callers can add the columns to a table without sharing
    /// DataColumn instances. Only names are given, so each column takes the default DataType, which
    /// is string.
    /// </summary>
    internal static List<DataColumn> GetDataColumns()
    {
      return new List<DataColumn>()
      {
        new DataColumn("Object ID"),
        new DataColumn("Arc Length"),
        new DataColumn("Arc Start Station"),
        new DataColumn("Arc Start Station Formatted"),
        new DataColumn("Arc Start Station Formatted (w/o Equations)"),
        new DataColumn("Arc Start Station Formatted (w/ Equations)"),
        new DataColumn("Area"),
        new DataColumn("Area Formatted"),
        new DataColumn("Easting"),
        new DataColumn("Easting Formatted"),
        new DataColumn("Diameter"),
        new DataColumn("Diameter Formatted"),
        new DataColumn("Color"),
        new DataColumn("Design Storm"),
        new DataColumn("Low Water Warning Surface Elevation"),
        new DataColumn("Low Water Warning Surface Elevation Formatted"),
        new DataColumn("Elevation"),
        new DataColumn("Elevation Formatted"),
        new DataColumn("End Station"),
        new DataColumn("End Station Formatted"),
        new DataColumn("End Station Formatted (w/o Equations)"),
        new DataColumn("End Station Formatted (w/ Equations)"),
        new DataColumn("Export To XML"),
        new DataColumn("Friction Method"),
        new DataColumn("Height")
      };
    }

    internal static string GetHandleString(DWDBObject dbObject)
    {
      // A missing object and a null id both give the text "Null" instead of throwing.
      if (dbObject == null)
        return "Null";
      return DataWizard.GetHandleString(dbObject.ObjectId);
    }

    internal static string GetHandleString(ObjectId objectId)
    {
      if (objectId.IsNull)
        return "Null";
      // Prefixes the handle's string form with "0x"; the id's Handle property is only read after
      // the IsNull check above.
      return string.Format("0x{0}", (object) objectId.Handle);
    }

    internal static List<DatabaseInfo> GetDatabaseInfos(Database database)
    {
      // The host database always comes first in the list, ahead of the DatabaseInfo entries
      // produced for its xrefs.
      DatabaseInfo databaseInfo1 = new DatabaseInfo(database);
      List<DatabaseInfo> databaseInfoList = new List<DatabaseInfo>()
      {
        databaseInfo1
      };
      databaseInfoList.AddRange(DataWizard.GetXrefDatabases(database, databaseInfo1).Select(tuple => tuple.Item2));
      return databaseInfoList;
    }

    internal static IEnumerable<Tuple<Database, DatabaseInfo>> GetXrefDatabases(
      Database database)
    {
      return DataWizard.GetXrefDatabases(database, new DatabaseInfo(database));
    }

    internal static IEnumerable<Tuple<Database, DatabaseInfo>> GetXrefDatabases(
      Database database,
      DatabaseInfo databaseInfo)
    {
      // The false argument leaves ghost nodes out of the graph. The root node stands for the host
      // drawing, and each outgoing edge is an xref attached directly to it; GetDescendant is given
      // the host pair as the parent of each one.
      XrefGraphNode rootNode = database.GetHostDwgXrefGraph(false).RootNode as XrefGraphNode;
      List<Tuple<Database, DatabaseInfo>> tupleList = new List<Tuple<Database, DatabaseInfo>>();
      for (int index = 0; index < rootNode.NumOut; ++index)
        tupleList.AddRange(DataWizard.GetDescendant(Tuple.Create<Database, DatabaseInfo>(database, databaseInfo), rootNode.Out(index) as XrefGraphNode));
      return tupleList;
    }

    internal static Database GetXrefDatabase(
      Database hostDatabase,
      BlockTableRecord blockTableRecord)
    {
      // Only xref block records are accepted; any other block record throws
      // InvalidOperationException.
      if (blockTableRecord.IsFromExternalReference)
      {
        // An xref that is already loaded is returned as is. Otherwise the drawing is read from
        // disk into a new database with no document, and that database is not disposed here.
        Database database = blockTableRecord.GetXrefDatabase(false);
        if (database == null)
        {
          try
          {
            string fullPath = DataWizard.GetXrefFullPath(hostDatabase.OriginalFileName, blockTableRecord);
            if (File.Exists(fullPath))
            {
              database = new Database(false, true);
              database.ReadDwgFile(fullPath, FileOpenMode.OpenForReadAndReadShare, false, string.Empty);
            }
          }
          catch
          {
            // Any failure while resolving or reading the file, including a missing or damaged
            // drawing, makes the method return null instead of throwing. If the file does not
            // exist, the result is also null.
            database = null;
          }
        }
        return database;
      }
      throw new InvalidOperationException("Cannot obtain xref database");
    }

    private static string GetXrefFullPath(
      string hostFileName,
      BlockTableRecord blockTableRecord)
    {
      // Relative xref paths are resolved against the host drawing's folder. For example, host
      // D:\proj\site\host.dwg with PathName ..\refs\x.dwg gives D:\proj\refs\x.dwg. If PathName is
      // already rooted, Path.Combine returns it unchanged.
      return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(hostFileName), blockTableRecord.PathName));
    }

    private static string FormatFieldEntry(
      string fieldId,
      string value,
      bool isChecked = true)
    {
      // Both FIELD entries receive the same value and checked text. The value is cut to its last
      // '|' segment first, and isChecked true becomes "1" while false becomes an empty string.
      return string.Format("|\r\n<PARTIAL Y=\"True\">\r\n    <FIELD ID=\"{0}\" Value=\"{1}\" Checked=\"{2}\" Color=\"#FFFFFF\"/>\r\n</PARTIAL>\r\n<BOX Label=\"Sim_Ret_ExportedPriority\" Path=\"OBJECT/XDATA/Sim_Ret_ExportedPriority\">\r\n    <FIELD ID=\"Sim_Ret_PriorityIncluded\" Value=\"{1}\" Checked=\"{2}\" Color=\"#FFFFFF\"/>\r\n    <FIELD ID=\"Parent\" Value=\"Sim_Ret_ExportedPriority\" Checked=\"False\" Color=\"#FFFFFF\"/>\r\n</BOX>\r\n|", (object) fieldId, (object) DataWizard.GetLastSegment(value), isChecked ? (object) "1" : (object) string.Empty);
    }

    internal static string GetLastSegment(string value)
    {
      // Returns the text after the last '|'. For example, "A|B|C" gives "C", and a string without
      // '|' comes back whole. A null value throws NullReferenceException.
      return value.Split('|').Last<string>();
    }

    internal static void GetObjects(
      Database database,
      DatabaseInfo databaseInfo,
      List<ObjectType> objectTypes,
      bool modelSpace = true)
    {
      List<ObjectId> objectIdList = new List<ObjectId>();
      // UDP and object data errors are swallowed so that collection of entities still goes ahead.
      using (CivilDocument civilDocument = CivilDocument.GetCivilDocument(database))
      {
        if (civilDocument != null)
        {
          try
          {
            foreach (UDP udp in civilDocument.PointUDPs)
            {
              if (udp != null)
                databaseInfo.AlignmentUdpDefinitions.Add(udp);
            }
          }
          catch
          {
          }
        }
        try
        {
          // The Map project is looked up by the drawing's file name alone; a lookup that fails is
          // caught below and leaves FDODefinitions unchanged.
          ProjectModel projectModel = HostMapApplicationServices.Application.Projects[Path.GetFileName(database.OriginalFileName)];
          if (projectModel != null)
          {
            foreach (string tableName in projectModel.ODTables.GetTableNames())
            {
              Autodesk.Gis.Map.ObjectData.Table odTable = projectModel.ODTables[tableName];
              databaseInfo.FDODefinitions.Add(odTable);
            }
          }
        }
        catch
        {
        }
        // Point group ids go into the list before the space's entities, so they are matched first.
        if (civilDocument != null)
          objectIdList.AddRange((IEnumerable<ObjectId>) civilDocument.PointGroups);
      }
      using (Transaction transaction = database.TransactionManager.StartTransaction())
      {
        List<AutoCADLayer> autoCadLayerList = new List<AutoCADLayer>();
        // Every layer is wrapped before any entity is examined, so each DBObjectInfo can be built
        // against the complete layer list.
        foreach (ObjectId layerId in transaction.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable)
        {
          using (LayerTableRecord layerTableRecord = transaction.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord)
            autoCadLayerList.Add(new AutoCADLayer(databaseInfo, layerTableRecord));
        }
        using (BlockTableRecord btr = modelSpace ? DataWizard.GetModelSpace(transaction, database, OpenMode.ForRead) : DataWizard.GetPaperSpace(transaction, database, OpenMode.ForRead))
        {
          // When the space record is erased, only the point groups collected above are examined.
          if (!btr.IsErased)
            objectIdList.AddRange(btr.OfType<ObjectId>());
          foreach (ObjectId objectId in objectIdList)
          {
            // Opening by ObjectId requires the transaction started above to be active, which is
            // why the loop stays inside it.
            using (DBObject dbObject = objectId.GetObject(OpenMode.ForRead))
            {
              foreach (ObjectType objectType in objectTypes)
              {
                // Types are tried in list order. An object is stored only under the first type
                // that both matches it and yields a valid DBObjectInfo, so it appears at most
                // once. A match that comes out invalid falls through to the later types.
                if (objectType.IsMatch(dbObject))
                {
                  DBObjectInfo dbObjectInfo = new DBObjectInfo(databaseInfo, dbObject, objectType, autoCadLayerList);
                  if (dbObjectInfo.IsValid)
                  {
                    objectType.Objects.Add(dbObjectInfo);
                    break;
                  }
                }
              }
            }
          }
        }
        transaction.Commit();
      }
    }

    internal static BlockTableRecord GetModelSpace(
      Transaction transaction1,
      Database database1,
      OpenMode openMode)
    {
      // The returned record belongs to the transaction, so it stays usable only while that
      // transaction is open.
      using (BlockTable blockTable = transaction1.GetObject(database1.BlockTableId, OpenMode.ForRead) as BlockTable)
        return transaction1.GetObject(blockTable[BlockTableRecord.ModelSpace], openMode) as BlockTableRecord;
    }

    internal static BlockTableRecord GetPaperSpace(
      Transaction transaction1,
      Database database1,
      OpenMode openMode)
    {
      // BlockTableRecord.PaperSpace names the *Paper_Space record only, so entities on other paper
      // layouts are not reached this way.
      using (BlockTable blockTable = transaction1.GetObject(database1.BlockTableId, OpenMode.ForRead) as BlockTable)
        return transaction1.GetObject(blockTable[BlockTableRecord.PaperSpace], openMode) as BlockTableRecord;
    }

    internal static List<string> GetLayoutNames(Database database)
    {
      List<Tuple<int, string>> tupleList = new List<Tuple<int, string>>();
      using (Transaction transaction = database.TransactionManager.StartTransaction())
      {
        foreach (DBDictionaryEntry entry in DataWizard.GetLayoutDictionary(database, transaction))
        {
          // The Model layout is left out, so only paper layouts are listed.
          if (!entry.Key.Equals("Model"))
          {
            using (Layout layout = entry.Value.GetObject(OpenMode.ForRead) as Layout)
              tupleList.Add(Tuple.Create<int, string>(layout.TabOrder, entry.Key));
          }
        }
        transaction.Commit();
      }
      // Names are ordered by tab position. For example, Layout2 at tab 2 and Layout1 at tab 1 give
      // [Layout1, Layout2]; equal tab orders keep dictionary order because OrderBy is stable.
      return tupleList.OrderBy(tuple => tuple.Item1).Select(tuple => tuple.Item2).ToList();
    }

    private static DBDictionary GetLayoutDictionary(
      Database database,
      Transaction transaction)
    {
      return transaction.GetObject(database.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary;
    }

    internal static void GetSourceNames(
      DataWizardSettings dataWizardSettings,
      out List<string> lstTableStyleNames,
      out List<string> lstSiteNames,
      out List<string> lstBoundaryNames)
    {
      ObjectType objectType1 = new ObjectType("Boundary", typeof (PointGroup), new string[0]);
      ObjectType objectType2 = new ObjectType("Site", typeof (Site), new string[0]);
      ObjectType objectType3 = new ObjectType("Table Styles", typeof (Autodesk.Civil.DatabaseServices.Styles.TableStyle), new string[0]);
      List<ObjectType> objectTypeList = new List<ObjectType>()
      {
        objectType1,
        objectType2,
        objectType3
      };
      // A separate settings object is built so the user's settings stay untouched. Forcing
      // SearchMethod.Normal keeps other drawings out of this scan.
      DataWizardSourcesSettings sourcesSettings = new DataWizardSourcesSettings();
      sourcesSettings.IncludeCurrentDrawingDirectlyHostedObjects = dataWizardSettings.SourceSettings.IncludeCurrentDrawingDirectlyHostedObjects;
      sourcesSettings.IncludeXRefs = dataWizardSettings.SourceSettings.IncludeXRefs;
      sourcesSettings.SearchMethod = SearchMethod.Normal;
      // Xref names are copied only when xrefs are enabled; otherwise the copy keeps its own
      // IncludedXRefNames.
      if (sourcesSettings.IncludeXRefs)
      {
        foreach (string xrefName in dataWizardSettings.SourceSettings.IncludedXRefNames)
          sourcesSettings.IncludedXRefNames.Add(xrefName);
      }
      DataWizard.GetObjects(sourcesSettings, objectTypeList, (ProgressEventArgs) null);
      lstSiteNames = new List<string>();
      // "<None>" is inserted first and stays at the top, ahead of the sorted boundary names.
      // Contains drops repeated names, such as the same name coming from two xrefs.
      lstBoundaryNames = new List<string>()
      {
        "<None>"
      };
      lstTableStyleNames = new List<string>();
      foreach (DBObjectInfo objectInfo in objectType1.Objects.OrderBy(info => info.Name))
      {
        if (!lstBoundaryNames.Contains(objectInfo.Name))
          lstBoundaryNames.Add(objectInfo.Name);
      }
      foreach (DBObjectInfo objectInfo in objectType2.Objects.OrderBy(info => info.Name))
      {
        if (!lstSiteNames.Contains(objectInfo.Name))
          lstSiteNames.Add(objectInfo.Name);
      }
      // Table style names are read from the current document's table style dictionary and sorted,
      // replacing the empty list assigned above.
      lstTableStyleNames = DataWizard.GetTableStyles().Keys.OrderBy(name => name).ToList();
    }

    private static Dictionary<string, ObjectId> GetTableStyles()
    {
      Dictionary<string, ObjectId> dictionary = new Dictionary<string, ObjectId>();
      // Only DataWizard.CurrentDocument is read here, not the xref or other source databases.
      using (Transaction transaction = DataWizard.CurrentDocument.TransactionManager.StartTransaction())
      {
        using (DBDictionary dbDictionary = transaction.GetObject(DataWizard.CurrentDocument.Database.TableStyleDictionaryId, OpenMode.ForRead) as DBDictionary)
        {
          foreach (DBDictionaryEntry entry in dbDictionary)
            dictionary.Add(entry.Key, entry.Value);
        }
        transaction.Commit();
      }
      return dictionary;
    }

    internal static List<ObjectType> CollectObjectTypes(
      DataWizardSettings dataWizardSettings,
      ProgressEventArgs progressEventArgs)
    {
      // Only filters whose IsChecked equals true are used, and their Objects lists are cleared so
      // a repeated run does not add entries on top of earlier results.
      List<ObjectType> list = dataWizardSettings.ObjectTypeFilters.Where(filter => filter.IsChecked == true).Select(filter => filter.ObjectType).ToList();
      list.ForEach(objectType => objectType.Objects.Clear());
      DataWizard.GetObjects(dataWizardSettings.SourceSettings, list, progressEventArgs);
      // The filters are refreshed right after collection, before any prompt below removes the
      // Parcels type.
      DataWizard.UpdateObjectTypeFilters(dataWizardSettings, false);
      // && binds tighter than ||, so the prompt is considered if xrefs are enabled with at least
      // one name, or if other drawings are searched with at least one listed.
      if (dataWizardSettings.SourceSettings.IncludeXRefs && dataWizardSettings.SourceSettings.IncludedXRefNames.Count > 0 || dataWizardSettings.SourceSettings.SearchMethod == SearchMethod.IncludeOtherDrawings && dataWizardSettings.SourceSettings.IncludedOtherDrawings.Count > 0)
      {
        // Ask only when at least one enabled type came back empty while xrefs or other drawings
        // were in scope; answering "No" unchecks the "Parcels" filter and drops it from the
        // result. Nothing is dropped if no enabled type is named "Parcels".
        if (list.Any<ObjectType>(objectType => objectType.Objects.Count <= 0) && MessageBox.Show("One or more source object types were selected but were not found in the sources provided.\r\n\r\nWould you like to include all parcels?\r\n\r\nIf you select \"No\", this may cause performance issues.", "TELBEZO DataWizard", MessageBoxButton.YesNo) == MessageBoxResult.No)
        {
          ObjectType parcelObjectType = list.FirstOrDefault<ObjectType>(objectType => objectType.Name == "Parcels");
          foreach (ObjectTypeFilter objectTypeFilter in dataWizardSettings.ObjectTypeFilters.Where(filter => parcelObjectType != null && filter.ObjectType == parcelObjectType))
            objectTypeFilter.IsChecked = false;
          list.Remove(parcelObjectType);
        }
      }
      return list;
    }

    internal static void UpdateObjectTypeFilters(
      DataWizardSettings dataWizardSettings,
      bool flag)
    {
      // Every filter is given the same settings and flag, in the order of ObjectTypeFilters.
      foreach (ObjectTypeFilter objectTypeFilter in dataWizardSettings.ObjectTypeFilters)
        objectTypeFilter.FilterObjects(dataWizardSettings, flag);
    }
  }
}
