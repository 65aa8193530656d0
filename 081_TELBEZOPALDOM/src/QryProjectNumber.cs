/*
 * A query row holding a project number and name; ID may be null.
 */
namespace TELBEZO.PAL.DOM
{
    public class QryProjectNumber
    {
        public int? ID { get; set; }
        public string ProjectNumber { get; set; }
        public string ProjectName { get; set; }
    }
}
