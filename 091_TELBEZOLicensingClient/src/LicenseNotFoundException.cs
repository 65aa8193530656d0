using System;

namespace TELBEZO.Licensing.Client
{
    /// <summary>
    /// Exception raised when the library is initialized but the license for it is not present.
    /// </summary>
    [Serializable]
    public class LicenseNotFoundException : Exception
    {
        #region Constructors

        /// <summary>
        /// This constructor is used internally as we don't want a public method of initialization.
        /// </summary>
        /// <param name="message">The custom message which the user wants to show in the error.</param>
        internal LicenseNotFoundException(string message)
            : base(message){ }


        /// <summary>
        /// This constructor is used internally as we don't want a public method of initialization.
        /// </summary>
        /// <param name="message">The custom message which the user wants to show in the error.</param>
        /// <param name="innerException">The original Exception which might have been thrown.</param>
        internal LicenseNotFoundException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Constructor for deserialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        public LicenseNotFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

        #endregion
        

        #region Properties
        /// <summary>
        /// These fields are filled through internal setters after construction, so any of them may
        /// still be null or default when the exception is caught.
        /// </summary>
        private LicenseType requestedLicenseType;
        private string productID;
        private string suiteName;
        private string autodeskVersion;
        private string productLicenseName;
        private string productLicenseVersion;

        /// <summary>
        /// The type of licensing which is being tried.
        /// </summary>
        public LicenseType RequestedLicenseType
        {
            get { return this.requestedLicenseType; }
            internal set { this.requestedLicenseType = value; }
        }

        /// <summary>
        /// The productID which is being tried.
        /// </summary>
        public string ProductID
        {
            get { return this.productID; }
            internal set { this.productID = value; }
        }

        /// <summary>
        /// The suiteName which is being tried.
        /// </summary>
        public string SuiteName
        {
            get { return this.suiteName; }
            internal set { this.suiteName = value; }
        }

        /// <summary>
        /// The autodeskVersion which is being tried.
        /// </summary>
        public string AutodeskVersion
        {
            get { return this.autodeskVersion; }
            internal set { this.autodeskVersion = value; }
        }


        /// <summary>
        ///The productLicenseName which is being tried.
        /// </summary>
        public string ProductLicenseName
        {
            get { return this.productLicenseName; }
            internal set { this.productLicenseName = value; }
        }

        /// <summary>
        /// The productLicenseVersion which is being tried.
        /// </summary>
        public string ProductLicenseVersion
        {
            get { return this.productLicenseVersion; }
            internal set { this.productLicenseVersion = value; }
        }


        #endregion
    }
}
