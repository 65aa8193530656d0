/*
 * Stores a Point3d's X, Y and Z in a form Json.NET can write, converting implicitly to and from
 * Point3d.
 */
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace TELBEZO.CIM.CorridorMapper.Classes {

  [Newtonsoft.Json.JsonObject]
  public class SerializablePoint3d {
    /// <summary>
    /// JsonProperty makes Json.NET include these private fields; by default it would skip them.
    /// </summary>
    [JsonProperty]
    readonly double X;
    [JsonProperty]
    readonly double Y;
    [JsonProperty]
    readonly double Z;

    public SerializablePoint3d(Point3d point3d) {
      X = point3d.X;
      Y = point3d.Y;
      Z = point3d.Z;
    }

    public static implicit operator Point3d(SerializablePoint3d p) {
      return new Point3d(p.X, p.Y, p.Z);
    }

    public static implicit operator SerializablePoint3d(Point3d p) {
      return new SerializablePoint3d(p);
    }
  }
}
