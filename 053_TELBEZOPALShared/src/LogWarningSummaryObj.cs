using TELBEZO.PAL.Shared.Infrastructure;
namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// Represents an entry into a warning summary object log.
    /// </summary>
    public class LogWarningSummaryObj : BaseChildEntity
    {
        /// <summary>
        /// Revit element Ids, in string format, that this warning refers to.
        /// </summary>
        public string ElementIds { get; set; }

        /// <summary>
        /// Description of the Revit warning.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The number of elements that the Revit warning refers to.
        /// </summary>
        public int WarningCt { get; set; }
    }
}
