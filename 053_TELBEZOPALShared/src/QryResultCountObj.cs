/*
 * Carries a Guid key, counts of rows found and rows updated, and a text message, all as plain
 * settable properties with no checks. The NotMapped attribute keeps Entity Framework from treating
 * the class as a table.
 */
namespace TELBEZO.PAL.Shared
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [NotMapped]
    public class QryResultCountObj
    {
        private System.Guid id;
        /// <summary>
        /// Both counts are nullable, so null means no count was set, which is distinct from a count
        /// of zero rows.
        /// </summary>
        private Nullable<System.Int32> found;
        private Nullable<System.Int32> updated;
        private System.String message;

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
        /// rows found by ruleset
        /// </summary>
        public int? Found
        {
            get
            {
                return this.found; }
            set
            {
                this.found = value;
            }
        }

        public int? Updated
        {
            get
            {
                return this.updated; }
            set
            {
                this.updated = value;
            }
        }

        public string Message
        {
            get
            {
                return this.message; }
            set
            {
                this.message = value;
            }
        }
    }
}
