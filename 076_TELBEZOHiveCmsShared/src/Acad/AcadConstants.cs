namespace TELBEZO.Hive.Cms.Shared.Acad
{
    public class AcadConstants
    {
        /// <summary>
        /// Acad constant for querying an attribute that has multiple values
        /// </summary>
        public const string VARIES_NAME = "VARIES";
        /// <summary>
        /// Integer sentinels paired with VARIES_NAME. Keep them distinct from any real value they
        /// share a field with.
        /// </summary>
        public const int VARIES_VALUE = -9999;
        public const int VARIES_INIT = -9998;
        public const string CURRENT_DWG_MUST_BE_SAVED = "The active document must be a saved drawing to process AutoCAD content.";
    }
}
