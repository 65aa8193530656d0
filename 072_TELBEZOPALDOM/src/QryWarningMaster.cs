/*
 * Describes one warning by id, text and severity with an element count and row total. Severity is
 * free text, not an enum, and [NotMapped] keeps it unmapped.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [NotMapped]
    public class QryWarningMaster
    {
        public Guid Id { get; set; }
        public Guid WarningId { get; set; }
        public String Description { get; set; }
        public String Severity { get; set; }
        public Int32 ElementCt { get; set; }
        public Int32 TotalRows { get; set; }
    }
}
