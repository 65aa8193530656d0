/*
 * Converts an integer-keyed LogMachineOldDTO into a new LogMachineDTO by copying its hardware,
 * network and timestamp fields one to one.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogMachineUpgrader
    {
        /// <summary>
        /// LogMachineOldDTO->LogMachineDTO
        /// </summary>
        /// <param name="oldVersion">Eski yapıdaki LogMachineOldDTO</param>
        /// <param name="guid">Yeni yapıdaki LogMachineDTO içindeki guid</param>
        public static LogMachineDTO Upgrade(LogMachineOldDTO oldVersion, Guid guid)
        {
            // The old int DocSessionID cannot be assigned to the Guid key, so the caller supplies
            // guid instead. ID and LogDocument are dropped. A null oldVersion throws
            // NullReferenceException when its fields are read.
            return new LogMachineDTO
            {
                DocSessionID = guid,
                ProcessorId = oldVersion.ProcessorId,
                MachineName = oldVersion.MachineName,
                MAC = oldVersion.MAC,
                OperatingSystem = oldVersion.OperatingSystem,
                HDD = oldVersion.HDD,
                IPAddress = oldVersion.IPAddress,
                Motherboard = oldVersion.Motherboard,
                Bios = oldVersion.Bios,
                RAM = oldVersion.RAM,
                RAM_Slots = oldVersion.RAM_Slots,
                CPU = oldVersion.CPU,
                Video = oldVersion.Video,
                LogDateTime = oldVersion.LogDateTime
            };
        }
    }
}
