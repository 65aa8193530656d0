/*
 * Stores the view count for a single view type as a child record; its DocSessionId and LogDate are
 * inherited from BaseChildEntity, which is where LogViewTypeUpgrader sets them.
 */
using TELBEZO.PAL.Shared.Infrastructure;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// Child entity holding the view count for one view type
    /// </summary>
    public class LogViewTypeObj : BaseChildEntity
    {
        private string pViewTypeName;



        private int pCt;

        public string ViewTypeName
        {
            get
            {
                return pViewTypeName;
            }

            set
            {
                pViewTypeName = value;
            }
        }



        /// <summary>
        /// Plain stored count; nothing checks that it is non-negative.
        /// </summary>
        public int ViewCt
        {
            get
            {
                return pCt;
            }

            set
            {
                pCt = value;
            }
        }
    }
}
