/*
 * Converts between Revit colors and packed 32-bit ARGB integers through System.Drawing.Color, so a
 * color can be stored as one int and later rebuilt as a new Revit color or written into an
 * existing one.
 */
using System;

namespace TELBEZO.Revit.DashboardDAL
{
    class ColorFunctions
    {

        #region Application Properties

        #endregion

        #region Constructors

        #endregion

        #region Methods

        internal static int ConvertColorToInt(global::Autodesk.Revit.DB.Color color)
        {
            if (color == null) throw new ArgumentNullException("color");

            // Alpha is always set to 255, so red 255,0,0 packs to 0xFFFF0000, which is a negative
            // int.
            return (System.Drawing.Color.FromArgb(color.Red, color.Green, color.Blue)).ToArgb();
        }

        internal static Autodesk.Revit.DB.Color ConvertIntToColor(int color)
        {
            System.Drawing.Color rgb = System.Drawing.Color.FromArgb(color);
            return new Autodesk.Revit.DB.Color(rgb.R, rgb.G, rgb.B);
        }

        internal static void SetColorFromInt(Autodesk.Revit.DB.Color color, int value)
        {
            if (color ==null)
                {
                    throw new ArgumentNullException("color");
                }

            // The alpha byte is ignored; only red, green and blue are copied into the caller's
            // object, which is changed in place.
            System.Drawing.Color rgb = System.Drawing.Color.FromArgb(value);
            color.Red = rgb.R;
            color.Green = rgb.G;
            color.Blue = rgb.B;
        }

        #endregion
    }
}
