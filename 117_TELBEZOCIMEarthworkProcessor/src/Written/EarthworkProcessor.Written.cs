using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Newtonsoft.Json;
using TELBEZO.CIM.EarthworkProcessor.Classes.XData;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.Wpf.Shared;
using Region = TELBEZO.CIM.EarthworkProcessor.Models.Region;
using Surface = Autodesk.Civil.DatabaseServices.Surface;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// The members the other pieces of the earthwork processor call and no piece of this version holds (written from
    /// those callers). Most are other names of members the pieces hold; the rest are written here.
    /// </summary>
    internal partial class EarthworkProcessor
    {
        #region Other names of the pieces' members

        internal static Autodesk.AutoCAD.ApplicationServices.Document ActiveDB => CurrentAcDocument;
        internal static Autodesk.AutoCAD.ApplicationServices.Document ActiveDocument() => CurrentAcDocument;
        internal static Autodesk.AutoCAD.ApplicationServices.Document GetActiveDocument() => CurrentAcDocument;
        internal static Autodesk.AutoCAD.ApplicationServices.Document GetCurrentDocument() => CurrentAcDocument;
        internal static Autodesk.AutoCAD.ApplicationServices.Document GetDocument() => CurrentAcDocument;
        internal static Autodesk.AutoCAD.ApplicationServices.Document GetActiveWrapperDoc() => CurrentAcDocument;
        internal static Editor GetEditor() => Editor;
        internal static Editor ThisDrawing() => Editor;
        internal static CivilDocument GetCivilDocument() => CurrentCDocument;
        internal static DrawingUnitType GetDrawingUnits() => DrawingUnits;
        internal static string DefaultPrecision => Precision;
        internal static string GetDefaultTextStyle() => LabelStyle;
        internal static List<DataColumn> GetDataColumns() => InfoTablesColumns();
        internal static List<DataColumn> GET_INPUT_DATACOLUMNS() => InfoTablesColumns();

        internal static Handle GetNoneStyleHandle() => Surface;
        internal static Handle GetDefaultSurfaceStyleId() => Surface;
        internal static Handle GetSurfaceStyleObjectId() => Surface;
        internal static Handle SurfacesStylesSetObject => Surface;

        internal static TELBEZO.AutoCAD.Storage.Models.StorageBag Setting
        {
            get => CurrentDocumentStorage;
            set => CurrentDocumentStorage = value;
        }

        internal static AttachmentPoint GetAttachmentPoint(Justification justification) => ToAttachmentPoint(justification);
        private static List<ObjectId> GetLabelIds(Transaction trans, Database db) => GetMTextIds(trans, db);
        private static string GetLabelText(EarthworkSetWrapper earthworkSet) => BuildLabelText(earthworkSet);
        private static string GetLabelText(RegionWrapper region, EarthworkSetWrapper earthworkSet) => BuildLabelText(region, earthworkSet);
        private static string GetOrCREATEFormIdXData(Database database) => GetLabelLayer(database);
        private static List<Tuple<string, ObjectId>> RemoveLabelFormTrace(string id, Database database) => FindLabels(id, database);
        private static ObjectId FindExistingEntity(string parentHandle, List<Tuple<string, ObjectId>> labels) => TakeLabel(parentHandle, labels);

        private static void CreateMarkAndDimension(Transaction transaction, Database database, Point3d location, string contents, string id, string ownerHandle, string layer)
            => CreateLabel(transaction, database, location, contents, id, ownerHandle, layer);

        private static void UpdateMarkAndDimension(Transaction transaction, Database database, ObjectId labelId, string contents, string layer)
            => UpdateLabel(transaction, database, labelId, contents, layer);

        private static void SetXData(ObjectId id, object value) => SetValueToDsi(id, value);
        private static void AddTINProperties(ObjectId surfaceId, object properties) => SetValueToDsi(surfaceId, properties);
        private static object GetXData(Transaction trans, ObjectId id, Type type) => GetValueFromDsi(trans, id, type);
        private static object ReadXData(Transaction trans, ObjectId id, Type type) => GetValueFromDsi(trans, id, type);

        internal static string FormatVertex(double value, NumericFieldFormattings formatter, bool fullsymbol, bool useFormatter)
            => FormatNumber(value, formatter, fullsymbol, useFormatter);

        private static string FormatNumericValue(double value, NumericFieldFormattings formatter, bool fullsymbol, bool useFormatter)
            => FormatNumber(value, formatter, fullsymbol, useFormatter);

        private static bool FormatNumericCell(NumericFieldFormattings formatInfo, string value, out string format)
            => TryFormatSigned(formatInfo, value, out format);

        private static string GetUnitSuffix(string dataColumn) => GetUnitFromDataColumn(dataColumn);

        private static string GetFormattedDataColumnValue(EarthworkSetWrapper earthworkSet, DataColumn dataColumn, string fieldName, bool isUnitSuffix, bool isDefault)
            => GetFieldValue(earthworkSet, dataColumn, fieldName, isUnitSuffix, isDefault);

        private static string GetFormattedDataColumnValue(RegionWrapper region, EarthworkSetWrapper earthworkSet, DataColumn dataColumn, string fieldName, bool isUnitSuffix, bool isDefault)
            => GetFieldValue(region, earthworkSet, dataColumn, fieldName, isUnitSuffix, isDefault);

        private static string GetPropertyValue(EarthworkSetWrapper earthworkSet, DataColumn dataColumn, string fieldName, bool isUnitSuffix, bool isDefault)
            => GetFieldValue(earthworkSet, dataColumn, fieldName, isUnitSuffix, isDefault);

        private static string GetPropertyValue(RegionWrapper region, EarthworkSetWrapper earthworkSet, DataColumn dataColumn, string fieldName, bool isUnitSuffix, bool isDefault)
            => GetFieldValue(region, earthworkSet, dataColumn, fieldName, isUnitSuffix, isDefault);

        internal static ObjectId[] GetRegionIds(Database database, Transaction transaction, FilterSettings filterSettings)
            => FetchEntities(database, transaction, filterSettings);

        internal static List<Region> GetLimitedRegions(List<Region> regions, RegionCreationSettings settings) => OffsetRegions(regions, settings);

        internal static EarthworkProcessorSettings ValidateSettings(EarthworkProcessorSettings settings) => RetrieveProcessorSettingsFromDsiClass(settings);
        internal static EarthworkProcessorSettings ReadDrawingSettings(EarthworkProcessorSettings settings) => RetrieveProcessorSettingsFromDsiClass(settings);
        internal static void StoreSettings(EarthworkProcessorSettings settings) => SaveProcessorSettingsToDsiClass(settings);
        internal static void SaveDrawingSettings(EarthworkProcessorSettings settings) => SaveProcessorSettingsToDsiClass(settings);

        private static void TrashSurface(Transaction transaction, ObjectId id) => EraseObject(transaction, id);
        private static Dictionary<string, ObjectId> GetLinkedSurfaces(string earthworkSetId) => GetEarthworkSetSurfaces(earthworkSetId);
        private static Dictionary<string, ObjectId> GetEarthworkSurfaces(string earthworkSetId) => GetEarthworkSetSurfaces(earthworkSetId);
        private static TINSurfaceProperties GetTINSurfaceProperties(TinSurface surface, string id, string surfaceType) => CreateTinSurfaceProperties(surface, id, surfaceType);
        private static TINSurfaceProperties GetTinSurfaceProperties(TinSurface surface, string id, string surfaceType) => CreateTinSurfaceProperties(surface, id, surfaceType);
        private static SurfacePropertiesBase GetVolumeSurfaceProperties(TinVolumeSurface surface, string id, string surfaceType) => CreateVolumeSurfaceProperties(surface, id, surfaceType);

        internal static void PopulateResult(EarthworkSetWrapper earthworkSet, bool silenceMode) => ProcessEarthworkSet(earthworkSet);

        internal static void ValidateEarthworkInputs(EarthworkSet earthworkSet, out bool modified, bool surfaces, bool regions, bool styles)
            => SetSurfaces(earthworkSet, out modified, surfaces, regions, styles);

        #endregion

        #region Written from the callers

        /// <summary>The precision a new numeric field starts with: two decimals.</summary>
        internal static string AreaPrecision => "2";

        /// <summary>The ratio drawing lengths and elevations are shown at: as drawn.</summary>
        internal static double DocumentUnitConvertRatio => 1.0;

        /// <summary>The drawing's volume precision (its ambient settings).</summary>
        private static string GetVolumePrecision() => CurrentCDocument.Settings.DrawingSettings.AmbientSettings.Volume.Precision.Value.ToString();

        /// <summary>Layer zero, which the label settings name by its own name.</summary>
        private static string GetZeroLayerName() => LayerNames.LayerNameZero;

        /// <summary>The name of the drawing's first table style ("Standard" in a new drawing).</summary>
        internal static string GetDefaultTableStyle()
        {
            var database = CurrentAcDocument.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var styles = transaction.GetObject<DBDictionary>(database.TableStyleDictionaryId, OpenMode.ForRead);
                return styles.Select(entry => entry.Key).FirstOrDefault();
            }
        }

        /// <summary>
        /// The field each data column shows: the set's (first), a region's (second) and the total row's (third), keyed
        /// by the column names of InfoTablesColumns. Columns that show nothing at a level have no entry there.
        /// </summary>
        static EarthworkProcessor()
        {
            string Column(int index) => StringResources.Get(new[] { 1534, 1546, 1566, 1586, 1610, 1648, 1672, 1710, 1742, 1766, 1792, 1802, 1814, 1824, 1858, 1894 }[index]);

            FirstLookup = new Dictionary<string, string>
            {
                { Column(0), "Name" }, { Column(3), nameof(Strings.MassProposed) }, { Column(4), nameof(Strings.MassExisting) },
                { Column(10), "Cut" }, { Column(11), "Fill" }, { Column(12), "Net" }, { Column(14), "StrippingVolume" }, { Column(15), "Area" }
            };
            SecondLookup = new Dictionary<string, string>
            {
                { Column(1), "DisplayName" }, { Column(2), "LayerName" }, { Column(3), nameof(Strings.MassProposed) }, { Column(4), nameof(Strings.MassExisting) },
                { Column(7), "SubgradeDepth" }, { Column(8), "CutFactor" }, { Column(9), "FillFactor" }, { Column(10), "Cut" }, { Column(11), "Fill" },
                { Column(12), "Net" }, { Column(13), "StrippingDepth" }, { Column(14), "StrippingVolume" }, { Column(15), "Area" }
            };
            ThirdLookup = new Dictionary<string, string>
            {
                { Column(0), "MaterialName" }, { Column(10), "TotalCut" }, { Column(11), "TotalFill" }, { Column(12), "NetVolume" }, { Column(15), nameof(Strings.TotalArea) }
            };
        }

        /// <summary>A surface has data once it has points.</summary>
        private static bool IsSurfaceHasData(Database database, ObjectId surfaceId)
        {
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                return transaction.GetObject<Surface>(surfaceId, OpenMode.ForRead)?.GetGeneralProperties().NumberOfPoints > 0;
            }
        }

        /// <summary>Two surfaces overlap where their extents meet in plan.</summary>
        private static bool IsSurfacesOverlapping(ObjectId firstSurfaceId, ObjectId secondSurfaceId, Database database)
        {
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var first = transaction.GetObject<Surface>(firstSurfaceId, OpenMode.ForRead)?.Bounds;
                var second = transaction.GetObject<Surface>(secondSurfaceId, OpenMode.ForRead)?.Bounds;
                return first.HasValue && second.HasValue &&
                       first.Value.MinPoint.X <= second.Value.MaxPoint.X && second.Value.MinPoint.X <= first.Value.MaxPoint.X &&
                       first.Value.MinPoint.Y <= second.Value.MaxPoint.Y && second.Value.MinPoint.Y <= first.Value.MaxPoint.Y;
            }
        }

        /// <summary>
        /// Reconciles a set with the drawing, as its callers ask: its surfaces checked against the properties stored
        /// when they were last processed, its regions re-read from their outlines, the styles of its surfaces taken
        /// into the set. Modified tells that the stored volumes no longer hold.
        /// </summary>
        internal static void RefreshEarthworkSet(EarthworkSet earthworkSet, out bool modified, bool surfaces, bool regions, bool styles)
        {
            modified = false;
            if (surfaces)
            {
                var linked = GetEarthworkSurfaces(earthworkSet.Id);
                if (linked.Count > 0 && !SurfacesMatchXData(linked))
                {
                    modified = true;
                }
            }

            if (regions)
            {
                var updated = GetUpdatedRegions(earthworkSet, out bool regionsModified);
                earthworkSet.Regions.Clear();
                earthworkSet.Regions.AddRange(updated);
                modified |= regionsModified;
            }

            if (styles)
            {
                SyncSurfaceStyles(earthworkSet);
            }
        }

        /// <summary>Points the set's proposed and existing surfaces at the drawing's surfaces of the same handle.</summary>
        internal static void SetSurfaces(EarthworkSet earthworkSet)
        {
            earthworkSet.ProposedSurface = EstablishSurface(earthworkSet.ProposedSurface, true, out _);
            earthworkSet.ExistingSurface = EstablishSurface(earthworkSet.ExistingSurface, false, out _);
        }

        internal static void SetSurfaces(EarthworkSet earthworkSet, out bool modified, bool surfaces, bool regions, bool styles)
        {
            SetSurfaces(earthworkSet);
            RefreshEarthworkSet(earthworkSet, out modified, surfaces, regions, styles);
        }

        /// <summary>
        /// The drawing's TIN surface with the item's handle (under its current name); "&lt;None&gt;" when the drawing
        /// has none, and then matched is false.
        /// </summary>
        internal static LookupItem EstablishSurface(LookupItem surface, bool proposedSurface, out bool matched)
        {
            var surfaces = new SurfacesLookupProvider().GetLookup().ToList();
            var found = surfaces.FirstOrDefault(s => surface != null && s.Equals(surface));
            matched = found != null;
            return found ?? surfaces.First();
        }

        /// <summary>Reads the drawing's units and refreshes the outlines of the regions of sets about to be processed.</summary>
        private static void InitializeEarthworkSets(List<EarthworkSetWrapper> earthworkSets)
        {
            HandleUnits();
            RefreshRegionPoints(earthworkSets.Select(set => set.Model).ToList());
        }

        /// <summary>
        /// Labels a set and its regions as ProcessEarthworkSet does, without processing it: the set's label at the
        /// centre of its earthwork volume surface, each region's at its outline. With recreate the labels are made
        /// anew; otherwise those already in the drawing are updated. Labels the set no longer asks for are erased.
        /// </summary>
        internal static void CalculateLabels(EarthworkSetWrapper earthworkSet, bool recreate)
        {
            var database = CurrentAcDocument.Database;
            if (recreate)
            {
                DeleteLabels(earthworkSet.Id, database);
            }

            var labels = FindLabels(earthworkSet.Id, database);
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                string layer = GetLabelLayer(database);
                if (earthworkSet.IncludeLabel && GetEarthworkSurfaces(earthworkSet.Id).TryGetValue(CommandNames.EARTHWORK_VOL_VOLUME_SURFACE, out ObjectId surfaceId))
                {
                    var surface = transaction.GetObject<Surface>(surfaceId, OpenMode.ForRead);
                    Label(transaction, database, surface, surface.Handle.Value.ToString(), BuildLabelText(earthworkSet), earthworkSet.Id, layer, labels);
                }

                foreach (var region in earthworkSet.Regions.Where(r => r.IncludeLabel))
                {
                    if (database.TryGetObjectId(region.Handle, out ObjectId regionId) && regionId.IsValid && !regionId.IsErased)
                    {
                        var entity = transaction.GetObject<Entity>(regionId, OpenMode.ForRead);
                        Label(transaction, database, entity, region.Handle.Value.ToString(), BuildLabelText(region, earthworkSet), earthworkSet.Id, layer, labels);
                    }
                }

                foreach (var label in labels)
                {
                    EraseObject(transaction, label.Item2);
                }

                transaction.Commit();
            }
        }

        private static void Label(Transaction transaction, Database database, Entity owner, string ownerHandle, string text, string id, string layer, List<Tuple<string, ObjectId>> labels)
        {
            var existing = TakeLabel(ownerHandle, labels);
            if (existing == ObjectId.Null)
            {
                CreateLabel(transaction, database, TELBEZO.C3D.Shared.Extension.EntityExtensions.GetTrueCentroid(owner), text, id, ownerHandle, layer);
            }
            else
            {
                UpdateLabel(transaction, database, existing, text, layer);
            }
        }

        /// <summary>Folds the region rows of the sets in the grid.</summary>
        internal static void HideRegions(List<EarthworkSetWrapper> earthworkSets)
        {
            foreach (var earthworkSet in earthworkSets)
            {
                earthworkSet.IsExpanded = false;
            }
        }

        /// <summary>Erases what processing a set drew: its surfaces and labels, and the set's surface folder.</summary>
        internal static void DeleteEarthworkSetObjects(string earthworkSetId, string earthworkSetName)
        {
            var database = CurrentAcDocument.Database;
            var surfaces = GetEarthworkSurfaces(earthworkSetId).Values.ToList();
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                foreach (var surfaceId in surfaces)
                {
                    EraseObject(transaction, surfaceId);
                }

                transaction.Commit();
            }

            DeleteLabels(earthworkSetId, database);
            TrashSurfaceFolder(database, earthworkSetName);
        }

        internal static void RemoveEarthworkSetsFromAutoCAD(List<EarthworkSetWrapper> earthworkSets)
        {
            foreach (var earthworkSet in earthworkSets)
            {
                DeleteEarthworkSetObjects(earthworkSet.Id, earthworkSet.Name);
            }
        }

        /// <summary>Lists items under a title in a message.</summary>
        internal static void ShowListReport<T>(List<T> items, string title)
        {
            System.Windows.Forms.MessageBox.Show(title + Environment.NewLine + string.Join(Environment.NewLine, items), Common.GetProductName(),
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>Asks for a workbook and exports the sets to it; false when no file is chosen or nothing is exported.</summary>
        internal static bool ExportEarthworkSets(List<EarthworkSetWrapper> earthworkSets)
        {
            using (var dialog = new System.Windows.Forms.SaveFileDialog { Filter = "Excel Workbook (*.xlsx)|*.xlsx", DefaultExt = "xlsx" })
            {
                return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && ExportDataColumnsToExcel(earthworkSets, dialog.FileName);
            }
        }

        /// <summary>Writes the sets to a file as JSON, the form the drawing keeps them in.</summary>
        internal static bool WriteEarthworkSets(List<EarthworkSetWrapper> earthworkSets, string fileName)
        {
            File.WriteAllText(fileName, JsonConvert.SerializeObject(earthworkSets.Select(set => set.Model).ToList(), Formatting.Indented));
            return true;
        }

        /// <summary>Keeps the sets in the drawing and processes each, creating its surfaces.</summary>
        internal static void WriteEarthworkSetsToModelSpaceAndCreateSurfaces(List<EarthworkSet> earthworkSets)
        {
            new EarthworkSetDataProvider().SaveEarthworkSets(earthworkSets);
            foreach (var earthworkSet in earthworkSets)
            {
                ProcessEarthworkSet(new EarthworkSetWrapper(earthworkSet), true);
            }
        }

        /// <summary>
        /// Inserts a table of the sets at the point: one column for each included export column in order, rows for
        /// the title, headers, each set with its regions and a blank row, and the totals; the table style and layer
        /// are the export settings' style and the current layer.
        /// </summary>
        private static void InsertEarthworkTable(Point3d insertionPoint, List<EarthworkSetWrapper> earthworkSets)
        {
            var exportSettings = UserSettings.Current.EarthworkProcessorSettings.ExcelOrTableExportSettings;
            var columns = exportSettings.DataColumns.Where(c => c.Included).OrderBy(c => c.Order).ToList();
            GetRowsAndColumnsInExcelExport(earthworkSets, exportSettings, columns, out int rowCount, out int columnCount);
            if (rowCount * columnCount <= 0)
            {
                return;
            }

            var database = CurrentAcDocument.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var space = transaction.GetObject<BlockTableRecord>(database.CurrentSpaceId, OpenMode.ForWrite);
                var styles = transaction.GetObject<DBDictionary>(database.TableStyleDictionaryId, OpenMode.ForRead);
                var table = new Table
                {
                    TableStyle = styles.Contains(exportSettings.TableStyle) ? styles.GetAt(exportSettings.TableStyle) : styles.GetAt(GetDefaultTableStyle()),
                    Layer = Layer
                };
                table.SetSize(rowCount, columnCount);
                space.AppendEntity(table);
                transaction.AddNewlyCreatedDBObject(table, true);
                AnnotateEarthworkSetTable(transaction, earthworkSets, exportSettings, columns, insertionPoint, table, rowCount, columnCount);
                transaction.Commit();
            }
        }

        #endregion

        #region Surface folders

        private const string SurfaceFoldersKey = "EarthworkProcessorSurfaceFolders";

        /// <summary>Records the surfaces in the set's folder (a dictionary of the drawing named after the set).</summary>
        private static void AddNewSurfacesToEWPFolder(Database database, string earthworkSetName, List<ObjectId> surfaceIds)
        {
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var folder = SurfaceFolder(transaction, database, earthworkSetName, true);
                foreach (var surfaceId in surfaceIds)
                {
                    string key = surfaceId.Handle.Value.ToString();
                    if (!folder.Contains(key))
                    {
                        folder.SetAt(key, new Xrecord { Data = new ResultBuffer(new TypedValue((int)DxfCode.Handle, key)) });
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>Takes the surfaces out of every set's folder.</summary>
        private static void TrashExistingSurfacesInEWPFolder(Database database, List<ObjectId> surfaceIds)
        {
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var folders = SurfaceFolders(transaction, database, false);
                foreach (var entry in folders ?? Enumerable.Empty<DBDictionaryEntry>())
                {
                    var folder = transaction.GetObject<DBDictionary>(entry.Value, OpenMode.ForWrite);
                    foreach (var surfaceId in surfaceIds.Where(id => folder.Contains(id.Handle.Value.ToString())))
                    {
                        EraseObject(transaction, folder.Remove(surfaceId.Handle.Value.ToString()));
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>Removes the set's folder.</summary>
        private static void TrashSurfaceFolder(Database database, string earthworkSetName)
        {
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var folders = SurfaceFolders(transaction, database, false);
                if (folders != null && folders.Contains(earthworkSetName))
                {
                    EraseObject(transaction, folders.Remove(earthworkSetName));
                }

                transaction.Commit();
            }
        }

        private static DBDictionary SurfaceFolders(Transaction transaction, Database database, bool create)
        {
            var nod = transaction.GetObject<DBDictionary>(database.NamedObjectsDictionaryId, OpenMode.ForWrite);
            if (nod.Contains(SurfaceFoldersKey))
            {
                return transaction.GetObject<DBDictionary>(nod.GetAt(SurfaceFoldersKey), OpenMode.ForWrite);
            }

            if (!create)
            {
                return null;
            }

            var folders = new DBDictionary();
            nod.SetAt(SurfaceFoldersKey, folders);
            transaction.AddNewlyCreatedDBObject(folders, true);
            return folders;
        }

        private static DBDictionary SurfaceFolder(Transaction transaction, Database database, string earthworkSetName, bool create)
        {
            var folders = SurfaceFolders(transaction, database, create);
            if (folders.Contains(earthworkSetName))
            {
                return transaction.GetObject<DBDictionary>(folders.GetAt(earthworkSetName), OpenMode.ForWrite);
            }

            var folder = new DBDictionary();
            folders.SetAt(earthworkSetName, folder);
            transaction.AddNewlyCreatedDBObject(folder, true);
            return folder;
        }

        #endregion
    }

    /// <summary>The key the earthwork processor keeps its settings and object data under in the drawing.</summary>
    internal static class DrawingStorage
    {
        internal const string Key = "EarthworkProcessor";
    }
}
