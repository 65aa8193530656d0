// Part of the stand-in for Autodesk.AutoCAD.Colors.Color: the name a colour is shown under (a colour-book colour by its
// name, the seven named index colours by name, other index colours by number, true colours as "R,G,B").
namespace Autodesk.AutoCAD.Colors
{
    public sealed partial class Color
    {
        private static readonly string[] IndexNames = { "red", "yellow", "green", "cyan", "blue", "magenta", "white" };

        public bool HasColorName => !string.IsNullOrEmpty(ColorName);

        public string ColorNameForDisplay
        {
            get
            {
                if (ColorMethod == ColorMethod.ByLayer || (ColorMethod == ColorMethod.ByAci && ColorIndex == 256)) return "BYLAYER";
                if (ColorMethod == ColorMethod.ByBlock || (ColorMethod == ColorMethod.ByAci && ColorIndex == 0)) return "BYBLOCK";
                if (HasColorName) return ColorName;
                if (ColorMethod == ColorMethod.ByColor) return $"{Red},{Green},{Blue}";
                return ColorIndex >= 1 && ColorIndex <= 7 ? IndexNames[ColorIndex - 1] : ColorIndex.ToString();
            }
        }
    }
}
