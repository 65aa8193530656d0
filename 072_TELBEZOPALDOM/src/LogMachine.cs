/*
 * Holds descriptive values for one machine as a plain data object: ten text fields, among them
 * processor id, machine name, operating system and disk, plus two integer fields, Ram and Slots.
 * Each property wraps a private backing field. The getter returns the field, and the setter writes
 * only when the new value differs. Nothing else runs on a change, so properties can be set in any
 * order. The constructor leaves every string null and both integers zero until a caller assigns
 * them.
 */
using System;
namespace TELBEZO.PAL.DOM
{
    public class LogMachine : BaseChildEntity
    {
        /// <summary>
        /// Starts null rather than empty, so readers must handle null until the value is assigned.
        /// </summary>
        private string processorId = null;

        public string ProcessorId
        {
            get
            {
                return processorId;
            }
            set
            {
                // String != compares contents ordinally and case-sensitively, so "ABC" replacing
                // "abc" is stored, while assigning an equal string leaves the field untouched;
                // null on either side is allowed.
                if (processorId != value)
                {
                    processorId = value;
                }
            }
        }

        private string machineName = null;

        public string MachineName
        {
            get
            {
                return machineName;
            }
            set
            {
                if (machineName != value)
                {
                    machineName = value;
                }
            }
        }

        /// <summary>
        /// Kept as free text; assignment does no parsing, trimming or format check, and the same
        /// holds for every string property here.
        /// </summary>
        private string mac = null;

        public string Mac
        {
            get
            {
                return mac;
            }
            set
            {
                if (mac != value)
                {
                    mac = value;
                }
            }
        }

        private string operatingSystem = null;

        public string OperatingSystem
        {
            get
            {
                return operatingSystem;
            }
            set
            {
                if (operatingSystem != value)
                {
                    operatingSystem = value;
                }
            }
        }

        private string hdd = null;

        public string Hdd
        {
            get
            {
                return hdd;
            }
            set
            {
                if (hdd != value)
                {
                    hdd = value;
                }
            }
        }

        private string motherboard = null;

        public string Motherboard
        {
            get
            {
                return motherboard;
            }
            set
            {
                if (motherboard != value)
                {
                    motherboard = value;
                }
            }
        }

        private string bios = null;

        public string Bios
        {
            get
            {
                return bios;
            }
            set
            {
                if (bios != value)
                {
                    bios = value;
                }
            }
        }

        /// <summary>
        /// Stored as a bare integer with no unit or range check, so negative values are accepted;
        /// zero is both the default and a valid value, so it cannot tell unset from set.
        /// </summary>
        private int ram = 0;

        public int Ram
        {
            get
            {
                return ram;
            }
            set
            {
                if (ram != value)
                {
                    ram = value;
                }
            }
        }

        /// <summary>
        /// Like Ram, it defaults to zero and accepts any integer.
        /// </summary>
        private int slots = 0;

        public int Slots
        {
            get
            {
                return slots;
            }
            set
            {
                if (slots != value)
                {
                    slots = value;
                }
            }
        }

        private string cpu = null;

        public string Cpu
        {
            get
            {
                return cpu;
            }
            set
            {
                if (cpu != value)
                {
                    cpu = value;
                }
            }
        }

        private string video = null;

        public string Video
        {
            get
            {
                return video;
            }
            set
            {
                if (video != value)
                {
                    video = value;
                }
            }
        }

        private string ipaddress = null;

        public string Ipaddress
        {
            get
            {
                return ipaddress;
            }
            set
            {
                if (ipaddress != value)
                {
                    ipaddress = value;
                }
            }
        }

        /// <summary>
        /// Adds no initialisation beyond the base constructor, so a new instance carries only the
        /// field defaults above.
        /// </summary>
        public LogMachine() : base()
        {
            
        }

    }

}
