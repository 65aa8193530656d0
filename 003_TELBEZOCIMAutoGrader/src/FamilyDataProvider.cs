/*
 * Loads and saves the drawing's grading families as JSON in the named objects dictionary, using
 * StorageManager inside an AutoCAD transaction. GetFamilies reads the list stored under the Nod
 * key and then any list still under the HiveNod key. It deletes the HiveNod dictionary once that
 * list is read, and converts the older per-family filter option objects into FilterSettings
 * include/exclude pairs before returning. UpdateFamilies writes the whole list back under the Nod
 * key only, so after a load-and-save round trip the data sits in one place in the converted form.
 * The public methods report failures through the add-in's exception handler instead of throwing.
 */
#nullable disable
using TELBEZO.AutoCAD.Storage;
using TELBEZO.C3D.Shared.Classes;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Holds no state; each public call opens its own transaction on the document returned by
    /// AutoGrader.GetAutoGraderDocument.
    /// </summary>
    internal class FamilyDataProvider
    {
        /// <summary>
        /// Returns the Nod families first and then the HiveNod families in one list, with no
        /// merging, so a family stored under both keys appears twice. If anything throws, the list
        /// built so far is returned, possibly empty. The transaction is then disposed without a
        /// commit, which rolls back the HiveNod deletion.
        /// </summary>
        internal List<GradingFamily> GetFamilies()
        {
            List<GradingFamily> result = new List<GradingFamily>();

            try
            {
                var doc = AutoGrader.GetAutoGraderDocument();
                var db = doc.Database;
                // The using declaration keeps the transaction open until the method returns, so
                // both reads, the HiveNod delete and the Commit all share it.
                using var trans = db.TransactionManager.StartTransaction();
                var dbObject = GetFamilies(trans, db, AutoGrader.StorageKeys.Nod);
                if (dbObject != null)
                {
                    // The cast matches the type the helper asks JsonConvert to build; the helper
                    // returns null rather than another type.
                    result.AddRange((List<GradingFamily>)dbObject);
                }

                dbObject = GetFamilies(trans, db, AutoGrader.StorageKeys.HiveNod);
                if (dbObject != null)
                {
                    result.AddRange((List<GradingFamily>)dbObject);
                    // HiveNod is deleted only after its list was read, so data there that cannot
                    // be read stays in the drawing.
                    using var storage = new StorageManager(Common.GetProduct(), trans, db.NamedObjectsDictionaryId);
                    storage.DeleteDBDictionary(db.NamedObjectsDictionaryId, AutoGrader.StorageKeys.HiveNod);
                }

                // Each legacy option object is copied into the newer FilterSettings form and then
                // set to null, so a second load finds nothing to convert. The converted state
                // reaches the drawing only if the list is saved later, for example through
                // UpdateFamilies.
                foreach (var family in result)
                {
                    if (family.FilterOptionSettings != null)
                    {
                        // An existing FilterSettings object is kept and its six Include/Exclude
                        // pairs are overwritten; a new one is created only when none is present.
                        if (family.FilterSettings == null) family.FilterSettings = new FilterSettings();
                        family.FilterSettings.Layer.Include = family.FilterOptionSettings.IncludeLayer;
                        family.FilterSettings.Layer.Exclude = family.FilterOptionSettings.ExcludeLayer;
                        family.FilterSettings.LayerDesc.Include = family.FilterOptionSettings.IncludeLayerDescription;
                        family.FilterSettings.LayerDesc.Exclude = family.FilterOptionSettings.ExcludeLayerDescription;
                        family.FilterSettings.ObjectName.Include = family.FilterOptionSettings.IncludeName;
                        family.FilterSettings.ObjectName.Exclude = family.FilterOptionSettings.ExcludeName;
                        family.FilterSettings.ObjectDesc.Include = family.FilterOptionSettings.IncludeObjectDescription;
                        family.FilterSettings.ObjectDesc.Exclude = family.FilterOptionSettings.ExcludeObjectDescription;
                        family.FilterSettings.ObjectStyle.Include = family.FilterOptionSettings.IncludeStyle;
                        family.FilterSettings.ObjectStyle.Exclude = family.FilterOptionSettings.ExcludeStyle;
                        family.FilterSettings.Site.Include = family.FilterOptionSettings.IncludeSite;
                        family.FilterSettings.Site.Exclude = family.FilterOptionSettings.ExcludeSite;

                        // Manual selection is set for SelectInDrawing, and also for a
                        // Perpendicular family whose option still holds the enum default, before
                        // the later step that fills that default in.
                        if (family.SelectedFilterOption == FilterSelectionEnum.SelectInDrawing || (family.GradingType == GradingTypeEnum.Perpendicular && family.SelectedFilterOption == default))
                        {
                            // A new list is built, so later edits to ManuallySelectedObjects leave
                            // ParentFeatureLines unchanged.
                            family.FilterSettings.ManuallySelectedObjects = new List<Handle>(family.ParentFeatureLines);
                        }

                        family.FilterOptionSettings = null;
                    }
                    
                    // Station filters get the same conversion, but here manual selection depends
                    // on TemplateInsertion plus SelectedPerpChildFilterOption and copies
                    // SelectedChildFeatureLines instead of the parent lines.
                    if (family.StationOptionSettings.FilterOptionSettings != null)
                    {
                        if (family.StationOptionSettings.FilterSettings == null) family.StationOptionSettings.FilterSettings = new FilterSettings();
                        family.StationOptionSettings.FilterSettings.Layer.Include = family.StationOptionSettings.FilterOptionSettings.IncludeLayer;
                        family.StationOptionSettings.FilterSettings.Layer.Exclude = family.StationOptionSettings.FilterOptionSettings.ExcludeLayer;
                        family.StationOptionSettings.FilterSettings.LayerDesc.Include = family.StationOptionSettings.FilterOptionSettings.IncludeLayerDescription;
                        family.StationOptionSettings.FilterSettings.LayerDesc.Exclude = family.StationOptionSettings.FilterOptionSettings.ExcludeLayerDescription;
                        family.StationOptionSettings.FilterSettings.ObjectName.Include = family.StationOptionSettings.FilterOptionSettings.IncludeName;
                        family.StationOptionSettings.FilterSettings.ObjectName.Exclude = family.StationOptionSettings.FilterOptionSettings.ExcludeName;
                        family.StationOptionSettings.FilterSettings.ObjectDesc.Include = family.StationOptionSettings.FilterOptionSettings.IncludeObjectDescription;
                        family.StationOptionSettings.FilterSettings.ObjectDesc.Exclude = family.StationOptionSettings.FilterOptionSettings.ExcludeObjectDescription;
                        family.StationOptionSettings.FilterSettings.ObjectStyle.Include = family.StationOptionSettings.FilterOptionSettings.IncludeStyle;
                        family.StationOptionSettings.FilterSettings.ObjectStyle.Exclude = family.StationOptionSettings.FilterOptionSettings.ExcludeStyle;
                        family.StationOptionSettings.FilterSettings.Site.Include = family.StationOptionSettings.FilterOptionSettings.IncludeSite;
                        family.StationOptionSettings.FilterSettings.Site.Exclude = family.StationOptionSettings.FilterOptionSettings.ExcludeSite;

                        if (family.GradingType == GradingTypeEnum.TemplateInsertion && family.SelectedPerpChildFilterOption == FilterSelectionEnum.SelectInDrawing)
                        {
                            family.StationOptionSettings.FilterSettings.ManuallySelectedObjects = new List<Handle>(family.SelectedChildFeatureLines);
                        }

                        family.StationOptionSettings.FilterOptionSettings = null;
                    }
                    
                    // Child filters and per-child-line filters are converted only for
                    // Perpendicular families; other types keep any PerpChildFilterOptionSettings
                    // as stored.
                    if (family.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (family.PerpChildFilterOptionSettings != null)
                        {
                            if (family.PerpChildFilterSettings == null) family.PerpChildFilterSettings = new FilterSettings();
                            family.PerpChildFilterSettings.Layer.Include = family.PerpChildFilterOptionSettings.IncludeLayer;
                            family.PerpChildFilterSettings.Layer.Exclude = family.PerpChildFilterOptionSettings.ExcludeLayer;
                            family.PerpChildFilterSettings.LayerDesc.Include = family.PerpChildFilterOptionSettings.IncludeLayerDescription;
                            family.PerpChildFilterSettings.LayerDesc.Exclude = family.PerpChildFilterOptionSettings.ExcludeLayerDescription;
                            family.PerpChildFilterSettings.ObjectName.Include = family.PerpChildFilterOptionSettings.IncludeName;
                            family.PerpChildFilterSettings.ObjectName.Exclude = family.PerpChildFilterOptionSettings.ExcludeName;
                            family.PerpChildFilterSettings.ObjectDesc.Include = family.PerpChildFilterOptionSettings.IncludeObjectDescription;
                            family.PerpChildFilterSettings.ObjectDesc.Exclude = family.PerpChildFilterOptionSettings.ExcludeObjectDescription;
                            family.PerpChildFilterSettings.ObjectStyle.Include = family.PerpChildFilterOptionSettings.IncludeStyle;
                            family.PerpChildFilterSettings.ObjectStyle.Exclude = family.PerpChildFilterOptionSettings.ExcludeStyle;
                            family.PerpChildFilterSettings.Site.Include = family.PerpChildFilterOptionSettings.IncludeSite;
                            family.PerpChildFilterSettings.Site.Exclude = family.PerpChildFilterOptionSettings.ExcludeSite;

                            if (family.SelectedPerpChildFilterOption == FilterSelectionEnum.SelectInDrawing)
                            {
                                family.PerpChildFilterSettings.ManuallySelectedObjects = new List<Handle>(family.SelectedChildFeatureLines);
                            }
                        }

                        family.PerpChildFilterOptionSettings = null;

                        foreach (var cfl in family.ChildFeatureLines)
                        {
                            // Only child lines using TargetFeatureLines or SlopeToPolyline have
                            // their target filter converted; other methods keep their
                            // FilterOptionSettings.
                            if (cfl.SelectedMethod == MethodSelectionEnum.TargetFeatureLines || cfl.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                            {
                                if (cfl.FilterOptionSettings != null)
                                {
                                    if (cfl.FilterSettings == null) cfl.FilterSettings = new FilterSettings();
                                    cfl.FilterSettings.Layer.Include = cfl.FilterOptionSettings.IncludeLayer;
                                    cfl.FilterSettings.Layer.Exclude = cfl.FilterOptionSettings.ExcludeLayer;
                                    cfl.FilterSettings.LayerDesc.Include = cfl.FilterOptionSettings.IncludeLayerDescription;
                                    cfl.FilterSettings.LayerDesc.Exclude = cfl.FilterOptionSettings.ExcludeLayerDescription;
                                    cfl.FilterSettings.ObjectName.Include = cfl.FilterOptionSettings.IncludeName;
                                    cfl.FilterSettings.ObjectName.Exclude = cfl.FilterOptionSettings.ExcludeName;
                                    cfl.FilterSettings.ObjectDesc.Include = cfl.FilterOptionSettings.IncludeObjectDescription;
                                    cfl.FilterSettings.ObjectDesc.Exclude = cfl.FilterOptionSettings.ExcludeObjectDescription;
                                    cfl.FilterSettings.ObjectStyle.Include = cfl.FilterOptionSettings.IncludeStyle;
                                    cfl.FilterSettings.ObjectStyle.Exclude = cfl.FilterOptionSettings.ExcludeStyle;
                                    cfl.FilterSettings.Site.Include = cfl.FilterOptionSettings.IncludeSite;
                                    cfl.FilterSettings.Site.Exclude = cfl.FilterOptionSettings.ExcludeSite;

                                    // When SelectedTargetSetting is the enum default, TargetLines
                                    // is copied in as the manual selection list.
                                    if (cfl.SelectedTargetSetting == default)
                                    {
                                        cfl.FilterSettings.ManuallySelectedObjects = new List<Handle>(cfl.TargetLines);
                                    }

                                    cfl.FilterOptionSettings = null;
                                }
                            }
                            var ss = cfl.SelectedNamingConvention;
                        }

                        // This runs after the manual-selection check above, so a Perpendicular
                        // family with an unset option has already received its parent handles by
                        // the time it is marked SelectInDrawing.
                        if (family.SelectedFilterOption == default)
                            family.SelectedFilterOption = FilterSelectionEnum.SelectInDrawing;
                    }
                }

                // The commit makes the HiveNod deletion permanent; the conversions above change
                // only the in-memory objects.
                trans.Commit();
            }
            catch (Exception e)
            {
                // The error is shown and not rethrown, so the caller still gets whatever list was
                // built.
                Commands.GetAddIn().ExceptionHandler.Show(e,"GetFamilies");
            }

            return result;
        }

        /// <summary>
        /// Reads the JSON string stored in the entry under itemName and deserializes it to
        /// List&lt;GradingFamily&gt;, returned as object. Any exception, such as a missing
        /// dictionary or malformed JSON, gives null, which the caller treats as no families from
        /// that source.
        /// </summary>
        private object GetFamilies(Autodesk.AutoCAD.DatabaseServices.Transaction trans, Database db, string itemName)
        {
            try
            {
                using var storage = new StorageManager(Common.GetProduct(), trans, db.NamedObjectsDictionaryId);
                return JsonConvert.DeserializeObject(storage.ReadFromDBDictionary(db.NamedObjectsDictionaryId, itemName, AutoGrader.StorageKeys.Entry), typeof(List<GradingFamily>));
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Gets the families from the dictionary and erases the Nod Dictionary.
        private List<GradingFamily> GetFamiliesAndDeleteNodDictionary(Autodesk.AutoCAD.DatabaseServices.Transaction trans, Database db)
        {
            object result = null;
            using (var storage = new StorageManager(Common.GetProduct(), trans, db.NamedObjectsDictionaryId))
            {
                try
                {
                    result = JsonConvert.DeserializeObject(storage.ReadFromDBDictionary(db.NamedObjectsDictionaryId, AutoGrader.StorageKeys.HiveNod, AutoGrader.StorageKeys.Entry), typeof(List<GradingFamily>));
                }
                catch (Exception)
                {
                    //Do Nothing
                }
                // The delete runs whether or not parsing succeeded, unlike the public GetFamilies,
                // which deletes HiveNod only after a successful read.
                storage.DeleteDBDictionary(db.NamedObjectsDictionaryId, AutoGrader.StorageKeys.HiveNod);
            }

            // result stays null when the read threw, so the caller gets null rather than an empty
            // list.
            if (result == null)
            {
                return null;
            }

            return (List<GradingFamily>)result;
        }

        /// <summary>
        /// Serializes the full list without indentation and stores it under the Nod key's entry.
        /// HiveNod is never written here, so this data comes back through the first read in
        /// GetFamilies.
        /// </summary>
        internal void UpdateFamilies(List<GradingFamily> gradingFamilies)
        {
            var doc = AutoGrader.GetAutoGraderDocument();
            var db = doc.Database;
            try
            {
                using (var trans = db.TransactionManager.StartTransaction())
                {
                    var families = JsonConvert.SerializeObject(gradingFamilies, Formatting.None);
                    using (var storage = new StorageManager(Common.GetProduct(), trans, db.NamedObjectsDictionaryId))
                    {
                        storage.WriteToDBDictionary(db.NamedObjectsDictionaryId, AutoGrader.StorageKeys.Nod, AutoGrader.StorageKeys.Entry, families);
                    }

                    // Without this commit the write is discarded when the transaction is disposed,
                    // which is what happens if serialization or storage throws.
                    trans.Commit();
                }
            }
            catch (Exception e)
            {
                Commands.GetAddIn().ExceptionHandler.Show(e,"UpdateFamilies");
            }
        }
    }
}
