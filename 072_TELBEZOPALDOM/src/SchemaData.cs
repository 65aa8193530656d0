/*
 * Holds an id and a schema version number, and it lacks the [NotMapped] attribute that the other
 * classes carry.
 */
using System;

namespace TELBEZO.PAL.DOM
{
    public class SchemaData
    {
        public Guid Id { get; set; }
        public Int32 CurrentSchemaVersion { get; set; }
    }
}
