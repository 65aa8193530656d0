// Stand-in for Revit's Autodesk.Revit.DB.GroupSet: a set of groups.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class GroupSet : IEnumerable<Group>
    {
        private readonly List<Group> items;

        public GroupSet(IEnumerable<Group> groups) { items = new List<Group>(groups); }

        public int Size => items.Count;

        public IEnumerator<Group> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
