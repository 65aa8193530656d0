// Stand-in for TELBEZO.Licensing.LicensingException of the node-locked activation library.
using System;

namespace TELBEZO.Licensing
{
    public class LicensingException : Exception
    {
        public LicensingException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
