/*
 * Permission-specific HiveCmsException that only forwards its constructor arguments to the base,
 * so a HiveCmsException catch still receives it.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Exceptions
{
    public class HiveCmsPermissionException : HiveCmsException
    {
        public HiveCmsPermissionException()
        {
        }

        public HiveCmsPermissionException(string message) : base(message)
        {
        }

        public HiveCmsPermissionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
