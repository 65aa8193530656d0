/*
 * Unmapped result row for one numeric value plotted against a date axis, with name, user and
 * machine labels.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// Chart 2D.
    /// </summary> 
    [NotMapped]
    public class ChartDateValueAxis
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// Unlike the two-value variant, MachineName has no default and may be null.
        /// </summary>
        public string MachineName { get; set; }

        public double ValueAxis { get; set; }

        public DateTimeOffset DateAxis { get; set; }

        public int TotalRows { get; set; }
    }
}
