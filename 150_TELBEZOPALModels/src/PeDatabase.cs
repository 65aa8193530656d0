/*
 * Defines two plain transfer shapes: one holding only a name, one holding a path whose ProjectID
 * may be null.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class NamedItemDTO
    {
        public string Name { get; set; }
    }

    public class DistinctPathDTO
    {
        public int ID { get; set; }
        public string CentralFileNameOrFolder { get; set; }
        public Nullable<int> ProjectID { get; set; }
        public string ProjectNumber { get; set; }
    }
}
