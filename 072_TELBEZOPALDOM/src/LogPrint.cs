/*
 * Holds one print job's record as a plain data object: a job id, user name, two text fields named
 * Printed and Failed, two integer counts, and start and end times. Each property wraps a private
 * field whose setter writes only when the value differs. No property checks the others, so the
 * object does not require JobEnd to follow JobStart.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace TELBEZO.PAL.DOM
{
    public class LogPrint : BaseChildEntity
    {
        private int jobId = 0;

        public int JobId
        {
            get
            {
                return jobId;
            }
            set
            {
                if (jobId != value)
                {
                    jobId = value;
                }
            }
        }

        private string userName = null;

        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                if (userName != value)
                {
                    userName = value;
                }
            }
        }

        private string printed = null;

        public string Printed
        {
            get
            {
                return printed;
            }
            set
            {
                if (printed != value)
                {
                    printed = value;
                }
            }
        }

        private string failed = null;

        public string Failed
        {
            get
            {
                return failed;
            }
            set
            {
                if (failed != value)
                {
                    failed = value;
                }
            }
        }

        /// <summary>
        /// The counts are independent integers with no link to the Printed or Failed text and no
        /// check against negatives.
        /// </summary>
        private int printCt = 0;

        public int PrintCt
        {
            get
            {
                return printCt;
            }
            set
            {
                if (printCt != value)
                {
                    printCt = value;
                }
            }
        }

        private int failCt = 0;

        public int FailCt
        {
            get
            {
                return failCt;
            }
            set
            {
                if (failCt != value)
                {
                    failCt = value;
                }
            }
        }
        /// <summary>
        /// Until set, this holds default(DateTimeOffset), the minimum date at offset zero, not the
        /// current time.
        /// </summary>
        private DateTimeOffset jobStart;

        public DateTimeOffset JobStart
        {
            get
            {
                return jobStart;
            }
            set
            {
                // DateTimeOffset != compares the UTC instant and ignores the offset. With
                // 10:00+00:00 stored, assigning 12:00+02:00 counts as equal, so the stored value
                // keeps its +00:00 offset.
                if (jobStart != value)
                {
                    jobStart = value;
                }
            }
        }

        private DateTimeOffset jobEnd;

        public DateTimeOffset JobEnd
        {
            get
            {
                return jobEnd;
            }
            set
            {
                if (jobEnd != value)
                {
                    jobEnd = value;
                }
            }
        }

        public LogPrint() : base()
        {
            
        }

    }

}
