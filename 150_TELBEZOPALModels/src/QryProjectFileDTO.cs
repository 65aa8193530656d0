/*
 * Settable properties with no logic; unlike QryDocumentProjectDTO, ID here is a string and only
 * the proj-side DateTime is carried.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class QryProjectFileDTO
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
