/*
 * Pairs a document session id with a hash string; both properties are plain stored values with no
 * checks.
 */
using System;

namespace TELBEZO.PAL.Shared
{
    public class WarningHashObj
    {
        public WarningHashObj()
        {
            // Guid.Empty is already the default for a Guid field, so this assignment leaves the
            // value unchanged.
            _docSessionId = Guid.Empty;
        }
        
        public Guid DocSessionId
        {
            get
            {
                return _docSessionId;
            }
            set
            {
                _docSessionId = value;
            }
        }
        /// <summary>
        /// Null until set; no format or length is enforced.
        /// </summary>
        public string HashValue
        {
            get
            {
                return _hashValue;
            }
            set
            {
                _hashValue = value;
            }
        }

        private Guid _docSessionId;

        private string _hashValue;
    }
}
