/*
 * Plain data holder for a filter's id, name, description and a row count, which Entity Framework
 * leaves out of its model.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [NotMapped]
    public class QryFilter
    {
        public QryFilter()
        {
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int TotalRows { get; set; }
    }
}
