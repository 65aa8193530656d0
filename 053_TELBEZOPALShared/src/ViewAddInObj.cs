/*
 * Extends LogAddInObj with an optional project identifier, and NotMapped excludes it from Entity
 * Framework mapping.
 */
namespace TELBEZO.PAL.Shared
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [NotMapped]
    public class ViewAddInObj : LogAddInObj
    {
        /// <summary>
        /// Null means that no project is attached.
        /// </summary>
        private Nullable<System.Guid> projectId;

        /// <summary>
        /// Project Item instance identifier
        /// </summary>
        public Guid? ProjectId
        {
            get
            {
                return this.projectId; }
            set
            {
                this.projectId = value;
            }
        }
    }
}
