/*
 * Holds one machine's hardware, network and timestamp snapshot under integer keys.
 * LogMachineUpgrader.Upgrade reads it field by field to build a LogMachineDTO.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogMachineOldDTO
    {
        /// <summary>
        /// Integer key of this record. The upgrader does not carry it over to the new record.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// İlgili log dökümünün ID numarası
        /// </summary>
        public int DocSessionID { get; set; }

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
        /// Link to the owning session record. The upgrader does not copy it, so the new record
        /// reaches its session only through the guid passed to Upgrade.
        /// </summary>
        public LogDocSessionDTO LogDocument { get; set; }
    }
}
