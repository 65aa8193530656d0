// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentEntityCollection: its entities in order, the first and last
// and the one at a station (LabelGenie).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AlignmentEntityCollection : IEnumerable<AlignmentEntity>
    {
        private List<AlignmentEntity> Owned()
        {
            foreach (var e in _alignment.EntityList) e.Alignment = _alignment;
            return _alignment.EntityList;
        }

        public int FirstEntity => Owned().Select(e => e.EntityId).FirstOrDefault();
        public int LastEntity => Owned().Select(e => e.EntityId).LastOrDefault();

        public AlignmentEntity EntityAtStation(double station) =>
            Owned().FirstOrDefault(e => e.StartStation <= station + 1e-9 && e.EndStation >= station - 1e-9)
            ?? throw new System.ArgumentException("No entity at station " + station);

        public IEnumerator<AlignmentEntity> GetEnumerator() => Owned().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
