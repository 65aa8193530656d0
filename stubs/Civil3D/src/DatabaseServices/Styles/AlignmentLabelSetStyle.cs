// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyle: a label set style and its labels, in
// order. A label added to another (a minor station label to its major station label, a curve label to a line label)
// comes right after it.
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    [JsonObject]
    public class AlignmentLabelSetStyle : LabelSetStyle, IEnumerable<AlignmentLabelSetItem>
    {
        [JsonProperty] internal List<AlignmentLabelSetItem> Items = new List<AlignmentLabelSetItem>();

        public int Count => Items.Count;

        public AlignmentLabelSetItem this[int index] => Items[index];

        public AlignmentLabelSetItem Add(ObjectId labelStyleId) => Insert(Items.Count, labelStyleId);

        public AlignmentLabelSetItem Add(AlignmentLabelSetItem item, ObjectId labelStyleId)
        {
            int index = Items.IndexOf(item);
            if (index < 0) throw new System.ArgumentException("The label is not in this label set.");
            return Insert(index + 1, labelStyleId);
        }

        public void RemoveAt(int index)
        {
            Database?.Touch(this);
            Items.RemoveAt(index);
        }

        private AlignmentLabelSetItem Insert(int index, ObjectId labelStyleId)
        {
            var item = new AlignmentLabelSetItem { LabelStyleId = labelStyleId, LabelStyleType = BaseLabelSetItem.KindOf(labelStyleId) };
            Database?.Touch(this);
            Items.Insert(index, item);
            return item;
        }

        public IEnumerator<AlignmentLabelSetItem> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
