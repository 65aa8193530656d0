/*
 * Adds a nullable project id and a user name to the fields inherited from LogEventObj; [NotMapped]
 * keeps Entity Framework from mapping the class to a table.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.Shared
{
    [NotMapped]
    public class ViewEventObj : LogEventObj
    {
        public ViewEventObj()
        {
        }
        
        /// <summary>
        /// Null when no project is set.
        /// </summary>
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
