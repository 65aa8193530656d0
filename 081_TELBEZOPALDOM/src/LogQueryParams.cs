using System;
using System.Linq.Expressions;


namespace TELBEZO.PAL.DOM
{
    public class LogQueryParams
    {
        private string _userName;

        /// <summary>
        /// Filter return list users by this owner name.
        ///  Filter return list by name.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            // Lower-cases on set so name filters match regardless of case; assigning null clears
            // the filter.
            set { _userName = value == null ? null : value.ToLower(); }
        }
        public string CentralFileName { get; set; }
        public string DocDateTime { get; set; }
        public string RevitVersion { get; set; }
    }
}
