// Part of the stand-in for Autodesk.AutoCAD.Colors.Color: a colour from a colour book, and the name a colour is shown
// under (the seven named index colours by name, other index colours by number, true colours as "R,G,B").
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.Colors
{
    public sealed partial class Color
    {
        private static readonly string[] IndexNames = { "red", "yellow", "green", "cyan", "blue", "magenta", "white" };

        [JsonProperty] public string ColorName { get; private set; }
        [JsonProperty] public string BookName { get; private set; }

        public bool HasColorName => !string.IsNullOrEmpty(ColorName);
        public bool HasBookName => !string.IsNullOrEmpty(BookName);

        /// <summary>A colour of a colour book (the stand-in keeps its name and book).</summary>
        public static Color FromNames(string colorName, string bookName) =>
            new Color { ColorMethod = ColorMethod.ByColor, ColorIndex = 256, ColorName = colorName, BookName = bookName };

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
