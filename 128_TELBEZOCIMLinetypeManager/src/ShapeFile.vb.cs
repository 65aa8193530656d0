/*
 * Holds a named list of shape names and shows itself by that name when it is turned into text, as
 * in a list or combo box.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LinetypeManager
{
    public class ShapeFile
    {
        private string name;
        private List<string> shapeNames;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ShapeFile(string name, List<string> shapeNames)
        {
            this.shapeNames = new List<string>();
            Name = name;
            ShapeNames = shapeNames;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { name = value; }
        }

        public List<string> ShapeNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return shapeNames; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { shapeNames = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString() { return Name; }
    }
}
