/*
 * Plain 3D coordinate of three doubles that Json.NET serializes as X, Y and Z. Region fills lists
 * of these from AutoCAD Point3d vertices so the vertices can be written to JSON. It can later
 * rewrite every Z to one depth.
 */
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    [JsonObject(MemberSerialization.OptOut)]
    internal class Points
    {
        private double _x;

        private double _y;

        private double _z;

        public double X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _x;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _x = value;
            }
        }

        public double Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _y;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _y = value;
            }
        }

        /// <summary>
        /// Z starts as the vertex elevation copied from Point3d.Z. Region.UpdatePoints overwrites
        /// it with one shared depth on every point in a region.
        /// </summary>
        public double Z
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _z;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _z = value;
            }
        }
    }
}
