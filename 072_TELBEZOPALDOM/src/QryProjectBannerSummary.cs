using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// Marked NotMapped so Entity Framework builds no table for this class; it only holds the shape
    /// of a query result row for the project banner.
    /// </summary>
    [NotMapped()]
    public class QryProjectBannerSummary
    {
        private Guid _id;
        private string _projectName;
        /// <summary>
        /// Issue date is kept as a string, so no date parsing or formatting happens here and the
        /// value reaches the banner as the query produced it.
        /// </summary>
        private string _projectIssueDate;
        /// <summary>
        /// Days until issue is also a string rather than a number, so callers cannot do arithmetic
        /// on it without parsing it first.
        /// </summary>
        private string _daysUntilIssue;
        /// <summary>
        /// Total hours is a double and so may hold fractional hours; the other counts are whole
        /// numbers.
        /// </summary>
        private double _totalHours;
        /// <summary>
        /// Models and Team are plain ints that default to zero, so a row with no models or no team
        /// members reads as zero rather than as missing.
        /// </summary>
        private int _models;
        private int _team;

        /// <summary>
        /// This property gets and sets value for Id field.
        /// </summary>
        public Guid Id
        {
            get {
                return _id;
            }
            set {
                
                _id = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for ProjectName field.
        /// </summary>
        public string ProjectName
        {
            get {
                return _projectName;
            }
            set {
                
                _projectName = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for ProjectIssueDate field.
        /// </summary>
        public string ProjectIssueDate
        {
            get {
                return _projectIssueDate;
            }
            set {
                
                _projectIssueDate = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for DaysUntilIssue field.
        /// </summary>
        public string DaysUntilIssue
        {
            get {
                return _daysUntilIssue;
            }
            set {
                
                _daysUntilIssue = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for TotalHours field.
        /// </summary>
        public double TotalHours
        {
            get {
                return _totalHours;
            }
            set {
                
                _totalHours = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for Models field.
        /// </summary>
        public int Models
        {
            get {
                return _models;
            }
            set {
                
                _models = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for Team field.
        /// </summary>
        public int Team
        {
            get {
                return _team;
            }
            set {
                
                _team = value;
                
            }
        }
        
    }
}
