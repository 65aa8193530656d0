/*
 * Activity row for a project and a user name, giving session hours and the count of edited items
 * with a row count; NotMapped keeps it out of the Entity Framework model.
 */
namespace TELBEZO.PAL.DOM
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [NotMapped]
    public class QryTblProjectActivityDetail
    {
        public QryTblProjectActivityDetail()
        {
        }

        public string Id { get; set; }

        public Guid ProjectId { get; set; }

        public string Name { get; set; }

        public string UserName { get; set; }

        public double SessionHours { get; set; }

        public int EditedItems { get; set; }

        public int TotalRows { get; set; }
    }
}
