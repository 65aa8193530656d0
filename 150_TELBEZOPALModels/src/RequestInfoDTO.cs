/*
 * Holds a Guid with a machine name and a user name as plain auto-properties.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class RequestInfoDTO
    {
        public Guid GUID { get; set; }
        public string MachineName { get; set; }
        public string UserName { get; set; }
    }
}
