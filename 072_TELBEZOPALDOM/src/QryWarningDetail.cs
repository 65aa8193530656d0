/*
 * Describes one element by its integer id, name, level and workset, and adds a row total.
 * [NotMapped] keeps Entity Framework from mapping it to a table.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [NotMapped]
    public class QryWarningDetail
    {
        public Guid Id { get; set; }
        public Int32 ElementId { get; set; }
        public String ElementName { get; set; }
        public String LevelName { get; set; }
        public String Workset { get; set; }
        public Int32 TotalRows { get; set; }
    }
}
