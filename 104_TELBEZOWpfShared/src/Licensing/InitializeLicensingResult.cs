using System;

namespace TELBEZO.Wpf.Shared.Licensing
{
    /// <summary>
    /// Class InitializeLicensingResult.
    /// </summary>
    public class InitializeLicensingResult
    {
        #region Properties

        /// <summary>
        /// Gets the exception information.
        /// </summary>
        /// <value>The exception information.</value>
        public Exception ExceptionInfo { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this instance is trial license.
        /// </summary>
        /// <value><c>true</c> if this instance is trial license; otherwise, <c>false</c>.</value>
        public bool IsTrialLicense { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this instance is license acquired.
        /// </summary>
        /// <value><c>true</c> if this instance is license acquired; otherwise, <c>false</c>.</value>
        public bool LicenseAcquired { get; internal set; }
        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InitializeLicensingResult" /> class.
        /// </summary>
        public InitializeLicensingResult()
        {
            // A new result reports a trial license until something in this assembly sets it
            // otherwise, because the setters are internal. LicenseAcquired starts false and
            // ExceptionInfo starts null, so a result that is never filled in reads as an
            // unacquired trial with no error.
            IsTrialLicense = true;
        }
        #endregion Constructors
      }
}
