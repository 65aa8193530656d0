/*
 * Links a user to an organization by pairing the two Guids with the user's account name and a
 * display name. The NotMapped attribute keeps Entity Framework from mapping the class as a table.
 */
namespace TELBEZO.PAL.Shared
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [NotMapped]
    public class UserMapObj
    {
        /// <summary>
        /// Both Guid fields default to Guid.Empty until set, and nothing here rejects an empty
        /// value. Callers checking for an unset mapping must compare against Guid.Empty.
        /// </summary>
        private System.Guid organizationId;
        private System.Guid userId;
        private System.String userName;
        private System.String displayName;

        public Guid OrganizationId
        {
            get
            {
                return this.organizationId; }
            set
            {
                this.organizationId = value;
            }
        }

        public Guid UserId
        {
            get
            {
                return this.userId; }
            set
            {
                this.userId = value;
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

        public string DisplayName
        {
            get
            {
                return this.displayName; }
            set
            {
                this.displayName = value;
            }
        }
    }
}
