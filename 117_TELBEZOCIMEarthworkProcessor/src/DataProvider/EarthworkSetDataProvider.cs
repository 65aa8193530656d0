/*
 * Loads and saves the drawing's earthwork sets as JSON text kept in the named objects dictionary.
 * GetEarthworkSets reads the Constants.Nod entry and then the Constants.HiveNod entry in one
 * transaction and merges them in that order. It deletes the HiveNod dictionary once read, resolves
 * each set's surfaces and returns cloned sets wrapped for the caller. SaveEarthworkSets writes the
 * whole list back under Constants.Nod alone. Exceptions on either path are shown through the
 * add-in's exception handler, not thrown.
 */
#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using TELBEZO.AutoCAD.Storage;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

using Newtonsoft.Json;

#endregion using

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider
{
    #region EarthworkSetDataProvider

    internal class EarthworkSetDataProvider : IEarthworkSetDataProvider
    {
        #region Public Methods

        /// <summary>
        /// evaluateSurfaces picks one of two passes: true calls SetSurfaces with extra flags and
        /// learns whether cut/fill net changed, while false may first clear MatchDefault and then
        /// calls SetSurfaces plainly; after a caught exception, whatever was already added to
        /// result is returned.
        /// </summary>
        public ObservableCollection<EarthworkSetWrapper> GetEarthworkSets( bool evaluateSurfaces = true )
        {
            var result = new ObservableCollection<EarthworkSetWrapper>();

            try
            {
                var currentDatabase = EarthworkProcessor.GetActiveWrapperDoc().Database;

                using ( var trans = currentDatabase.TransactionManager.StartTransaction() )
                {
                    var items      = new List<EarthworkSet>();
                    // ReadFromStorage gives null when reading or parsing throws, so that source
                    // simply adds nothing to items.
                    var sessionNod = ReadFromStorage( trans, currentDatabase, Constants.Nod );

                    if ( sessionNod != null )
                    {
                        items.AddRange( (List<EarthworkSet>)sessionNod );
                    }

                    var hiveNod = ReadFromStorage( trans, currentDatabase, Constants.HiveNod );

                    if ( hiveNod != null )
                    {
                        items.AddRange( (List<EarthworkSet>)hiveNod );

                        using ( var storageManager = new StorageManager( Common.GetExtension(), trans, currentDatabase.NamedObjectsDictionaryId ) )
                        {
                            // The HiveNod dictionary is removed right after its sets are merged,
                            // and the removal lasts once the transaction commits below.
                            storageManager.DeleteDBDictionary( currentDatabase.NamedObjectsDictionaryId, Constants.HiveNod );
                        }
                    }

                    if ( evaluateSurfaces == true )
                    {
                        foreach ( var earthworkSet in items )
                        {
                            bool ESCutFillNetChanged;

                            // The out flag reports a cut/fill net change; when set, the region
                            // values are recomputed and the wrapper gets ForceUpdateESCutFillNet.
                            EarthworkProcessor.SetSurfaces( earthworkSet, out ESCutFillNetChanged, true, true, false );

                            if ( ESCutFillNetChanged == true )
                            {
                                earthworkSet.UpdateRegionCutFillNet();
                            }

                            // The wrapper holds the object returned by Clone, not the instance
                            // kept in items.
                            result.Add( new EarthworkSetWrapper( earthworkSet.Clone() ) { ForceUpdateESCutFillNet = ESCutFillNetChanged } );
                        }
                    }
                    else
                    {
                        foreach ( var earthworkSet in items )
                        {
                            // On every restart, if existing default breaklines is not equal to stored default breakline settings, unmatch the earthworks that are matched with default breaklines
                            if ( ( UserSettings.GetInstance().EarthworkProcessorSettings.MatchDefault == true ) &&
                                ( earthworkSet.MatchDefault == true ) &&
                                ( earthworkSet.BreaklineSettings.Equals( EarthworkProcessor.BreaklineSettings ) == false ) )
                            {
                                // The flag changes only in memory; nothing in this method writes
                                // it back to the dictionary.
                                earthworkSet.MatchDefault = false;
                            }

                            EarthworkProcessor.SetSurfaces( earthworkSet );

                            result.Add( new EarthworkSetWrapper( earthworkSet.Clone() ) );
                        }
                    }

                    // Without this commit the disposed transaction is aborted, and the HiveNod
                    // deletion is undone.
                    trans.Commit();
                }
            }
            catch ( Exception ex )
            {
                Commands.GetAddIn().ExceptionHandler.Show( ex, "ReadFromStorage failed.", null );
            }

            return result;
        }


        #region EarthworkSetDataProvider

        /// <summary>
        /// Deserializes the text stored under subType and Constants.Entry as a List of EarthworkSet
        /// and returns it as object, which callers cast back; any exception from reading or parsing
        /// is swallowed and turns into null.
        /// </summary>
        private object ReadFromStorage( Transaction trans, Database currentDatabase, string subType )
        {
            try
            {
                using ( var storageManager = new StorageManager( Common.GetExtension(), trans, currentDatabase.NamedObjectsDictionaryId ) )
                {
                    return JsonConvert.DeserializeObject( storageManager.ReadFromDBDictionary( currentDatabase.NamedObjectsDictionaryId, subType, Constants.Entry ), typeof( List<EarthworkSet> ) );
                }
            }
            catch ( Exception )
            {
                return null;
            }
        }

        #endregion EarthworkSetDataProvider

        /// <summary>
        /// Serializes the full list without indentation and overwrites the Constants.Nod entry, the
        /// entry GetEarthworkSets reads first; HiveNod is never written here.
        /// </summary>
        public void SaveEarthworkSets( List<EarthworkSet> earthworkSet )
        {
            try
            {
                using ( var trans = EarthworkProcessor.GetActiveWrapperDoc().Database.TransactionManager.StartTransaction() )
                {
                    var earthworkSetDataModel = JsonConvert.SerializeObject( earthworkSet, Formatting.None );

                    using ( var storageManager = new StorageManager( Common.GetExtension(), trans, EarthworkProcessor.GetActiveWrapperDoc().Database.NamedObjectsDictionaryId ) )
                    {
                        storageManager.WriteToDBDictionary( EarthworkProcessor.GetActiveWrapperDoc().Database.NamedObjectsDictionaryId, Constants.Nod, Constants.Entry, earthworkSetDataModel );
                    }

                    trans.Commit();
                }
            }
            catch ( Exception ex )
            {
                Commands.GetAddIn().ExceptionHandler.Show( ex, "Write failed.", null );
            }
        }


        #endregion Public Methods
    }

    #endregion EarthworkSetDataProvider
}
