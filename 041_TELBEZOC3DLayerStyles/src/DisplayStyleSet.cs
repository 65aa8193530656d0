/*
 * A named container of display styles keyed by string. The dictionary starts empty, and ToString
 * returns the set's name, so the set shows by name wherever it is listed.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System.Collections.Generic;

namespace TELBEZO.C3D.LayerStyles
{
	public class DisplayStyleSet
    {
		public Dictionary<string, DisplayStyle> DisplayStyles;
		public string Name;

		public DisplayStyleSet(string name)
		{
			Name = name;
			DisplayStyles = new Dictionary<string, DisplayStyle>();
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
