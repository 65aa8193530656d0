using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.DashboardDAL
{
	internal class ColorFunctions
	{
		#region Revit-Drawing Color Conversion

		/// <summary>
		/// Gets an integer color value based on the red, green, blue components of an
		/// Autodesk.Revit.DB.Color object.
		/// </summary>
		internal static int ColorToArgb(Autodesk.Revit.DB.Color c)
		{
			if (c == null)
			{
				throw new ArgumentNullException("c (Color)");
			}

			// FromArgb with three components sets alpha to 255, so the packed value is always 0xFF
			// in the top byte and negative as an int; e.g. red 255, green 0, blue 0 gives
			// 0xFFFF0000.
			return System.Drawing.Color.FromArgb(
				c.Red,
				c.Green,
				c.Blue).ToArgb();
			
		}
		/// <summary>
		/// Creates a new Autodesk.Revit.DB.Color object from the red, green, and blue
		/// components of an integer color value.
		/// </summary>
		internal static Autodesk.Revit.DB.Color ArgbToColor(int colorInt)
		{
			// The alpha byte of colorInt is ignored; only the low 24 bits reach the Revit colour.
			System.Drawing.Color colorInstance = System.Drawing.Color.FromArgb(colorInt);
			return new Autodesk.Revit.DB.Color(colorInstance.R, colorInstance.G, colorInstance.B);
		}
		/// <summary>
		/// Sets the red, green, and blue components of a given Autodesk.Revit.DB.Color 
		/// object based on an integer color value.
		/// </summary>
		internal static void SetColorFromArgb(Autodesk.Revit.DB.Color c, int colorInt)
		{
			if (c == null)
			{
				throw new ArgumentNullException("c (Color)");
			}

			System.Drawing.Color colorInstance = System.Drawing.Color.FromArgb(colorInt);

			// Components are set in place on the caller's object, so other holders of the same
			// reference see the change.
			c.Red = colorInstance.R;
			c.Green = colorInstance.G;
			c.Blue = colorInstance.B;
		}

		#endregion

	}

}
