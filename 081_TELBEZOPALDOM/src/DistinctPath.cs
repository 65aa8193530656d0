/*
 * Carries one central file name or folder, with an ID, optional project ID and project number.
 */
using System;

namespace TELBEZO.PAL.DOM
{
    public class DistinctPath
    {
        public DistinctPath()
        {
            return;
        }

        public int ID { get; set; }
        public String CentralFileNameOrFolder { get; set; }
        public Nullable<int> ProjectID { get; set; }
        public String ProjectNumber { get; set; }
    }
}
