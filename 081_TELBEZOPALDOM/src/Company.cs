/*
 * Describes one company record in the acct.Company table, holding its identity, name, code,
 * contact address, tax number and audit columns; the attributes set the key, column order and
 * maximum text lengths, which a mapping framework reading them applies to the table schema and
 * validation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [Table("Company", Schema = "acct")]
    public class Company
    {
        /// <summary>
        /// ID is the only key and is placed first in column order.
        /// </summary>
        [Key()]
        [Column(Order = 0)]
        public int ID { get; set; }

        public System.Guid GUID { get; set; }

        /// <summary>
        /// Public properties like this one are mapped to columns of the table.
        /// </summary>
        [StringLength(100)]
        public string Name { get; set; }

        public int Code { get; set; }

        [StringLength(255)]
        public string Description { get; set; }

        /// <summary>
        /// Unlike the other text columns, Station has no StringLength, so its length is left to the
        /// mapping's default.
        /// </summary>
        public string Station { get; set; }

        [StringLength(100)]
        public string AddressLine1 { get; set; }

        [StringLength(100)]
        public string AddressLine2 { get; set; }

        [StringLength(100)]
        public string AddressLine3 { get; set; }

        [StringLength(100)]
        public string City { get; set; }

        [StringLength(100)]
        public string County { get; set; }

        [StringLength(100)]
        public string Country { get; set; }

        [StringLength(20)]
        public string PostCode { get; set; }

        [StringLength(20)]
        public string Phone { get; set; }

        [StringLength(20)]
        public string Fax { get; set; }

        [StringLength(20)]
        public string VatNumber { get; set; }

        [StringLength(255)]
        public string Email { get; set; }

        /// <summary>
        /// Only AddedDate is marked Required, but UpdatedDate is also a non-nullable DateTime, so
        /// it always holds a value, DateTime.MinValue if never set.
        /// </summary>
        [Required]
        public System.DateTime AddedDate { get; set; }

        /// <summary>
        /// The user IDs are nullable, so a record can exist without saying who added or changed it.
        /// </summary>
        public System.Nullable<int> AddedByUserID { get; set; }

        public System.DateTime UpdatedDate { get; set; }

        public System.Nullable<int> UpdatedByUserID { get; set; }
    }
}
