/*
 * Holds one machine's identity, hardware, operating system and network details, stamped with
 * LogDateTime and tied to a document session.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogMachineDTO
    {
        public Guid ID { get; set; }
        public Guid DocSessionID { get; set; }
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
        /// Nothing here keeps this reference in step with DocSessionID, so either can be set
        /// without the other.
        /// </summary>
        public LogDocSessionDTO LogDocument { get; set; }
    }
}
