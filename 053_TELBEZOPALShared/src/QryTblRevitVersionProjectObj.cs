/*
 * Holds one logged record: a Guid key, machine, user and short file name text, a version string
 * and an offset-aware timestamp.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// NotMapped keeps Entity Framework from mapping this type to a table.
    /// </summary>
    [NotMapped]
    public class QryTblRevitVersionProjectObj
    {

        public Guid Id { get; set; }

        public string MachineName { get; set; }

        public string RevitVersion { get; set; }
  
        public DateTimeOffset LogDate { get; set; }
  
        public string UserName { get; set; }
  
        public string ShortFileName { get; set; }
    }
}
