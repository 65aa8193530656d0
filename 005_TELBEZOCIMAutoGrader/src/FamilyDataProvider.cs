using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.Wpf.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Reads and writes the list of grading families stored as JSON in the drawing's named objects
    /// dictionary, converting older filter settings while loading.
    /// </summary>
    internal class FamilyDataProvider
    {
        /// <summary>
        /// Always returns a list; on any failure the exception is shown and whatever families were
        /// gathered before the failure are returned, possibly none.
        /// </summary>
        internal List<GradingFamily> LoadFamilies()
        {
            List<GradingFamily> familiesList = new();

            try
            {
                Document document = AutoGrader.Document;
                Database db = document.Database;

                // retrieve families from the drawing
                using Transaction trans = db.TransactionManager.StartTransaction();

                // get the families from BOTH Named Objects Dictionary and Hive Named Object Dictionary - there is a chance they could coexist
                object getObjectFamilies = this.GetFamiliesFromDbDictionary(trans, db, AutoGrader.AGAutoCadStorageBag.Nod);
                // A null result means the key was absent, unreadable or not valid JSON, since
                // GetFamiliesFromDbDictionary turns every failure into null.
                if (getObjectFamilies != null)
                {
                    familiesList.AddRange((List<GradingFamily>)getObjectFamilies);
                }

                // Families under the hive key are appended after those under the main key, so if
                // both exist the list holds both sets and may hold duplicates.
                getObjectFamilies = this.GetFamiliesFromDbDictionary(trans, db, AutoGrader.AGAutoCadStorageBag.HiveNod);
                if (getObjectFamilies != null)
                {
                    familiesList.AddRange((List<GradingFamily>)getObjectFamilies);

                    // remove hive NOD if it exists as we just added families to the NOD
                    // it was either all added to the NOD, or there were no families to add to the NOD
                    using StorageManager sm = new StorageManager(Common.GetAutoCADStorageUtilsAuthorizationKey(), trans, db.NamedObjectsDictionaryId);
                    // The hive entry is deleted only when it was read successfully, and the
                    // deletion is kept only if the transaction commits below. Nothing is written
                    // back to the main key here, so the hive families persist only once
                    // SaveFamilies runs.
                    sm.DeleteDBDictionary(db.NamedObjectsDictionaryId, AutoGrader.AGAutoCadStorageBag.HiveNod);
                }

                // don't want people to have to be new to AGv2 to update to agv2.1 so converting the filters to the new filter property here
                // this covers all the places a filter setting currently live
                foreach (GradingFamily family in familiesList)
                {
                    // convert grading filter option settings to filter settings
                    if (family.FilterOptionSettings != null)
                    {
                        // A family can carry old option settings with no new filter object, so one
                        // is created before the old values are copied into it.
                        if (family.FilterSettings is null)
                        {
                            family.FilterSettings = new FilterSettings();
                        }

                        // The old settings win: any include or exclude value already present in
                        // FilterSettings is overwritten field by field.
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

                        // if user manually selected a parent feature line, convert that to the new filter setting as well
                        if (family.SelectedFilterOption == FilterSelectionEnum.SelectInDrawing || (family.GradingType == GradingTypeEnum.Perpendicular && family.SelectedFilterOption == default))
                        {
                            // parent feature line handle may have been set in load settings, override it if manually selected in filter window
                            family.FilterSettings.ManuallySelectedObjects = new List<Handle>(family.ParentFeatureLines);
                        }

                        // nullify the filter option settings as settings are now saved in filter settings
                        family.FilterOptionSettings = null;
                    }

                    // convert grading station filter option settings to filter settings
                    if (family.StationOptionSettings.FilterOptionSettings != null)
                    {
                        // The station settings are converted the same way, but this branch reads
                        // StationOptionSettings without a null check, so a family with no station
                        // settings throws and ends the whole load.
                        if (family.StationOptionSettings.FilterSettings is null)
                        {
                            family.StationOptionSettings.FilterSettings = new FilterSettings();
                        }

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

                        // if user manually selected child feature lines, convert that to the new filter setting as well
                        if (family.GradingType == GradingTypeEnum.TemplateInsertion)
                        {
                            // The manual selection for station filters comes from the child
                            // feature line selection, and only for template insertion grading.
                            if (family.SelectedPerpChildFilterOption == FilterSelectionEnum.SelectInDrawing)
                            {
                                // parent feature line handle may have been set in load settings, override it if manually selected in filter window
                                family.StationOptionSettings.FilterSettings.ManuallySelectedObjects = new List<Handle>(family.SelectedChildFeatureLines);
                            }
                        }

                        // nullify the filter option settings as settings are now saved in filter settings
                        family.StationOptionSettings.FilterOptionSettings = null;
                    }

                    // Child filter conversion and target line conversion apply only to
                    // perpendicular grading; families of other types keep their child feature line
                    // option settings untouched.
                    if (family.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (family.PerpChildFilterOptionSettings != null)
                        {
                            // convert perpendicular filter option settings to filter settings
                            if (family.PerpChildFilterSettings is null)
                            {
                                family.PerpChildFilterSettings = new FilterSettings();
                            }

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

                            // if user manually selected child feature lines, convert that to the new filter setting as well
                            if (family.SelectedPerpChildFilterOption == FilterSelectionEnum.SelectInDrawing)
                            {
                                // parent feature line handle may have been set in load settings, override it if manually selected in filter window
                                family.PerpChildFilterSettings.ManuallySelectedObjects = new List<Handle>(family.SelectedChildFeatureLines);
                            }
                        }

                        // Cleared even when it was already null, so after loading a perpendicular
                        // family never carries the old child option settings.
                        family.PerpChildFilterOptionSettings = null;

                        // target handle filter settings
                        foreach (ChildFeatureLine childFeatureLine in family.ChildFeatureLines)
                        {
                            // Only methods that pick target objects have target filters worth
                            // converting; other methods keep their option settings as they are.
                            if (childFeatureLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines ||
                                childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline )
                            {
                                if (childFeatureLine.FilterOptionSettings != null)
                                {
                                    // convert perpendicular target handle filter option settings to filter settings
                                    if (childFeatureLine.FilterSettings is null)
                                    {
                                        childFeatureLine.FilterSettings = new FilterSettings();
                                    }

                                    childFeatureLine.FilterSettings.Layer.Include = childFeatureLine.FilterOptionSettings.IncludeLayer;
                                    childFeatureLine.FilterSettings.Layer.Exclude = childFeatureLine.FilterOptionSettings.ExcludeLayer;
                                    childFeatureLine.FilterSettings.LayerDesc.Include = childFeatureLine.FilterOptionSettings.IncludeLayerDescription;
                                    childFeatureLine.FilterSettings.LayerDesc.Exclude = childFeatureLine.FilterOptionSettings.ExcludeLayerDescription;
                                    childFeatureLine.FilterSettings.ObjectName.Include = childFeatureLine.FilterOptionSettings.IncludeName;
                                    childFeatureLine.FilterSettings.ObjectName.Exclude = childFeatureLine.FilterOptionSettings.ExcludeName;
                                    childFeatureLine.FilterSettings.ObjectDesc.Include = childFeatureLine.FilterOptionSettings.IncludeObjectDescription;
                                    childFeatureLine.FilterSettings.ObjectDesc.Exclude = childFeatureLine.FilterOptionSettings.ExcludeObjectDescription;
                                    childFeatureLine.FilterSettings.ObjectStyle.Include = childFeatureLine.FilterOptionSettings.IncludeStyle;
                                    childFeatureLine.FilterSettings.ObjectStyle.Exclude = childFeatureLine.FilterOptionSettings.ExcludeStyle;
                                    childFeatureLine.FilterSettings.Site.Include = childFeatureLine.FilterOptionSettings.IncludeSite;
                                    childFeatureLine.FilterSettings.Site.Exclude = childFeatureLine.FilterOptionSettings.ExcludeSite;

                                    // if user has manually selected a target setting, convert that to the new filter setting as well
                                    // Also, skipping this if a target setting is chosen instead of slope to target option selected
                                    if (childFeatureLine.SelectedTargetSetting == new Handle())
                                    {
                                        // An empty handle means no named target setting was
                                        // chosen, so the manually picked target lines become the
                                        // manual selection. A TargetLines of null would throw
                                        // here.
                                        childFeatureLine.FilterSettings.ManuallySelectedObjects = new List<Handle>(childFeatureLine.TargetLines);
                                    }

                                    childFeatureLine.FilterOptionSettings = null;
                                }
                            }
                        }

                        // user store, convert the saved ALL filter option to the save as filter option
                        // this is less relating to filters centered and just ensures the .user options are correct
                        if (family.SelectedFilterOption == default)
                        {
                            {
                                // The enum default is replaced by manual selection so the saved
                                // user options open on the drawing selection instead of the
                                // default value.
                                family.SelectedFilterOption = FilterSelectionEnum.SelectInDrawing;
                            }
                        }
                    }
                }

                // The commit keeps the hive dictionary deletion; the conversions are made only on
                // the objects in memory.
                trans.Commit();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "loading grading families from drawing");
            }

            return familiesList;
        }

        /// <summary>
        /// Returns a List&lt;GradingFamily&gt; boxed as object, or null when reading or
        /// deserializing fails for any reason.
        /// </summary>
        private object GetFamiliesFromDbDictionary(Transaction trans, Database db, string nodKey)
        {
            try
            {
                using StorageManager sm = new StorageManager(Common.GetAutoCADStorageUtilsAuthorizationKey(), trans, db.NamedObjectsDictionaryId);
                string data = sm.ReadFromDBDictionary(db.NamedObjectsDictionaryId, nodKey, AutoGrader.AGAutoCadStorageBag.Entry);
                // JSON holding the literal null also deserializes to null, so callers cannot tell
                // it apart from a missing key.
                object deserializeObject = JsonConvert.DeserializeObject(data, typeof(List<GradingFamily>));
                return deserializeObject;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads and then always deletes the hive entry, even when reading it failed.
        /// </summary>
        private List<GradingFamily> RetrieveAndDeleteHiveAddedFamiliesIfExist(Transaction trans, Database db)
        {
            object deserializeObject = null;
            using StorageManager sm = new StorageManager(Common.GetAutoCADStorageUtilsAuthorizationKey(), trans, db.NamedObjectsDictionaryId);
            try
            {
                string data = sm.ReadFromDBDictionary(db.NamedObjectsDictionaryId, AutoGrader.AGAutoCadStorageBag.HiveNod, AutoGrader.AGAutoCadStorageBag.Entry);
                deserializeObject = JsonConvert.DeserializeObject(data, typeof(List<GradingFamily>));
            }
            catch (Exception)
            {
                // no need to catch here, just continue
            }

            // This runs whether or not the read succeeded, so unreadable hive data is discarded.
            sm.DeleteDBDictionary(db.NamedObjectsDictionaryId, AutoGrader.AGAutoCadStorageBag.HiveNod);

            if (deserializeObject is null)
            {
                return null;
            }

            return (List<GradingFamily>)deserializeObject;
        }

        /// <summary>
        /// Overwrites the main key with the full list, so the caller must pass every family to
        /// keep. Errors are shown, not thrown.
        /// </summary>
        internal void SaveFamilies(List<GradingFamily> familiesList)
        {
            Document document = AutoGrader.Document;
            Database db = document.Database;

            try
            {
                using Transaction trans = db.TransactionManager.StartTransaction();

                // Indent must be None to keep JSON data small
                string familiesListJson = JsonConvert.SerializeObject(familiesList, new JsonSerializerSettings
                {
                    Formatting = Newtonsoft.Json.Formatting.None
                });

                using StorageManager sm = new StorageManager(Common.GetAutoCADStorageUtilsAuthorizationKey(), trans, db.NamedObjectsDictionaryId);
                // Only the main key is written; any hive entry is left for LoadFamilies to merge
                // and remove.
                sm.WriteToDBDictionary(db.NamedObjectsDictionaryId, AutoGrader.AGAutoCadStorageBag.Nod, AutoGrader.AGAutoCadStorageBag.Entry, familiesListJson);

                trans.Commit();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "saving grading families to drawing");
            }
        }
    }
}
