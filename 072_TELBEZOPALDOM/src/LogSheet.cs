/*
 * Sheet record that must belong to an organization but may lack a project, carrying its number,
 * name and central file name plus its related log views; further members come from BaseEntity.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.DOM
{
    public class LogSheet : BaseEntity
    {
        public Guid? ProjectId { get; set; }
        public Guid OrganizationId { get; set; }

        public string CentralFileName { get; set; }

        public int SheetId { get; set; }

        public string SheetNumber { get; set; }

        public string SheetName { get; set; }

        public virtual ICollection<LogView> LogViews { get; set; }

    }

}
