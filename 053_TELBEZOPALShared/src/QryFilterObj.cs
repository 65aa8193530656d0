/*
 * Holds an identifier, a name and a description as three independent get/set properties, with no
 * validation or other logic.
 */
namespace TELBEZO.PAL.Shared
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Unlike its neighbours it lacks NotMapped, so Entity Framework may map it if a context
    /// exposes it.
    /// </summary>
    public class QryFilterObj
    {
        private System.Guid id;
        private System.String name;
        private System.String description;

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

        public string Description
        {
            get
            {
                return this.description; }
            set
            {
                this.description = value;
            }
        }
    }
}
