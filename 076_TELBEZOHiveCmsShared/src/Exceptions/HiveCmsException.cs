/*
 * Base CMS exception with the standard Exception constructors; catching it also catches
 * HiveCmsPermissionException and HiveCmsQueuedContentException.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Exceptions
{
    public class HiveCmsException : Exception
    {
        public HiveCmsException()
        {
        }

        public HiveCmsException(string message) : base(message)
        {
        }

        public HiveCmsException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
