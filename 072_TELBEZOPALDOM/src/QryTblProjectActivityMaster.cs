/*
 * Project-level activity row carrying the project's id, number, name and short name, with its
 * session hours, edited item count and a row count.
 */
namespace TELBEZO.PAL.DOM
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// NotMapped excludes this class from the Entity Framework model.
    /// </summary>
    [NotMapped]
    public class QryTblProjectActivityMaster
    {
        public QryTblProjectActivityMaster()
        {
        }

        public string Id { get; set; }

        public Guid ProjectId { get; set; }

        public string ProjectNumber { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public double SessionHours { get; set; }

        public int EditedItems { get; set; }

        public int TotalRows { get; set; }
    }
}
