// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyle: a label set style and its labels, in order.
// A label added to another (a curve label to a line label) comes right after it; sag and crest curve labels are of
// their own kinds.
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    [JsonObject]
    public class ProfileLabelSetStyle : LabelSetStyle, IEnumerable<ProfileLabelSetItem>
    {
        [JsonProperty] internal List<ProfileLabelSetItem> Items = new List<ProfileLabelSetItem>();

        public int Count => Items.Count;

        public ProfileLabelSetItem this[int index] => Items[index];

        public ProfileLabelSetItem Add(ObjectId labelStyleId) => Insert(Items.Count, labelStyleId, BaseLabelSetItem.KindOf(labelStyleId));

        public ProfileLabelSetItem Add(ProfileLabelSetItem item, ObjectId labelStyleId)
        {
            int index = Items.IndexOf(item);
            if (index < 0) throw new System.ArgumentException("The label is not in this label set.");
            return Insert(index + 1, labelStyleId, BaseLabelSetItem.KindOf(labelStyleId));
        }

        public ProfileLabelSetItem AddSagCurve(ObjectId labelStyleId) => Insert(Items.Count, labelStyleId, LabelStyleType.ProfileSagCurve);

        public ProfileLabelSetItem AddCrestCurve(ObjectId labelStyleId) => Insert(Items.Count, labelStyleId, LabelStyleType.ProfileCrestCurve);

        private ProfileLabelSetItem Insert(int index, ObjectId labelStyleId, LabelStyleType kind)
        {
            var item = new ProfileLabelSetItem { LabelStyleId = labelStyleId, LabelStyleType = kind };
            Database?.Touch(this);
            Items.Insert(index, item);
            return item;
        }

        public IEnumerator<ProfileLabelSetItem> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
