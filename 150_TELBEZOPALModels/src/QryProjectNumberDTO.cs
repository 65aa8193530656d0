/*
 * Plain property bag pairing a project number with a project name.
 */
namespace TELBEZO.PAL.Models
{
    public class QryProjectNumberDTO
    {
        /// <summary>
        /// Nullable, so a missing ID stays null instead of defaulting to zero.
        /// </summary>
        public int? ID { get; set; }
        public string ProjectNumber { get; set; }
        public string ProjectName { get; set; }
    }
}
