using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Types;
using TELBEZO.Products.Data;
using PipePlanner2022;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
	/// <summary>
	/// Represents a pressure network part
	/// </summary>
	public class PressureNetworkPart : NetworkPart
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PressureNetworkPart"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PressureNetworkPart()
		{
		}
	}
}
