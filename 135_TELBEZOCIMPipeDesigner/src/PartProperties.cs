/*
 * Holds the values of one pipe network part as a mutable record: names, sizes, elevations, values
 * for each pipe end, flags and the ObjectId of the drawing object. Callers fill it through setter
 * methods or properties and read it back later. No setter checks or converts its input. Only
 * ObjId, ViewName and HasDrop derive anything: the first two read through PartId, and HasDrop
 * tests the stored drop.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.PipeDesigner
{
	internal class PartProperties
	{
		private string name;

		private string description;

		private string partSize;

		private double invert;

		private double rim;

		private double sump;

		private double build;

		private double drop;

		private string station;

		private double offset;

		private double factor;

		private string startStructure;

		private string endStructure;

		private double invert1;

		private double crown1;

		private double top1;

		private double slope;

		private double invert2;

		private double crown2;

		private double top2;

		private bool isPipe;

		private bool isStructure;

		/// <summary>
		/// PartId is the only link to the drawing object. ObjId and ViewName both read through it,
		/// so they have no meaningful part behind them while it still holds the default ObjectId.
		/// </summary>
		internal ObjectId PartId;

		/// <summary>
		/// PositionX and PositionY are plain fields that callers set and read directly; no member
		/// of this class uses them.
		/// </summary>
		internal double PositionX;

		internal double PositionY;

		private double length;

		private double diameter;

		private string partFamily;

		private string status;

		internal string GetPartName()
		{
			return this.name;
		}

		internal void SetPartName(string value)
		{
			this.name = value;
		}

		internal string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		internal string GetPartSize()
		{
			return this.partSize;
		}

		internal void SetPartSize(string value)
		{
			this.partSize = value;
		}

		internal double Invert
		{
			get
			{
				return this.invert;
			}
			set
			{
				this.invert = value;
			}
		}

		internal double GetRimElevation()
		{
			return this.rim;
		}

		internal void SetRimElevation(double value)
		{
			this.rim = value;
		}

		internal double Sump
		{
			get
			{
				return this.sump;
			}
			set
			{
				this.sump = value;
			}
		}

		internal double Build
		{
			get
			{
				return this.build;
			}
			set
			{
				this.build = value;
			}
		}

		internal double Drop
		{
			get
			{
				return this.drop;
			}
			set
			{
				this.drop = value;
			}
		}

		internal string Station
		{
			get
			{
				return this.station;
			}
			set
			{
				this.station = value;
			}
		}

		internal double Offset
		{
			get
			{
				return this.offset;
			}
			set
			{
				this.offset = value;
			}
		}

		internal double Factor
		{
			get
			{
				return this.factor;
			}
			set
			{
				this.factor = value;
			}
		}

		internal string GetStartStructureName()
		{
			return this.startStructure;
		}

		/// <summary>
		/// Stores the value that GetStartStructureName returns.
		/// </summary>
		internal void SetPipeType(string value)
		{
			this.startStructure = value;
		}

		internal string GetEndStructureName()
		{
			return this.endStructure;
		}

		/// <summary>
		/// Stores the value that GetEndStructureName returns.
		/// </summary>
		internal void SetPipeFamilyAndName(string value)
		{
			this.endStructure = value;
		}

		internal double Invert1
		{
			get
			{
				return this.invert1;
			}
			set
			{
				this.invert1 = value;
			}
		}

		internal double Crown1
		{
			get
			{
				return this.crown1;
			}
			set
			{
				this.crown1 = value;
			}
		}

		internal double Top1
		{
			get
			{
				return this.top1;
			}
			set
			{
				this.top1 = value;
			}
		}

		internal double Slope
		{
			get
			{
				return this.slope;
			}
			set
			{
				this.slope = value;
			}
		}

		internal double Invert2
		{
			get
			{
				return this.invert2;
			}
			set
			{
				this.invert2 = value;
			}
		}

		internal double Crown2
		{
			get
			{
				return this.crown2;
			}
			set
			{
				this.crown2 = value;
			}
		}

		internal double Top2
		{
			get
			{
				return this.top2;
			}
			set
			{
				this.top2 = value;
			}
		}

		/// <summary>
		/// Only SetIsPipe changes this flag. Nothing ties it to the structure flag, so both can be
		/// true, or both false.
		/// </summary>
		internal bool IsPipe
		{
			get
			{
				return this.isPipe;
			}
		}

		internal void SetIsPipe(bool value)
		{
			this.isPipe = value;
		}

		internal bool IsStructure()
		{
			return this.isStructure;
		}

		internal void SetIsStructure(bool value)
		{
			this.isStructure = value;
		}

		internal double Length
		{
			get
			{
				return this.length;
			}
			set
			{
				this.length = value;
			}
		}

		internal double Diameter
		{
			get
			{
				return this.diameter;
			}
			set
			{
				this.diameter = value;
			}
		}

		internal string GetPartFamily()
		{
			return this.partFamily;
		}

		/// <summary>
		/// Stores the value that GetPartFamily returns.
		/// </summary>
		internal void SetPartFamilyAndName(string value)
		{
			this.partFamily = value;
		}

		internal string Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}

		private string ruleSetStyle;

		private double minimumCover;

		private double maximumCover;

		private bool isSumpPart;

		/// <summary>
		/// The part's handle, as the sheet's id columns hold it.
		/// </summary>
		internal long ObjId
		{
			get
			{
				return this.PartId.OldIdPtr;
			}
		}

		/// <summary>
		/// The part's name in the drawing, which the edited name may differ from.
		/// </summary>
		internal string ViewName
		{
			get
			{
				// ObjectId.GetObject needs an active transaction in the AutoCAD database, so
				// callers must be inside one. The cast throws if the id refers to something other
				// than a Civil part. The name is read again on every access, so later renames in
				// the drawing show up.
				return ((Autodesk.Civil.DatabaseServices.Part)this.PartId.GetObject(OpenMode.ForRead)).Name;
			}
		}

		/// <summary>
		/// The part's rule set style, as the sheet shows it.
		/// </summary>
		internal void Style(string value)
		{
			this.ruleSetStyle = value;
		}

		/// <summary>
		/// Returns the string last passed to Style, or null if Style was never called.
		/// </summary>
		internal string GetMaterial()
		{
			return this.ruleSetStyle;
		}

		internal void MinimumCover(double value)
		{
			this.minimumCover = value;
		}

		/// <summary>
		/// Returns what MinimumCover stored, or zero if it was never called. Nothing here checks it
		/// against the maximum cover.
		/// </summary>
		internal double GetMinCover()
		{
			return this.minimumCover;
		}

		internal void MaximumCover(double value)
		{
			this.maximumCover = value;
		}

		/// <summary>
		/// Returns what MaximumCover stored, or zero if it was never called.
		/// </summary>
		internal double GetMaxCover()
		{
			return this.maximumCover;
		}

		/// <summary>
		/// A sump structure takes its invert from the pipe leaving it.
		/// </summary>
		internal void SetIsSumpPart(bool value)
		{
			this.isSumpPart = value;
		}

		internal bool IsSumpPart()
		{
			return this.isSumpPart;
		}

		internal bool HasDrop()
		{
			// Uses an exact comparison. A drop of 0.0 gives false, but a leftover of 0.000001 from
			// arithmetic gives true.
			return this.drop != 0;
		}

		/// <summary>
		/// The constructor leaves every field at its default: strings null, numbers zero, flags
		/// false. A fresh instance therefore reports no drop and is neither a pipe nor a structure.
		/// </summary>
		public PartProperties()
		{
		}
	}
}
