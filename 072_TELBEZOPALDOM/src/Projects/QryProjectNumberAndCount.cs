/*
 * Pairs a row id and project number with a TotalRows count; Entity Framework leaves it unmapped.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM.Projects
{
    [NotMapped]
    public class QryProjectNumberAndCount
    {
        public Guid Id { get; set; }
        public string ProjectNumber { get; set; }
        public int TotalRows { get; set; }
    }
}
