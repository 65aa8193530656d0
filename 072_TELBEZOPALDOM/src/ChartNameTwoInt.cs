/*
 * Chart row that pairs a name with two integer values and a row count; unlike the date-axis rows,
 * it has no date.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// Chart Name Two Values.
    /// </summary> 
    public class ChartNameTwoInt
    {
        public string Name { get; set; }

        public int Value1 { get; set; }

        public int Value2 { get; set; }

        public int TotalRows { get; set; }
    }
}
