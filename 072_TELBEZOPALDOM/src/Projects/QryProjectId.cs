/*
 * Wraps a single project id; NotMapped excludes it from Entity Framework's model.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM.Projects
{
    [NotMapped]
    public class QryProjectId
    {
        public Guid ProjectId { get; set; }
    }
}
