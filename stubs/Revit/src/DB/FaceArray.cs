// Stand-in for Revit's Autodesk.Revit.DB.FaceArray: the faces of a solid.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FaceArray : IEnumerable
    {
        private readonly List<Face> faces = new List<Face>();

        public int Size => faces.Count;

        public Face this[int index] => faces[index];

        public void Append(Face item) => faces.Add(item);

        public IEnumerator GetEnumerator() => faces.GetEnumerator();
    }
}
