using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// Maps to the Company table in the acct schema; the properties carry no logic, so lengths and
    /// nullability here describe the stored columns.
    /// </summary>
    [Table("Company", Schema = "acct")]
    public class Company
    {
        /// <summary>
        /// ID is the key and comes first in column order.
        /// </summary>
        [Key()]
        [Column(Order = 0)]
        public int ID { get; set; }

        public System.Guid GUID { get; set; }

        /// <summary>
        /// Private properties like this one are only reachable from inside the class.
        /// </summary>
        [StringLength(100)]
        private string Name { get; set; }

        private int Code { get; set; }

        [StringLength(255)]
        private string Description { get; set; }

        private string Station { get; set; }

        [StringLength(100)]
        private string AddressLine1 { get; set; }

        [StringLength(100)]
        private string AddressLine2 { get; set; }

        [StringLength(100)]
        private string AddressLine3 { get; set; }

        [StringLength(100)]
        private string City { get; set; }

        [StringLength(100)]
        private string County { get; set; }

        [StringLength(100)]
        private string Country { get; set; }

        [StringLength(20)]
        private string PostCode { get; set; }

        [StringLength(20)]
        private string Phone { get; set; }

        [StringLength(20)]
        private string Fax { get; set; }

        [StringLength(20)]
        private string VatNumber { get; set; }

        [StringLength(255)]
        private string Email { get; set; }

        /// <summary>
        /// Required, with no default set in this class.
        /// </summary>
        [Required]
        public System.DateTime AddedDate { get; set; }

        /// <summary>
        /// Nullable, so a row can exist with no recorded user who added it.
        /// </summary>
        public System.Nullable<int> AddedByUserID { get; set; }

        public System.DateTime UpdatedDate { get; set; }

        public System.Nullable<int> UpdatedByUserID { get; set; }
    }
}
