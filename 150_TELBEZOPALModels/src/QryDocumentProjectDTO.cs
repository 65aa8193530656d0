/*
 * Flat data-transfer shape with auto-properties and no behaviour, pairing two file names with a
 * doc-side and a proj-side project ID, number and timestamp.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class QryDocumentProjectDTO
    {
        public int ID { get; set; }
        public Guid GUID { get; set; }
        public string CentralFileName { get; set; }
        public string ShortFileName { get; set; }
        public int DocProjectID { get; set; }
        public int ProjProjectID { get; set; }
        public string DocProjectNumber { get; set; }
        public string ProjProjectNumber { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DocDateTime { get; set; }
        public DateTime ProjDateTime { get; set; }
    }
}
