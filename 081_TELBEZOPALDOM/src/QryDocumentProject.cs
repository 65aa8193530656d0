/*
 * A property bag with no logic for a query row that pairs a file's identifiers with two parallel
 * sets of project ID, number and timestamp.
 */
using System;

namespace TELBEZO.PAL.DOM
{
    public class QryDocumentProject
    {
        public int ID { get; set; }
        public Guid GUID { get; set; }
        public string CentralFileName { get; set; }
        public string ShortFileName { get; set; }
        /// <summary>
        /// The Doc fields and the Proj fields form matching pairs and are filled independently.
        /// </summary>
        public int DocProjectID { get; set; }
        public int ProjProjectID { get; set; }
        public string DocProjectNumber { get; set; }
        public string ProjProjectNumber { get; set; }
        public DateTime DocDateTime { get; set; }
        public DateTime ProjDateTime { get; set; }
    }

}
