/*
 * Converts a Guid-keyed LogMachineSBDTO into a new LogMachineDTO by copying its hardware, network
 * and timestamp fields one to one.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogMachineSBUpgrader
    {
        /// <summary>
        /// LogMachineSBDTO->LogMachineDTO
        /// </summary>
        /// <param name="oldVersion">Eski yapıdaki LogMachineSBDTO yapısı</param>
        /// <param name="guid">Yeni yapıdaki LogMachineDTO içindeki guid</param>
        public static LogMachineDTO Upgrade(LogMachineSBDTO oldVersion, Guid guid)
        {
            // DocSessionID is taken from the guid argument, not from oldVersion.DocSessionId, so
            // the caller decides the session. Id and LogDocument are not copied. A null oldVersion
            // throws NullReferenceException at the first read of its fields.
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
