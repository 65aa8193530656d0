/*
 * Holds one neighbouring sheet's display name and its hyperlink into a layout of a drawing; new
 * entries start enabled.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{  
  internal class AdjacentSheetInfo
  {
    internal string Name;
    internal string Hyperlink;
    internal bool Enabled;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal AdjacentSheetInfo(string name, string drawingName, string layoutName)
    {
      Enabled = true;
      Name = name;
      // The drawing name is used twice, so drawing "A" and layout "L" give "A.dwg#A:L".
      Hyperlink = string.Format("{0}.dwg#{0}:{1}", (object)drawingName, (object)layoutName);
    }
  }
}
