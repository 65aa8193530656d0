/*
 * Holds the same machine snapshot as LogMachineOldDTO, but its own key and session key are Guid
 * values. LogMachineSBUpgrader.Upgrade consumes it.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogMachineSBDTO
    {
        /// <summary>
        /// Guid key of this record. The upgrader does not copy it to the new record.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// İlgili log dökümünün ID numarası
        /// </summary>
        public Guid DocSessionId { get; set; }

        public string ProcessorId { get; set; }

        public string MachineName { get; set; }

        public string MAC { get; set; }

        public string OperatingSystem { get; set; }

        public string HDD { get; set; }

        public string IPAddress { get; set; }

        public string Motherboard { get; set; }

        public string Bios { get; set; }

        public int RAM { get; set; }

        public int RAM_Slots { get; set; }

        public string CPU { get; set; }

        public string Video { get; set; }

        public DateTime LogDateTime { get; set; }

        /// <summary>
        /// Link to the owning session record. The upgrader drops it and sets the session key from
        /// its guid argument.
        /// </summary>
        public LogDocSessionDTO LogDocument { get; set; }
    }
}
