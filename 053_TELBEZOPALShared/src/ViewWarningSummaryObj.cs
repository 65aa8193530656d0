/*
 * Extends LogWarningSummaryObj with a nullable project id and a user name. Unlike its sibling View
 * classes here, it has no [NotMapped] attribute.
 */
using System;

namespace TELBEZO.PAL.Shared
{
    public class ViewWarningSummaryObj : LogWarningSummaryObj
    {
        public ViewWarningSummaryObj()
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
