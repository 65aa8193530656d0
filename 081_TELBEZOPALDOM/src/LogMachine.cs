/*
 * Entity Framework entity for one row of the pal.LogMachine table, holding a hardware and network
 * snapshot of a machine under a parent LogDocSession linked through DocSessionID. The constructor
 * seeds each string property from PalGlobal.GetRandomString(12), leaves both keys as Guid.Empty
 * and stamps LogDateTime with today's date in UTC.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    [Table("LogMachine", Schema = "pal")]
    public class LogMachine
    {
        [Key]
        [Column(Order = 0)]
        public Guid ID { get; set; }

        [Column(Order = 1)]
        [ForeignKey("LogDocument")]
        public Guid DocSessionID { get; set; }

        [StringLength(32)]
        public string ProcessorId { get; set; }

        [StringLength(255)]
        public string MachineName { get; set; }

        /// <summary>
        /// 18 characters hold a colon-separated MAC such as 00:1A:2B:3C:4D:5E, which is 17 long.
        /// </summary>
        [StringLength(18)]
        public string MAC { get; set; }

        [StringLength(255)]
        public string OperatingSystem { get; set; }

        /// <summary>
        /// Hard drive volume serial number
        /// </summary>
        public string HDD { get; set; }

        /// <summary>
        /// 16 characters hold a dotted IPv4 address, which is at most 15 long, as in
        /// 255.255.255.255.
        /// </summary>
        [StringLength(16)]
        public string IPAddress { get; set; }

        [StringLength(255)]
        public string Motherboard { get; set; }

        [StringLength(255)]
        public string Bios { get; set; }

        /// <summary>
        /// physical memory installed in KB
        /// </summary>
        public int RAM { get; set; }

        /// <summary>
        /// memory slots on motherboard
        /// </summary>
        public int RAM_Slots { get; set; }

        /// <summary>
        /// CPU, HDD and Video carry no StringLength, so unlike the other strings they get no length
        /// limit from these attributes.
        /// </summary>
        public string CPU { get; set; }

        /// <summary>
        /// video adapter/display
        /// </summary>
        public string Video { get; set; }

        /// <summary>
        /// creation date and time
        /// </summary>
        public DateTime LogDateTime { get; set; }

        // Navigation Properties
        public virtual LogDocSession LogDocument { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        public LogMachine()
        {
            // RAM and RAM_Slots are not set here and stay 0; RAM counts KB in an int, so its
            // ceiling of 2,147,483,647 KB is about 2 TB.
            ID = Guid.Empty;
            DocSessionID = Guid.Empty;
            ProcessorId = PalGlobal.GetRandomString(12);
            MachineName = PalGlobal.GetRandomString(12);
            MAC = PalGlobal.GetRandomString(12);
            OperatingSystem = PalGlobal.GetRandomString(12);
            HDD = PalGlobal.GetRandomString(12);
            IPAddress = PalGlobal.GetRandomString(12);
            Motherboard = PalGlobal.GetRandomString(12);
            Bios = PalGlobal.GetRandomString(12);
            CPU = PalGlobal.GetRandomString(12);
            Video = PalGlobal.GetRandomString(12);
            LogDateTime = DateTime.Today.ToUniversalTime(); // trim time portion; convert to UTC
        }

    }
}
