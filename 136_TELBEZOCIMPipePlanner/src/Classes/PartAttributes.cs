/*
 * Reads values from Civil 3D pipe-network parts by attribute name, and filters lists of part
 * attribute rows. GetVlaueAttribute maps a structure attribute name to one PartData field and
 * turns it into text through ToDimensionUnit or ToDistanceUnit. GetItemAtIndex reads the name,
 * description, material, size or slope of the n-th inflow or outflow pipe of a structure, which
 * GetInflowEntity opens inside the caller's transaction. The list helpers report whether any row
 * is a dynamic calculated field or carries a range. They also reduce rows to those of one name,
 * keeping each start/end range pair once.
 */
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.PipePlanner.Enums;
using TinSurface = Autodesk.Civil.DatabaseServices.TinSurface;

namespace TELBEZO.CIM.PipePlanner.Classes
{
	public partial class PartAttribute
	{
		/// <summary>
		/// attrName must equal one of the StructureEnums constants. Any other name falls through to
		/// string.Empty, as does a dbObject that is not a Structure, including null, since the `as`
		/// cast then yields null. EndWallX and DistanceDownstreamPipeId are formatted with
		/// ToDistanceUnit; every other case uses ToDimensionUnit.
		/// </summary>
		public string GetVlaueAttribute(string attrName, Transaction ts, DBObject dbObject)
		{
			switch (attrName)
			{
				// Every case follows the same pattern: cast, read one PartContextType field of the
				// structure's PartData and convert it to a string. A failed cast breaks out to the
				// empty-string return at the end.
				case StructureEnums.AdditonalBurial:
					var structure1 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure1 != null)
						return structure1.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsAdditionalBurial).ToDimensionUnit();
					break;
				case StructureEnums.AdditonalDeflectionAngle:
					var structure2 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure2 != null)
						return structure2.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsAdditionalDeflectionAngle).ToDimensionUnit();
					break;
				case StructureEnums.BaffleArea:
					var structure3 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure3 != null)
						return structure3.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsBaffleArea).ToDimensionUnit();
					break;
				case StructureEnums.BaffleArea2:
					var structure4 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure4 != null)
						return structure4.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsBaffleArea2).ToDimensionUnit();
					break;
				case StructureEnums.BaffleArea3:
					var structure5 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure5 != null)
						return structure5.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsBaffleArea3).ToDimensionUnit();
					break;
				case StructureEnums.BaffleHeight:
					var structure6 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure6 != null)
						return structure6.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsBaffleHeight).ToDimensionUnit();
					break;
				case StructureEnums.BurialDepth:
					var structure7 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure7 != null)
						return structure7.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsBurialDepth).ToDimensionUnit();
					break;
				case StructureEnums.DeflectionAngleMaximum:
					var structure8 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure8 != null)
						return structure8.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsDeflectionAngleMaximum).ToDimensionUnit();
					break;
				case StructureEnums.DeflectionAngleMinimum:
					var structure9 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure9 != null)
						return structure9.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsDeflectionAngleMinimum).ToDimensionUnit();
					break;
				case StructureEnums.DistanceDownstreamPipeId:
					var structure10 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure10 != null)
						return structure10.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsDistanceDownstreamPipeId).ToDistanceUnit();
					break;
				case StructureEnums.DistanceUpstreamPipeId:
					var structure11 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure11 != null)
						return structure11.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsDistanceToUpstreamPipeId).ToDimensionUnit();
					break;
				case StructureEnums.DropDepth:
					var structure12 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure12 != null)
						return structure12.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsPipeDropDepth).ToDimensionUnit();
					break;
				case StructureEnums.DropHeight:
					var structure13 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure13 != null)
						return structure13.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsDropHeight).ToDimensionUnit();
					break;
				case StructureEnums.DropVerticalHeight:
					var structure14 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure14 != null)
						return structure14.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsDropVerticalHeight).ToDimensionUnit();
					break;
				case StructureEnums.DropWidth:
					var structure15 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure15 != null)
						return structure15.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsDownstreamDropWidth).ToDimensionUnit();
					break;
				case StructureEnums.DropWidth1:
					var structure16 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure16 != null)
						return structure16.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsDropWidth1).ToDimensionUnit();
					break;
				case StructureEnums.DropWidth2:
					var structure17 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure17 != null)
						return structure17.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsDropWidth2).ToDimensionUnit();
					break;
				case StructureEnums.DropWidth3:
					var structure18 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure18 != null)
						return structure18.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.CalcsDropWidth3).ToDimensionUnit();
					break;
				case StructureEnums.EndWallX:
					var structure19 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure19 != null)
						return structure19.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.EndWallX).ToDistanceUnit();
					break;
				case StructureEnums.EndWallY:
					var structure20 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure20 != null)
						return structure20.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.EndWallY).ToDimensionUnit();
					break;
				case StructureEnums.EndWallZ:
					var structure21 = dbObject as Autodesk.Civil.DatabaseServices.Structure;

					if (structure21 != null)
						return structure21.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.EndWallZ).ToDimensionUnit();
					break;
			}
			// An empty result therefore covers both an unmatched attribute name and an object that
			// is not a structure.
			return string.Empty;
		}

		/// <summary>
		/// isInflow picks InflowPipeIds when true and OutflowPipeIds when false; index is
		/// zero-based, so index 2 asks for the third pipe in that collection. The empty catch turns
		/// every failure into null: an index past the end (ElementAt throws), a null structure, or
		/// an id that GetObject cannot open. An object that opens but is not a Pipe also gives null
		/// through the `as` cast.
		/// </summary>
		private static Autodesk.Civil.DatabaseServices.Pipe GetInflowEntity(Autodesk.Civil.DatabaseServices.Structure structure, bool isInflow, Transaction ts, int index)
		{
			Autodesk.Civil.DatabaseServices.Pipe pipe = null;

			try
			{
				var refId = isInflow ? structure.InflowPipeIds.ElementAt(index) : structure.OutflowPipeIds.ElementAt(index);

				// The pipe is opened ForRead through the caller's transaction, so it can only be
				// used while ts is still open.
				pipe = ts.GetObject(refId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Pipe;
			}
			catch { }
			return pipe;
		}

		/// <summary>
		/// Inflow names query the inflow collection and Outflow names the outflow collection, at
		/// the same index. When no pipe is found, ?. makes the result null rather than
		/// string.Empty; string.Empty comes only from an unmatched attrName. Numeric values use the
		/// default ToString, which follows the current culture.
		/// </summary>
		public string GetItemAtIndex(DBObject dbObject, Transaction ts, string attrName, int index)
		{
			switch (attrName)
			{
				case StructureEnums.InflowName:
					return (GetInflowEntity(dbObject as Autodesk.Civil.DatabaseServices.Structure, true, ts, index))?.Name;
				case StructureEnums.InflowDescription:
					return (GetInflowEntity(dbObject as Autodesk.Civil.DatabaseServices.Structure, true, ts, index))?.Description;
				case StructureEnums.InflowMaterial:
					// When the pipe is null, ?. skips PartData, GetDataFieldBy, Value and ToString
					// together, so no exception is raised for a missing pipe.
					return (GetInflowEntity(dbObject as Autodesk.Civil.DatabaseServices.Structure, true, ts, index))?.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.EntrMaterials).Value.ToString();

				case StructureEnums.InflowWidth:
					var pipe1 = GetInflowEntity(dbObject as Autodesk.Civil.DatabaseServices.Structure, true, ts, index);

					return pipe1?.InnerDiameterOrWidth.ToString();
				case StructureEnums.InflowHeight:
					var pipe2 = GetInflowEntity(dbObject as Autodesk.Civil.DatabaseServices.Structure, true, ts, index);

					return pipe2?.InnerHeight.ToString();
				case StructureEnums.InflowSlope:
					var pipe3 = GetInflowEntity(dbObject as Autodesk.Civil.DatabaseServices.Structure, true, ts, index);

					return pipe3?.Slope.ToString();
				case StructureEnums.OutflowName:
					return (GetInflowEntity(dbObject as Autodesk.Civil.DatabaseServices.Structure, false, ts, index))?.Name;
				case StructureEnums.OutflowDescription:
					return (GetInflowEntity(dbObject as Autodesk.Civil.DatabaseServices.Structure, false, ts, index))?.Description;
				case StructureEnums.OutflowMaterial:
					return (GetInflowEntity(dbObject as Autodesk.Civil.DatabaseServices.Structure, false, ts, index))?.PartData.GetDataFieldBy(Autodesk.Civil.DatabaseServices.PartContextType.EntrMaterials).Value.ToString();
				case StructureEnums.OutflowWidth:
					var pipe4 = GetInflowEntity(dbObject as Autodesk.Civil.DatabaseServices.Structure, false, ts, index);

					return pipe4?.InnerDiameterOrWidth.ToString();
				case StructureEnums.OutflowHeight:
					var pipe5 = GetInflowEntity(dbObject as Autodesk.Civil.DatabaseServices.Structure, false, ts, index);

					return pipe5?.InnerHeight.ToString();
				case StructureEnums.OutflowSlope:
					var pipe6 = GetInflowEntity(dbObject as Autodesk.Civil.DatabaseServices.Structure, false, ts, index);

					return pipe6?.Slope.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// True when at least one row is both in the Calculated_Fields group and marked dynamic; an
		/// empty list gives false.
		/// </summary>
		public bool IsVolatile(StrList partAttributes)
		{
			return partAttributes.Any(p => p.AttributeGroup == AttributeGroup.Calculated_Fields && p.IsDynamicAttribute);
		}

		/// <summary>
		/// Only the first non-zero StartRange decides the result. For starts 0, -2, 5 the first
		/// non-zero value is -2, so the result is false. When all starts are zero or the list is
		/// empty, FirstOrDefault returns 0 and the result is false.
		/// </summary>
		public bool HasMinValue(StrList partAttributes)
		{
			return partAttributes.Select(p => p.StartRange).FirstOrDefault(min => min != 0) > 0;
		}

		/// <summary>
		/// Same rule as HasMinValue, applied to EndRange.
		/// </summary>
		public bool HasMaxValue(StrList partAttributes)
		{
			return partAttributes.Select(p => p.EndRange).FirstOrDefault(max => max != 0) > 0;
		}

		/// <summary>
		/// Keeps the first row for each StartRange/EndRange pair and preserves input order; other
		/// fields, Name included, play no part in the comparison. Example: rows (0,10), (0,10),
		/// (10,20) become (0,10), (10,20). Each check scans every row kept so far, so the cost
		/// grows with the square of the row count.
		/// </summary>
		public StrList RemoveDuplicateAttributeRows(StrList partAttributes)
		{
			var newAttributes = new StrList();


			foreach (var partAttribute in partAttributes)
			{
				if (newAttributes.ToList().Any(a => a.StartRange == partAttribute.StartRange && a.EndRange == partAttribute.EndRange)) continue;

				newAttributes.Add(partAttribute);
			}

			return newAttributes;
		}
		/// <summary>
		/// Delegates straight to GetPartSizeRangeByName; partnetworks is the list of attribute rows
		/// to filter.
		/// </summary>
		public StrList GetPartSizeByName(StrList partnetworks, string name)
		{
			return GetPartSizeRangeByName(partnetworks, name);
		}

		/// <summary>
		/// The name match is exact and case-sensitive (string !=), and duplicate ranges are then
		/// removed; no match gives an empty StrList.
		/// </summary>
		private StrList GetPartSizeRangeByName(StrList partAttributes, string name)
		{
			var additionalAttributes = new StrList();

			foreach (var partAttribute in partAttributes)
			{
				if (partAttribute.Name != name) continue;
				additionalAttributes.Add(partAttribute);
			}

			return RemoveDuplicateAttributeRows(additionalAttributes);
		}
	}
}
