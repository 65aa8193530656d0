/*
 * Carries an id and a deleted count, and [NotMapped] keeps Entity Framework from mapping it to a
 * table.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [NotMapped]
    public class QryTotalRows
    {
        public Guid Id { get; set; }
        public Int32 TotalDeleted { get; set; }
    }
}
