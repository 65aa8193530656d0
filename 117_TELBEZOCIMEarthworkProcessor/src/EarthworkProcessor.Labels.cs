/*
 * Creates, updates, finds and deletes model-space MText labels and builds their text from the
 * user's label settings. Each label carries LabelXData holding an id, its owner's handle and its
 * own handle. CreateLabel and UpdateLabel take text style, attachment and rotation from the same
 * settings, and GetLabelRotation matches the label point against paper-space viewports. FindLabels
 * collects the labels for an id as owner-handle/ObjectId pairs, and TakeLabel removes one matching
 * pair per call. Each BuildLabelText overload walks the checked data columns in display order,
 * turns each display name into a field name through a lookup, and formats one line per column with
 * BuildLabelLine and GetFieldValue.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.EarthworkProcessor.Classes.Bundles;
using TELBEZO.CIM.EarthworkProcessor.Classes.XData;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.EarthworkProcessor
{
    internal partial class EarthworkProcessor : ProgressReporter
    {
        /// <summary>
        /// Works inside the caller's transaction and never commits, so the label exists only if the
        /// caller commits. The label is appended and registered before SetXData because its
        /// ObjectId and Handle are assigned only once it is in the database.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateLabel(
            Transaction transaction, Database database, Point3d location, string contents, string id, string ownerHandle, string layer)
        {
            using (ModelSpaceBundle bundle = transaction.GetModelSpaceBundle(database, OpenMode.ForWrite, OpenMode.ForRead))
            {
                BlockTableRecord blockTableRecord = transaction.GetObject<BlockTableRecord>(bundle.BlockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                var label = new MText();
                label.SetDatabaseDefaults();

                var tst = transaction.GetObject<TextStyleTable>(database.TextStyleTableId, OpenMode.ForRead);
                // The style named in settings has to exist in the drawing, because the table
                // indexer looks up an existing record and does not create one.
                label.TextStyleId = tst[UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.TextStyle];
                // The justification setting is parsed case-insensitively, and a string that names
                // no Justification member makes Enum.Parse throw.
                label.Attachment = GetAttachmentPoint((TELBEZO.CIM.EarthworkProcessor.Enums.Justification)Enum.Parse(typeof(TELBEZO.CIM.EarthworkProcessor.Enums.Justification), UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.Justification, true));

                // Rotation is taken from the target point before Location is assigned, so it
                // depends only on where the label will sit.
                label.Rotation = GetLabelRotation(transaction, database, location);
                label.Location = location;
                label.Contents = contents;
                label.Layer = layer;

                blockTableRecord.AppendEntity(label);
                transaction.AddNewlyCreatedDBObject(label, true);

                // The handle is stored as the decimal form of Handle.Value, not the hex form
                // AutoCAD displays; handle 2A is stored as "42".
                SetXData(label.ObjectId, new LabelXData
                {
                    Id = id,
                    OwnerHandle = ownerHandle,
                    Handle = label.Handle.Value.ToString()
                });
            }
        }


        /// <summary>
        /// Turns the layer setting into a real layer name. The zero sentinel, or the active layer
        /// when it is zero, goes through GetZeroLayerName without opening the layer table. Any
        /// other name is created if missing, in a transaction of its own that is committed before
        /// the name is returned, so assigning it to an entity later finds the layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetLabelLayer(Database database)
        {
            string layer;
            // Both variables start as the setting, and only layerSetting is replaced by the active
            // layer name, so the sentinel checks still see the raw setting.
            string layerSetting = layer = UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.Layer;
            if (layer.Equals(LayerNames.LayerNameZero))
            {
                return GetZeroLayerName();
            }
            else if (layer.Equals(LayerNames.LayerNameActive))
            {
                // For the active-layer option, the name is read from the current system variable
                // each time this runs, so labels follow whatever layer is current.
                layerSetting = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable(SystemVariables.LSysVarActiveLayer).ToString();
                if (layerSetting == LayerNames.LayerNameZero)
                {
                    return GetZeroLayerName();
                }
            }

            using (Transaction t = database.TransactionManager.StartTransaction())
            {
                using (LayerTable lt = t.GetObject<LayerTable>(database.LayerTableId, OpenMode.ForRead))
                {
                    if (!lt.Has(layerSetting))
                    {
                        // A missing layer is added with default properties and only its name set;
                        // a setting of "Labels" with no such layer adds a plain "Labels" layer.
                        using (LayerTableRecord ltr = new LayerTableRecord())
                        {
                            ltr.Name = layerSetting;
                            // The table was opened for read, so it is upgraded only on the path
                            // that adds a record.
                            lt.UpgradeOpen();
                            lt.Add(ltr);
                            t.AddNewlyCreatedDBObject(ltr, true);
                        }
                    }

                    // The commit runs whether or not a layer was added, which keeps the new record
                    // when one was.
                    t.Commit();
                }
            }

            return layerSetting;
        }

        /// <summary>
        /// Returns a rotation in radians. Only View orientation looks at viewports; World
        /// orientation, or no suitable viewport containing the point, gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double GetLabelRotation(Transaction transaction, Database database, Point3d location)
        {
            // Only View orientation derives rotation from a viewport; World orientation leaves
            // labels at zero rotation, on the world axes.
            if (UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.Orientation.Equals(TELBEZO.CIM.EarthworkProcessor.Enums.Orientation.View.ToString()))
            {
                // At this point the list holds layout ids taken from the layout dictionary, with
                // the Model layout left out.
                List<Autodesk.AutoCAD.DatabaseServices.ObjectId> viewportIds = new List<ObjectId>();
                using (DBDictionary dBDictionary = transaction.GetObject<DBDictionary>(database.LayoutDictionaryId, OpenMode.ForRead))
                {
                    viewportIds.AddRange(dBDictionary.Cast<DictionaryEntry>().Where(x => x.Key.ToString() != Layout.ModelLayoutName).Select(x => (ObjectId)x.Value));
                }
                // Sorting by handle value fixes the order, so when viewports overlap the same one
                // is found first on every run.
                viewportIds = viewportIds.OrderBy(x => x.Handle.Value).ToList();

                List<Autodesk.AutoCAD.DatabaseServices.ObjectId> result = new List<ObjectId>();
                var viewportClass = RXObject.GetClass(typeof(Viewport));

                foreach (var viewportId in viewportIds)
                {
                    using (Layout layout = transaction.GetObject<Layout>(viewportId, OpenMode.ForRead))
                    {
                        using (BlockTableRecord btr = transaction.GetObject<BlockTableRecord>(layout.BlockTableRecordId, OpenMode.ForRead))
                        {
                            // Keeps only entities in each layout's block whose runtime class is
                            // Viewport. An id whose class cannot be read throws inside the filter
                            // and is treated as not a viewport rather than ending the scan.
                            result.AddRange(
                                btr.Cast<ObjectId>().Where(n => 
                                {
                                    try 
                                    { 
                                        return n.IsValid && n.ObjectClass.Equals(viewportClass); 
                                    }
                                    catch(System.Exception)
                                    { 
                                        return false; 
                                    }
                                })
                                );
                        }
                    }
                }

                foreach (var viewportId in result)
                {
                    using (Viewport viewport = (transaction.GetObject<Viewport>(viewportId, OpenMode.ForRead)))
                    {
                        // Perspective viewports are skipped, and the next viewport in handle order
                        // is tried.
                        if (viewport.PerspectiveOn)
                        {
                            continue;
                        }

                        if (viewport.ContainedBy(location))
                        {
                            // The first containing viewport wins, and its twist is negated to
                            // counter the view rotation; a twist of 0.5236 rad (30°) gives a label
                            // rotation of -0.5236.
                            return -viewport.TwistAngle;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Reapplies the current style, justification and rotation settings to an existing label
        /// and replaces its text and layer, leaving Location and XData untouched. Rotation is
        /// recomputed from the label's existing location. Commit is left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateLabel(Transaction transaction, Database database, Autodesk.AutoCAD.DatabaseServices.ObjectId labelId, string contents, string layer)
        {
            MText text = transaction.GetObject<MText>(labelId, OpenMode.ForWrite);
            var tst = transaction.GetObject<TextStyleTable>(database.TextStyleTableId, OpenMode.ForRead);
            text.TextStyleId = tst[UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.TextStyle];
            text.Attachment = GetAttachmentPoint((TELBEZO.CIM.EarthworkProcessor.Enums.Justification)Enum.Parse(typeof(TELBEZO.CIM.EarthworkProcessor.Enums.Justification), UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.Justification, true));
            text.Rotation = GetLabelRotation(transaction, database, text.Location);
            text.Contents = contents;
            text.Layer = layer;
        }

        /// <summary>
        /// Uses and commits its own transaction, so it must not depend on a caller's open
        /// transaction to take effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DeleteLabels(string id, Database database)
        {
            using (Transaction t = database.TransactionManager.StartTransaction())
            {
                var objectIds = GetLabelIds(t, database);
                if (objectIds != null && objectIds.Count > 0)
                {
                    foreach (ObjectId item in objectIds)
                    {
                        using (MText text = t.GetObject<MText>(item, OpenMode.ForWrite))
                        {
                            // Only the XDataBase part is read, so labels are matched on id and
                            // handle without needing the owner handle.
                            XDataBase xData = GetXData(t, item, typeof(XDataBase)) as XDataBase;
                            if (xData != null)
                            {
                                // The comparison object is built from the requested id and the
                                // label's own current handle; whether the stored XData counts as a
                                // match is decided by XDataBase.Equals.
                                if (xData.Equals(new XDataBase { Id = id, Handle = text.Handle.Value.ToString() }))
                                {
                                    text.Erase();
                                    text.Dispose();
                                }
                            }
                        }
                    }
                }

                t.Commit();
            }
        }

        /// <summary>
        /// Returns one (owner handle, label ObjectId) pair per matching label, or an empty list
        /// when none match. ObjectIds stay valid after this transaction ends, so callers can open
        /// the labels later in other transactions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<Tuple<string, ObjectId>> FindLabels(string id, Database database)
        {
            var result = new List<Tuple<string, ObjectId>>();
            using (Transaction t = database.TransactionManager.StartTransaction())
            {
                var objectIds = GetLabelIds(t, database);
                if (objectIds != null && objectIds.Count > 0)
                {
                    foreach (ObjectId item in objectIds)
                    {
                        using (MText text = t.GetObject<MText>(item, OpenMode.ForWrite))
                        {
                            LabelXData xData = GetXData(t, item, typeof(LabelXData)) as LabelXData;
                            if (xData != null)
                            {
                                if (xData.Equals(new XDataBase { Id = id, Handle = text.Handle.Value.ToString() }))
                                {
                                    result.Add(new Tuple<string, ObjectId>(xData.OwnerHandle, text.ObjectId));
                                }
                            }
                        }
                    }
                }

                t.Commit();
            }

            return result;
        }

        /// <summary>
        /// Hands out the first label recorded for the given owner and removes it from the list, so
        /// repeated calls return different labels. With [("A", id1), ("A", id2)], three calls for
        /// "A" return id1, id2 and then ObjectId.Null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ObjectId TakeLabel(string parentHandle, List<Tuple<string, ObjectId>> labels)
        {
            var d = labels.Where(
                            n => n.Item1 == parentHandle).FirstOrDefault();
            if (d == null)
            {
                return ObjectId.Null;
            }
            labels.Remove(d);
            return d.Item2;
        }

        /// <summary>
        /// Concatenates one line per checked column in DisplayOrder. The result is empty when no
        /// column is checked or when none maps to a field name. Capitalization is parsed once for
        /// the whole label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildLabelText(EarthworkSetWrapper earthworkSet)
        {
            string result = string.Empty;
            var capitalization = (Capitalization)Enum.Parse(typeof(Capitalization), UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.Capitalization, true);
            var IsFieldNamePrefix = UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.IsFieldNamePrefix;

            foreach (var i in UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.DataColumns.Where(n => n.IsChecked).OrderBy(x => x.DisplayOrder))
            {
                // When no lookup entry has the display name, the default entry's Value is used,
                // which for a reference type is null, and BuildLabelLine then contributes nothing
                // for that column.
                var fieldName = FirstLookup.Where(n => n.Key == i.DisplayName).FirstOrDefault().Value;
                result += BuildLabelLine(earthworkSet, IsFieldNamePrefix, i, fieldName, capitalization);
            }

            return result;
        }

        /// <summary>
        /// Builds one line as optional "DisplayName + separator" followed by the value and a
        /// newline, then applies capitalization to the whole line, prefix included. Display name
        /// "Depth" and value "1.20" give "Depth", the separator, "1.20" and a newline before
        /// capitalization. A null field name or value gives an empty string, so the column leaves
        /// no blank line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildLabelLine(EarthworkSetWrapper earthworkSet, bool isFieldNamePrefix, DataColumn dataColumn, string fieldName, Capitalization capitalization)
        {
            string result1;

            string result2 = string.Empty;
            if (fieldName != null)
            {
                string str = isFieldNamePrefix ? dataColumn.DisplayName + Constants.LabelFieldSeparator : string.Empty;

                result1 = GetFieldValue(earthworkSet, dataColumn, fieldName,
                    UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.IsUnitSuffix);

                // A missing value drops the prefix as well, so no label line is left with a name
                // and no value.
                if (result1 == null)
                {
                    str = string.Empty;
                }
                else
                {
                    str = str + result1 + Environment.NewLine;
                }
                result2 += str.CapitalizeString(capitalization);
            }

            return result2;
        }

        /// <summary>
        /// Numeric columns are formatted only when the raw value parses as a double under the
        /// current culture; an unparsable string passes through unchanged and null stays null.
        /// Non-numeric values are returned raw. isDefault is passed through to FormatNumber.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetFieldValue(EarthworkSetWrapper earthworkSet, DataColumn dataColumn, string fieldName, bool isUnitSuffix, bool isDefault = true)
        {
			string result;
            if (dataColumn.IsNumeric)
            {
                result = earthworkSet.GetPropertyValue(fieldName);
                double num;
                if ((result != null) && double.TryParse(result, out num))
                {
                    result = FormatNumber(num, dataColumn.NumericFieldFormattings, isUnitSuffix, isDefault);
                }
            }
            else
            {
                result = earthworkSet.GetPropertyValue(fieldName);
            }

            return result;
        }

        /// <summary>
        /// Region variant of label building: the same column walk, but field names come from
        /// SecondLookup, and values are read from the region and, for two summary fields, from the
        /// earthwork set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildLabelText(RegionWrapper region, EarthworkSetWrapper earthworkSet)
        {
            string result = string.Empty;
            var IsFieldNamePrefix = UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.IsFieldNamePrefix;

            foreach (var i in UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.DataColumns.Where(n => n.IsChecked).OrderBy(x => x.DisplayOrder))
            {
                var fieldName = SecondLookup.FirstOrDefault(n => n.Key == i.DisplayName).Value;
                result += BuildLabelLine(region, earthworkSet, IsFieldNamePrefix, i, fieldName);
            }

            return result;
        }

        /// <summary>
        /// Same line rules as the set-only overload, except that the capitalization setting is
        /// parsed again for each line inside this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildLabelLine(RegionWrapper region, EarthworkSetWrapper earthworkSet, bool isFieldNamePrefix, DataColumn dataColumn, string fieldName)
        {
            string result;

            string result2 = string.Empty;
            if (fieldName != null)
            {
                string str = isFieldNamePrefix ? dataColumn.DisplayName + Constants.LabelFieldSeparator : string.Empty;

                result = GetFieldValue(region, earthworkSet, dataColumn, fieldName,
                    UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.IsUnitSuffix);

                if (result == null)
                {
                    str = string.Empty;
                }
                else
                {
                    str = str + result + Environment.NewLine;
                }

                result2 += str.CapitalizeString(
                    (Capitalization)Enum.Parse(typeof(Capitalization), UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.Capitalization, true));
            }

            return result2;
        }

        /// <summary>
        /// Numeric columns always read from the region, even for the summary fields. Non-numeric
        /// area-effective and total-depth fields read from the earthwork set, and every other
        /// non-numeric field reads from the region.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetFieldValue(RegionWrapper region, EarthworkSetWrapper earthworkSet, DataColumn dataColumn, string fieldName, bool isUnitSuffix, bool isDefault = true)
        {
            string result;
            if (dataColumn.IsNumeric)
            {
                result = region.GetPropertyValue(fieldName);
                double num;
                if ((result != null) && double.TryParse(result, out num))
                {
                    result = FormatNumber(num, dataColumn.NumericFieldFormattings, isUnitSuffix, isDefault);
                }
            }
            else if (fieldName.Equals(SummaryValuesOption.AreaEffectiveConstant) || fieldName.Equals(SummaryValuesOption.TotalDepthConstant))
            {
                result = earthworkSet.GetPropertyValue(fieldName);
            }
            else
            {
                result = region.GetPropertyValue(fieldName);
            }

            return result;
        }
    }
}
