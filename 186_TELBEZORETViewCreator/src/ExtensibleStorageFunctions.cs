using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Interacts with Extensible Storage (schemas stored in Revit document) to store and recall
    /// program-specific data in models. For instance, structures or dictionary elements.
    /// </summary>
    internal static class ExtensibleStorageFunctions
    {
        /// <summary>
        /// Obtain Phase Abbreviation strings, if schema is defined.
        /// </summary>
        /// <param name="doc">Document to load Phase Abbreviations from</param>
        /// <returns>Return the project info element Phase Abbreviations dictionary</returns>
        internal static IDictionary<int, string> RetrievePhaseAbbreviations(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // Without a schema, entity or field, an empty dictionary is returned, never null.
            IDictionary<int, string> phases = new Dictionary<int, string>();
            var schema = GetPhaseAbbreviationSchema(doc);

            if (schema != null)
            {
                var entity = doc.ProjectInformation.GetEntity(schema);
                var fieldGuid = schema.GetField("PhaseDictionary");

                if (entity != null && fieldGuid != null)
                {
                    try
                    {
                        // A failing read is swallowed and the empty dictionary is kept.
                        phases = entity.Get<IDictionary<int, string>>(fieldGuid);
                    }
                    catch
                    {
                        // there is no field stored in this project, so no need to do anything
                    }
                }
            }

            return phases;
        }

        /// <summary>
        /// Register (store) Phase Abbreviation dataset in extensible storage in "doc" document object.
        /// </summary>
        /// <param name="doc">Document for storing our DS</param>
        /// <param name="phaseDS">DS to store in extensible storage</param>
        internal static void StorePhaseAbbreviations(Document doc, ViewCreatorDS.PhaseAbbreviationDataTable phaseDS)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            if (phaseDS == null)
            {
                throw new ArgumentNullException("phaseDS");
            }

            Autodesk.Revit.DB.ExtensibleStorage.Schema schema = GetPhaseAbbreviationSchema(doc);
            if (schema == null)
            {
                // The schema is created on first store and is then found by name, since its GUID
                // is random each time it is created.
                schema = CreatePhaseAbbreviationSchema(doc);
            }
            var fieldGuid = schema.GetField("PhaseDictionary");
            var entity = doc.ProjectInformation.GetEntity(schema);

            if (entity == null || entity.IsValid() == false)
            {
                // An entity that is missing or invalid is replaced by a new one, which replaces
                // any earlier dictionary as a whole.
                entity = new Autodesk.Revit.DB.ExtensibleStorage.Entity(schema);
            }

            IDictionary<int, string> phaseAbbreviation = new Dictionary<int, string>();
            foreach (var row in phaseDS)
            {
                if (row.No_Abbreviation)
                {
                    // Add throws on a duplicate PhaseId, so the table must hold one row per phase.
                    phaseAbbreviation.Add(row.PhaseId, "-");
                }
                else if (row.IsAbbreviationNull() == false)
                {
                    phaseAbbreviation.Add(row.PhaseId, row.Abbreviation);
                }
            }

            // Setting an entity on the project information changes the model, so it must run
            // inside a started transaction.
            using (var trans = new Transaction(doc, "Adding Phase Abbreviation Ext. Storage"))
            {
                try
                {
                    if (trans.Start() == TransactionStatus.Started)
                    {
                        entity.Set(fieldGuid, phaseAbbreviation);
                        doc.ProjectInformation.SetEntity(entity);
                        trans.Commit();
                    }
                    else
                    {
                        throw new Exception(Common.NewTransactionFailureMessage);
                    }
                }
                catch
                {
                    // The transaction is rolled back before rethrowing, so a failed store leaves
                    // the model unchanged.
                    if (trans.HasStarted())
                    {
                        trans.RollBack();
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// Erase the Phase Abbreviation schema and all of its entities, if the schema is defined.
        /// </summary>
        /// <param name="doc">Document holding the Phase Abbreviations</param>
        internal static void DeletePhaseAbbreviations(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            var schema = GetPhaseAbbreviationSchema(doc);
            if (schema != null)
            {
                try
                {
                    // This removes the schema and every entity of it from all open documents, not
                    // only from doc.
                    Autodesk.Revit.DB.ExtensibleStorage.Schema.EraseSchemaAndAllEntities(schema, true);
                }
                catch
                {
                    // nothing to erase
                }
            }
        }

        /// <summary>
        /// Find the Phase Abbreviation schema by its name.
        /// </summary>
        /// <param name="doc">Document to look in</param>
        /// <returns>The schema, or null if it is not defined</returns>
        private static Autodesk.Revit.DB.ExtensibleStorage.Schema GetPhaseAbbreviationSchema(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            Autodesk.Revit.DB.ExtensibleStorage.Schema result = null;
            // ListSchemas covers every schema loaded in the session, so the one named
            // "PhaseAbbreviations" that has an entity in doc is preferred, else the first one.
            foreach (var schema in Autodesk.Revit.DB.ExtensibleStorage.Schema.ListSchemas())
            {
                if (schema.SchemaName.Equals("PhaseAbbreviations"))
                {
                    if (result == null)
                    {
                        result = schema;
                    }

                    var entity = doc.ProjectInformation.GetEntity(schema);
                    if (entity != null && entity.IsValid())
                    {
                        result = schema;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Create the Phase Abbreviation schema with its phase dictionary field.
        /// </summary>
        /// <param name="doc">Document the schema is created for</param>
        /// <returns>The new schema</returns>
        private static Autodesk.Revit.DB.ExtensibleStorage.Schema CreatePhaseAbbreviationSchema(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            // A new GUID is made on every call, so schemas created in different sessions have
            // different GUIDs and are only matched up by name.
            var builder = new SchemaBuilder(Guid.NewGuid());
            builder.SetSchemaName("PhaseAbbreviations");
            builder.SetReadAccessLevel(AccessLevel.Public);
            builder.SetWriteAccessLevel(AccessLevel.Public);
            // Maps a phase id (int) to its abbreviation; RetrievePhaseAbbreviations and
            // StorePhaseAbbreviations rely on this field name.
            builder.AddMapField("PhaseDictionary", typeof(int), typeof(string)).SetDocumentation("Phase abbreviations by phase id");
            return builder.Finish();
        }
    }
}
