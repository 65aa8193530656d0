/*
 * Pairs a row id with its project number, outside Entity Framework's mapped model.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM.Projects
{
    [NotMapped]
    public class QryProjectNumber
    {
        public Guid Id { get; set; }
        public string ProjectNumber { get; set; }
    }
}
