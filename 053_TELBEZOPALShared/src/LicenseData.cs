using System;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// Plain holder for the licence values; nothing here checks or fills them, so a new instance
    /// has null strings and Guid.Empty.
    /// </summary>
    public class LicenseData
    {
        #region Fields
        private string _CompanyName;
        private Guid _OrganizationId;
        private string _FunctionKey;
        #endregion

        #region Properties
        public string CompanyName
        {
            get
            {
                // Set value to the column with assigned alias: CompanyName
                return _CompanyName;
            }
            set
            {
                _CompanyName = value;
            }
        }// CompanyName

        public Guid OrganizationId
        {
            get
            {
                // Set value to the column with assigned alias: OrganizationId
                return _OrganizationId;
            }
            set
            {
                _OrganizationId = value;
            }
        }// OrganizationId

        /// <summary>
        /// FunctionKey is kept as given, with no trimming, format check or null guard.
        /// </summary>
        public string FunctionKey
        {
            get
            {
                // Set value to the column with assigned alias: FunctionKey
                return _FunctionKey;
            }
            set
            {
                _FunctionKey = value;
            }
        }// FunctionKey
        #endregion


    }//LicenseData
}
