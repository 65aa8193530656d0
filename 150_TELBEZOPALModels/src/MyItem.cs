/*
 * Holds one flat record of element details: identifiers, location and category text, two
 * descriptions and a numeric value. The constructor starts every string property as empty rather
 * than null. FromMyVport builds a record from a viewport.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class MyItem
    {
        public Guid ID { get; set; }
        public string ItemGuid { get; set; }
        public string Workset { get; set; }
        public string LevelName { get; set; }
        public int ElementId { get; set; }
        public string ElementName { get; set; }
        public string CategoryName { get; set; }
        public string Descr1 { get; set; }
        public string Descr2 { get; set; }
        public double Value { get; set; }

        /// <summary>
        /// Copies only the viewport's ViewId into ElementId; everything else keeps the constructor
        /// defaults (empty strings, Guid.Empty, Value 0). A null vp throws NullReferenceException.
        /// </summary>
        public static MyItem FromMyVport(MyVport vp)
        {
            return new MyItem
            {
                ElementId = vp.ViewId
            };
        }

        public MyItem()
        {
            ItemGuid = string.Empty;
            Workset = string.Empty;
            LevelName = string.Empty;
            ElementName = string.Empty;
            CategoryName = string.Empty;
            Descr1 = string.Empty;
            Descr2 = string.Empty;
        }
    }
}
