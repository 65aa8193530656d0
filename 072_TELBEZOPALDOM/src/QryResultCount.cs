using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// Also NotMapped: a result shape for a query that reports counts, with no table of its own.
    /// </summary>
    [NotMapped()]
    public class QryResultCount
    {
        private Guid _id;
        /// <summary>
        /// Found and Updated are nullable, so null can mean a count was not reported, which is
        /// distinct from a count of zero.
        /// </summary>
        private Nullable<int> _found;
        private Nullable<int> _updated;
        /// <summary>
        /// Message carries free text alongside the counts and may be null.
        /// </summary>
        private string _message;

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
        /// This property gets and sets value for Found field.
        /// </summary>
        public Nullable<int> Found
        {
            get {
                return _found;
            }
            set {
                
                _found = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for Updated field.
        /// </summary>
        public Nullable<int> Updated
        {
            get {
                return _updated;
            }
            set {
                
                _updated = value;
                
            }
        }
        
        /// <summary>
        /// This property gets and sets value for Message field.
        /// </summary>
        public string Message
        {
            get {
                return _message;
            }
            set {
                
                _message = value;
                
            }
        }
        
    }
}
