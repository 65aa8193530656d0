/*
 * Unmapped result row for a chart that plots two numeric series against a date axis, labelled by
 * session, names, user and machine.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// Chart 2D.
    /// </summary> 
    [NotMapped]
    public class ChartDateTwoValueAxis
    {
        public ChartDateTwoValueAxis()
        {
            // MachineName starts empty rather than null, while the other strings stay null until
            // set.
            MachineName = "";
        }

        public Guid Id { get; set; }

        public Guid DocSessionId { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public string UserName { get; set; }

        public string MachineName { get; set; }

        public double Value1 { get; set; }

        public double Value2 { get; set; }

        public DateTimeOffset DateAxis { get; set; }

        public int TotalRows { get; set; }
    }
}
