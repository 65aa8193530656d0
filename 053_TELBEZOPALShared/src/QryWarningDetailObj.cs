/*
 * Plain data holder pairing a Guid key with an integer element id and name, level and workset
 * text; Entity Framework does not map it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.Shared
{
    [NotMapped]
    public class QryWarningDetailObj
    {
    
        public Guid Id { get; set; }

     
        public int ElementId { get; set; }


        public string ElementName { get; set; }


        public string LevelName { get; set; }


        public string Workset { get; set; }
    }
}
