/*
 * Extends LogMachineObj with a nullable project id and a user name; [NotMapped] keeps Entity
 * Framework from mapping it to a table.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.Shared
{
    [NotMapped]
    public class ViewMachineObj : LogMachineObj
    {
        public ViewMachineObj()
        {
        }
        
        /// <summary>
        /// Null means no project is attached; the inherited fields are unaffected.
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
