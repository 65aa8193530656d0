#region Namespaces
using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

using TELBEZO;
using TELBEZO.Util;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FileReader;

using DrawingColor = System.Drawing.Color;
#endregion

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Contains functions related to color interactions between Revit and 
    /// Dashboard.
    /// </summary>
    internal class ColorFunctions
    { 
        /// <summary>
        /// Takes a Revit.DB.Color and returns the integer equivalent of that color as
        /// represented by System.Drawing.Color.ARGB equivalent.
        /// </summary>
        /// <param name="color">The Autodesk Revit color to convert. </param>
        /// <returns>
        /// An integer representing the ARGB color as a number.
        /// </returns>
        internal static Int32 RevitColorToInt32(Autodesk.Revit.DB.Color color)
        {
            if (color == null)
            {
                throw new ArgumentNullException("color");
            }

            // The three-argument FromArgb sets alpha to 255, so the result always has the top byte
            // set and is negative; pure red gives 0xFFFF0000, which is -65536.
            return DrawingColor.FromArgb(color.Red, color.Green, color.Blue).ToArgb();
        }

        /// <summary>
        /// Converts a number to a Revit.DB.Color.
        /// </summary>
        /// <param name="color">Number to convert.</param>
        /// <returns>A Autodesk Revit DB color.</returns>
        internal static Color Int32ToRevitColor(Int32 color)
        {
            // Any Int32 is accepted; its alpha byte is dropped, so 0x00FF0000 and 0xFFFF0000 both
            // give pure red.
            DrawingColor tempColor = DrawingColor.FromArgb(color);

            return new Color(tempColor.R, tempColor.G, tempColor.B);            
        }

        /// <summary>
        /// Overload that writes into an existing color in place instead of allocating a new one.
        /// </summary>
        internal static void Int32ToRevitColor(Color color, Int32 localColor)
        {
            if (color == null)
            {
                throw new ArgumentNullException("color");
            }
            // Alpha in the stored value is ignored here; only the low three bytes reach the Revit
            // color.
            DrawingColor tempColor = DrawingColor.FromArgb(localColor);

            color.Red = tempColor.R;
            color.Green = tempColor.G;
            color.Blue = tempColor.B;
        }

    }
}
