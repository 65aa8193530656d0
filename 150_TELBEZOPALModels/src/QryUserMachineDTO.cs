/*
 * Property-only record pairing a user name and a machine name under one Guid.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class QryUserMachineDTO
    {
        public Guid ID { get; set; }
        public string UserName { get; set; }
        public string MachineName { get; set; }
    }
}
