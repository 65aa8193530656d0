using System;
using TELBEZO.PAL.Shared.Infrastructure;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// The machine a document session ran on.
    /// </summary>
    public class LogMachineObj : BaseChildEntity
    {
        public string ProcessorId { get; set; }
        public string MachineName { get; set; }
        public string Mac { get; set; }
        public string OperatingSystem { get; set; }
        public string Hdd { get; set; }
        public string Motherboard { get; set; }
        public string Bios { get; set; }
        public int Ram { get; set; }
        public int Slots { get; set; }
        public string Cpu { get; set; }
        public string Video { get; set; }
        public string Ipaddress { get; set; }
    }
}
