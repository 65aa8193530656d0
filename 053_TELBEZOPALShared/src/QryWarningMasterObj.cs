/*
 * Plain data holder with its own Guid key, a separate WarningId Guid, description and severity
 * text, and an integer ElementCt.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.Shared
{
     [NotMapped]
    public class QryWarningMasterObj
    {
    
        public Guid Id { get; set; }

     
        public Guid WarningId { get; set; }


        public string Description { get; set; }


        public string Severity { get; set; }


        public int ElementCt { get; set; }
    }
}
