/*
 * Holds one row of duration data for a view: a key, the project, the view's number and name, user
 * names, a summed duration and an action count. Every member is a plain field-backed property with
 * no checks or derived values. The NotMapped attribute tells Entity Framework not to map the class
 * to a table of its own.
 */
namespace TELBEZO.PAL.Shared
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [NotMapped]
    public class QryTblViewDurationObj
    {
        private System.Guid id;
        private System.Guid projectId;
        /// <summary>
        /// ViewId is the only nullable field here. The other value-type fields default to
        /// Guid.Empty or zero when never assigned, so a zero duration or count cannot be told apart
        /// from a missing one.
        /// </summary>
        private Nullable<System.Int32> viewId;
        private System.String viewName;
        /// <summary>
        /// The name and userName fields are separate strings. Nothing here derives one from the
        /// other, so each must be set on its own.
        /// </summary>
        private System.String name;
        private System.String shortName;
        private System.String userName;
        /// <summary>
        /// No unit for TotalDuration is fixed here, and nothing ties it to ActionCt; both values
        /// are set independently.
        /// </summary>
        private System.Double totalDuration;
        private System.Int32 actionCt;

        public Guid Id
        {
            get
            {
                return this.id; }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Project Item instance identifier
        /// </summary>
        public Guid ProjectId
        {
            get
            {
                return this.projectId; }
            set
            {
                this.projectId = value;
            }
        }

        /// <summary>
        /// unique number
        /// </summary>
        public int? ViewId
        {
            get
            {
                return this.viewId; }
            set
            {
                this.viewId = value;
            }
        }

        /// <summary>
        /// Full form name of most recent instance
        /// </summary>
        public string ViewName
        {
            get
            {
                return this.viewName; }
            set
            {
                this.viewName = value;
            }
        }

        /// <summary>
        /// name of user from Windows
        /// </summary>
        public string Name
        {
            get
            {
                return this.name; }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// short name of most recent instance
        /// </summary>
        public string ShortName
        {
            get
            {
                return this.shortName; }
            set
            {
                this.shortName = value;
            }
        }

        /// <summary>
        /// Name of user (prepended with domain name)
        /// </summary>
        public string UserName
        {
            get
            {
                return this.userName; }
            set
            {
                this.userName = value;
            }
        }

        public double TotalDuration
        {
            get
            {
                return this.totalDuration; }
            set
            {
                this.totalDuration = value;
            }
        }

        public int ActionCt
        {
            get
            {
                return this.actionCt; }
            set
            {
                this.actionCt = value;
            }
        }
    }
}
