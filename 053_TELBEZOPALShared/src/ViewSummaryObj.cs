/*
 * Extends LogSummaryObj with a nullable project id and a user name; [NotMapped] keeps Entity
 * Framework from mapping it to a table.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.Shared
{
    [NotMapped]
    public class ViewSummaryObj : LogSummaryObj
    {
        public ViewSummaryObj()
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
        /// <summary>
        /// Stored as given; null until set.
        /// </summary>
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

        private Guid? _projectId;

        private string _userName;
    }
}
