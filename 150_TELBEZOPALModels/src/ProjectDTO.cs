/*
 * Holds one project's details as plain auto-properties: identifiers, issue date, names and address
 * text, an image, audit fields, a status and its company. It has no logic or checks, so any value,
 * including null strings, is stored and read back unchanged.
 */
using System;
using TELBEZO.PAL.Models;

namespace TELBEZO.PAL.Models
{
    public class ProjectDTO
    {
        public int ID
        {
            get;
            set;
        }

        public int CompanyID
        {
            get;
            set;
        }

        public string ProjectNumber
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime is a value type, so if this is never set it reads as DateTime.MinValue, not
        /// null.
        /// </summary>
        public DateTime ProjectIssueDate
        {
            get;
            set;
        }

        public string Office
        {
            get;
            set;
        }

        public string ProjectName
        {
            get;
            set;
        }

        public string BuildingName
        {
            get;
            set;
        }

        public string ClientName
        {
            get;
            set;
        }

        public string StreetAddress
        {
            get;
            set;
        }

        public string StreetAddress2
        {
            get;
            set;
        }

        public string StreetAddress3
        {
            get;
            set;
        }

        public string ProjectPhase
        {
            get;
            set;
        }
        public string Author
        {
            get;
            set;
        }

        public string City
        {
            get;
            set;
        }

        public string StateOrProvince
        {
            get;
            set;
        }

        public string PostalCode
        {
            get;
            set;
        }

        public string CountryName
        {
            get;
            set;
        }

        public string OrgName
        {
            get;
            set;
        }

        public string OrgDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Null until assigned, so readers of the image must allow for that.
        /// </summary>
        public byte[] ProjectImage
        {
            get;
            set;
        }

        public DateTime AddedDate
        {
            get;
            set;
        }

        public int AddedByUserID
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, unlike AddedDate and AddedByUserID, so a record that was never updated can
        /// leave these null. The added fields always hold a value, which is 0 or DateTime.MinValue
        /// if unset.
        /// </summary>
        public DateTime? UpdatedDate
        {
            get;
            set;
        }

        public int? UpdatedByUserID
        {
            get;
            set;
        }
        public int Status
        {
            get;
            set;
        }

        /// <summary>
        /// Kept apart from CompanyID, so setting one does not change the other. Because it is
        /// virtual, a derived class can override it.
        /// </summary>
        public virtual CompanyDTO Company { get; set; }
    }
}
