/*
 * Plain data record that pairs an enum type name and numeric id with a description.
 */
namespace TELBEZO.PAL.DOM
{
    public class LogEnum
    {
        public LogEnum()
        {
        }

        public int Id { get; set; }
        public string EnumType { get; set; }
        public int EnumId { get; set; }
        public string Description { get; set; }

    }
}
