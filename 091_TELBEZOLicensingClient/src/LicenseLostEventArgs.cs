using System;

namespace TELBEZO.Licensing.Client
{
    /// <summary>
    /// Provides a way to retrieve the information of license lost.
    /// </summary>
    public class LicenseLostEventArgs : EventArgs
    {
        private DateTime connectionLostTime;
        private string productName;

        /// <summary>
        /// Initializes the event data with empty values.
        /// </summary>
        public LicenseLostEventArgs()
        {
            // DateTime.MinValue and an empty string mark that no loss time or product has been set
            // yet.
            connectionLostTime = DateTime.MinValue;
            productName = string.Empty;
        }
        
        /// <summary>
        /// Gets or sets the connection lost time.
        /// </summary>
        public DateTime ConnectionLostTime
        {
            get { return connectionLostTime; }
            set { connectionLostTime = value; }
        }

        /// <summary>
        /// Gets or sets the product name.
        /// </summary>
        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }
    }
}
