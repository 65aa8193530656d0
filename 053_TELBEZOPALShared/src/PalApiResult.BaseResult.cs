/*
 * Base result that carries exception details; both fields start as empty strings.
 */
using System.Web;

namespace TELBEZO.PAL.Shared
{
    public class PalApiResult
    {
        public string ExceptionMessage { get; set; }
        public string ExceptionStackTrace { get; set; }
        /// <summary>
        /// Because both fields start empty rather than null, callers can read them without a null
        /// check when no exception was recorded.
        /// </summary>
        public PalApiResult()
        {
            ExceptionMessage = string.Empty;
            ExceptionStackTrace = string.Empty;
        }
    }
}
