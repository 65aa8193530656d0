// Stand-in for Autodesk.Civil.DatabaseServices.PartDataList: the values a part data field may take.
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices
{
    public class PartDataList
    {
        public List<double> Values { get; set; } = new List<double>();

        public int Count => Values.Count;

        public object this[int index] => Values[index];
    }
}
