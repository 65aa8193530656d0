using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    /// <summary>
    /// A shade's colour as the AutoCAD colour dialog gives it (written from its callers): an ACI index, a true
    /// colour value, or a colour-book entry.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class Color
    {
        public short Index { get; set; }
        public bool IsByAci { get; set; }
        public string ColorValue { get; set; }
        public bool HasBookName { get; set; }
        public ColorBook ColorBook { get; set; }
    }

    /// <summary>
    /// A colour-book entry: the colour's name and the book it belongs to.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class ColorBook
    {
        public string ColorName { get; set; }
        public string BookName { get; set; }
    }
}
