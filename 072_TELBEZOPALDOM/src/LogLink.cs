/*
 * Plain data record for one link, extending BaseChildEntity with its path, short file name, type,
 * status and user name.
 */
namespace TELBEZO.PAL.DOM
{
    public class LogLink : BaseChildEntity
    {
        public LogLink()
        {
        }

        public string LinkPath { get; set; }
        public string LinkShortFileName { get; set; }
        public string LinkType { get; set; }
        public string LinkStatus { get; set; }
        public string UserName { get; set; }
    }
}
