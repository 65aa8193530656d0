/*
 * Pairs a WPF color with a string key, built from the RGB components joined by hyphens or taken
 * from a caller-supplied index.
 */
namespace TELBEZO.Hive.Cms.Shared.Acad.Models {
  public class AcadColorPair {
    public System.Windows.Media.Color Value { get; set; }
    public string Key { get; set; }

    public AcadColorPair() {
    }

    public AcadColorPair(System.Windows.Media.Color color) {
      Value = color;
      // Alpha is left out of the key, so colors that differ only in transparency share it; R=255,
      // G=0, B=0 gives "255-0-0".
      Key = $"{color.R}-{color.G}-{color.B}";
    }

    public AcadColorPair(int index, System.Windows.Media.Color color) {
      Value = color;
      Key = index.ToString();
    }

    public AcadColorPair(string index, System.Windows.Media.Color color) {
      Value = color;
      Key = index;
    }

    public AcadColorPair(string r, string g, string b) {
      // Convert.ToByte throws for text outside 0–255, and the key keeps the strings as given, so
      // "07" and "7" produce different keys for the same color.
      Value = System.Windows.Media.Color.FromRgb(System.Convert.ToByte(r), System.Convert.ToByte(g), System.Convert.ToByte(b));
      Key =Key= $"{r}-{g}-{b}";
    }

    public AcadColorPair(int r, int g, int b) {
      Value = System.Windows.Media.Color.FromRgb(System.Convert.ToByte(r), System.Convert.ToByte(g), System.Convert.ToByte(b));
      Key = Key = $"{r}-{g}-{b}";
    }
  }
}
