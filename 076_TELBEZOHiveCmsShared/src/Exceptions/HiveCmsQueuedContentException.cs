/*
 * Queued-content HiveCmsException that only forwards its constructor arguments to the base, so a
 * HiveCmsException catch still receives it.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Exceptions
{
    public class HiveCmsQueuedContentException : HiveCmsException
    {
        public HiveCmsQueuedContentException()
        {
        }

        public HiveCmsQueuedContentException(string message) : base(message)
        {
        }

        public HiveCmsQueuedContentException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
