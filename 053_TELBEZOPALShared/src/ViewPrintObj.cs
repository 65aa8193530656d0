/*
 * Extends LogPrintObj with only a nullable project id, with no user name unlike its sibling View
 * classes; [NotMapped] stops Entity Framework mapping.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.Shared
{
    [NotMapped]
    public class ViewPrintObj : LogPrintObj
    {
        public ViewPrintObj()
        {
        }
        
        public Guid? ProjectId
        {
            get
            {
                return _projectId;
            }
            set
            {
                _projectId = value;
            }
        }

        private Guid? _projectId;
    }
}
