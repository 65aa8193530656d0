/*
 * Records the version string a user ran on a machine for a file, with the log time and a row
 * count.
 */
namespace TELBEZO.PAL.DOM
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [NotMapped]
    public class QryTblRevitVersionProject
    {
        public QryTblRevitVersionProject()
        {
        }

        public Guid Id { get; set; }

        public string MachineName { get; set; }

        public string RevitVersion { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the UTC offset together with the logged time.
        /// </summary>
        public DateTimeOffset LogDate { get; set; }

        public string UserName { get; set; }

        public string ShortFileName { get; set; }

        public int TotalRows { get; set; }
    }
}
