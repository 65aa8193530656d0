/*
 * A query row shaped like QryDocumentProject, but with a string ID, one combined file name field
 * and only the Proj timestamp.
 */
using System;

namespace TELBEZO.PAL.DOM
{
    public class QryProjectFile
    {   
        public string CentralOrSingleUserProjectFileName { get; set; }
        public string ID { get; set; }
        public int DocProjectID { get; set; }
        public string ShortFileName { get; set; }
        public int ProjProjectID { get; set; }
        public string DocProjectNumber { get; set; }
        public string ProjProjectNumber { get; set; }
        public DateTime ProjDateTime { get; set; }
    }
}
