/*
 * Turns an entered color string into the form AutoCAD expects. Blank input and the words bylayer,
 * byblock and current (any case) map to InsertColorEnum names. Any other text is read as an
 * unsigned 32-bit number whose top byte picks ByLayer, ByBlock, an "r,g,b" triple or the low byte
 * alone.
 */
using TELBEZO.Hive.Cms.Shared.Acad.Models;

using System;

namespace TELBEZO.Hive.Cms.Shared.Acad
{
    public static class AcadColorUtils
    {
        /// <summary>
        /// Converts the entered color string to a usable string for AutoCAD/Civil 3D
        /// See item 4 at link below for explanation of conversion
        /// http://help.autodesk.com/view/ACD/2017/ENU/?guid=GUID-B82C75F9-CB78-4AD4-95F2-032D8A959E73
        /// </summary>
        public static string ConvertColorToString(string colorStr)
        {
            // ByLayer is the result on every path that assigns nothing else: a zero value, an
            // unlisted top byte, or a failed parse.
            var colorName = InsertColorEnum.ByLayer.ToString();
            if (string.IsNullOrWhiteSpace(colorStr))
            {
                return colorName;
            }

            var v = colorStr.ToLower();
            if (v == "bylayer")
            {
                return InsertColorEnum.ByLayer.ToString();
            }
            else if (v == "byblock")
            {
                return InsertColorEnum.ByBlock.ToString();
            }
            else if (v == "current")
            {
                return InsertColorEnum.Current.ToString();
            }

            var colorValue = 0U;
            try
            {
                // Convert.ToUInt32 throws on non-numeric, negative or overflowing text, and the
                // empty catch turns that into the ByLayer default.
                colorValue = Convert.ToUInt32(colorStr);
                if (colorValue != 0)
                {
                    var colorBytes = BitConverter.GetBytes(colorValue);
                    // GetBytes gives little-endian order on usual hosts, so after reversing, index
                    // 0 holds the most significant byte.
                    Array.Reverse(colorBytes);
                    var flag = colorBytes[0];
                    var r = colorBytes[1];
                    var g = colorBytes[2];
                    var b = colorBytes[3];
                    switch (flag)
                    {
                        case 192:
                            colorName = InsertColorEnum.ByLayer.ToString();
                            break;

                        case 193:
                            colorName = InsertColorEnum.ByBlock.ToString();
                            break;

                        case 194:
                            // Example: 3271524352 is 0xC2FF8000, so the flag is 194 and the result
                            // is "255,128,0".
                            colorName = $"{r},{g},{b}";
                            break;

                        case 195:
                            colorName = b.ToString();
                            break;
                    }
                }
            }
            catch
            {
                // noop
            }

            return colorName;
        }
    }
}
