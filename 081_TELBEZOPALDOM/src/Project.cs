/*
 * Maps one row of the asset.Project table for Entity Framework through data annotations, which set
 * the key, the column order, the string length limits and the required fields. CompanyID is the
 * foreign key behind the Company navigation property. The constructor fills in CompanyID, so a new
 * project points to company 1 until the caller changes it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [Table("Project", Schema = "asset")]
    public class Project
    {
        [Key]
        [Column(Order = 0)]
        public int ID { get; set; }

        /// <summary>
        /// ForeignKey names the Company property below, so CompanyID holds the key value for that
        /// navigation. Being virtual lets Entity Framework load Company lazily through a proxy.
        /// </summary>
        [Column(Order = 1)]
        [ForeignKey("Company")]
        public int CompanyID { get; set; }
        public virtual Company Company { get; set; }

        [StringLength(50)]
        public string Office { get; set; } // Project Office Name
        
        [Required]
        [StringLength(50)]
        public string ProjectNumber { get; set; }
        
        [StringLength(255)]
        public string ProjectName { get; set; }

        [StringLength(100)]
        public string BuildingName { get; set; }


        [StringLength(50)]
        public string ClientName { get; set; }

        [StringLength(100)]
        public string StreetAddress { get; set; }

        [StringLength(100)]
        public string StreetAddress2 { get; set; }

        [StringLength(100)]
        public string StreetAddress3 { get; set; }

        [StringLength(25)]
        public string ProjectPhase { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so an issue date that is never set stays DateTime.MinValue.
        /// </summary>
        public DateTime ProjectIssueDate { get; set; }

        [StringLength(50)]
        public string Author { get; set; } // Project author...

        [StringLength(100)]
        public string City { get; set; }

        [StringLength(25)]
        public string StateOrProvince { get; set; }

        [StringLength(12)]
        public string PostalCode { get; set; }

        [StringLength(35)]
        public string CountryName { get; set; }

        [StringLength(100)]
        public string OrgName { get; set; }

        [StringLength(2048)]
        public string OrgDescription { get; set; }


        /// <summary>
        /// No length attribute is set, so the image size has no limit here.
        /// </summary>
        public byte[] ProjectImage { get; set; }
        
        public int Status { get; set; } 
        
        /// <summary>
        /// Required cannot catch an unset DateTime, because the value type always has a value; a
        /// caller that never sets it leaves DateTime.MinValue.
        /// </summary>
        [Required]
        public DateTime AddedDate { get; set; }

        public int? AddedByUserID { get; set; }

        public DateTime? UpdatedDate { get; set; }

        public int? UpdatedByUserID { get; set; }

        public Project()
        {
            // Entity Framework sets properties after it runs this constructor, so rows loaded from
            // the database keep their stored CompanyID.
            CompanyID = 1; // Default this value always
        }
    }
}
