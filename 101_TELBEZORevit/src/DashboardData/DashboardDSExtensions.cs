/*
 * Maps Revit API identifiers (spec, symbol and unit ForgeTypeIds, StorageType and ViewType values)
 * to rows of DashboardDS tables and back. A lookup into a table first normalizes the ForgeTypeId
 * through ForgeUtils.GetForgeTypeIDWithoutVersionNumber and then searches by TypeId. A reverse
 * conversion scans the current Revit lists for the first entry whose normalized id matches the
 * row. The enum-based pairs use the integer ID column and call Authorization.ValidateAuthorization
 * first.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.DashboardData
{
	public static class SpecTypeIdTableExtensions
    {
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static DashboardDS.SpecTypeIdRow FindBySpecTypeId(this DashboardDS.SpecTypeIdDataTable specTypeIdDataTable, ForgeTypeId specTypeIdToFind)
		{
			// A null id returns null instead of a fallback row, so callers must handle a missing
			// row.
			if (specTypeIdToFind == null)
			{
				return null;
			}

			// Rows are keyed by the normalized TypeId, so the incoming id is normalized the same
			// way before the key lookup.
			var findTypeIDNoVersion = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(specTypeIdToFind.TypeId);
			var specTypeRow = specTypeIdDataTable.FindByTypeId(findTypeIDNoVersion);

			if (specTypeRow == null)
			{
				// Fallbacks apply only when no stored row matched. A category id is tested first,
				// so it gets the virtual family-type row before the blank-TypeId check runs.
				if (Category.IsBuiltInCategory(specTypeIdToFind))
				{
					return specTypeIdDataTable.GetVirtualFamilyTypeSpecTypeIdRow();
				}
				else if (String.IsNullOrWhiteSpace(specTypeIdToFind.TypeId))
				{
					// A blank or whitespace TypeId maps to the virtual invalid row. Any other
					// unmatched id falls through and returns null.
					return specTypeIdDataTable.GetVirtualInvalidSpecTypeIdRow();
				}
			}

			return specTypeRow;
		}


		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static ForgeTypeId GetSpecTypeId(this DashboardDS.SpecTypeIdRow specTypeIdRow)
		{
			// Loop over SpecType ForgeTypeIds and return first one that matches devoid of Version number in both.

			IList<ForgeTypeId> listOfSpecTypeIds = SpecUtils.GetAllSpecs();

			foreach (ForgeTypeId specTypeId in listOfSpecTypeIds)
			{
				// Uses default string Equals, so the match is case-sensitive, unlike the symbol
				// match below. Each call scans every spec linearly and returns null if none
				// matches.
				if (ForgeUtils.GetForgeTypeIDWithoutVersionNumber(specTypeId.TypeId).Equals(specTypeIdRow.TypeId))
				{
					return specTypeId;
				}
			}

			return null;
		}
	}

	public static class StorageTypeTableExtensions
	{
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static DashboardDS.StorageTypeRow FindByStorageType(this DashboardDS.StorageTypeDataTable storageTypeDataTable, StorageType storageType)
		{
			// Authorization is checked before the table is read, so a failure there stops the
			// lookup.
			Authorization.ValidateAuthorization();
			// The enum's integer value is the row key. For example, a StorageType with value 1
			// finds the row whose ID is 1.
			return storageTypeDataTable.FindByID((int)storageType, false);
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static StorageType GetStorageType(this DashboardDS.StorageTypeRow StorageTypeRow)
		{
			Authorization.ValidateAuthorization();
			// The cast has no range check, so an ID outside the enum's defined values still
			// produces a StorageType.
			return (StorageType)StorageTypeRow.ID;
		}
	}

	public static class SymbolTypeIdTableExtensions
	{
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static DashboardDS.SymbolTypeIdRow FindBySymbolTypeId(this DashboardDS.SymbolTypeIdDataTable SymbolTypeIdDataTable, ForgeTypeId SymbolTypeIdToFind)
		{
			// Follows the same null rule as the spec lookup but has no virtual fallback rows, so
			// an unmatched symbol returns null.
			if (SymbolTypeIdToFind == null)
			{
				return null;
			}

			var findTypeIDNoVersion = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(SymbolTypeIdToFind.TypeId);
			var symbolTypeRow = SymbolTypeIdDataTable.FindByTypeId(findTypeIDNoVersion);

			return symbolTypeRow;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static ForgeTypeId GetSymbolTypeId(this DashboardDS.SymbolTypeIdRow SymbolTypeIdRow)
		{
			// Loop over the valid symbols of all UnitType ForgeTypeIds and return first one that matches devoid of Version number in both.

			IList<ForgeTypeId> listOfUnitTypeIds = UnitUtils.GetAllUnits();

			foreach (ForgeTypeId unitTypeId in listOfUnitTypeIds)
			{
				// Symbols are reached through each unit's valid symbols. A symbol shared by
				// several units is therefore returned under whichever unit comes first, and the
				// scan stops at that first match.
				foreach (ForgeTypeId symbolId in FormatOptions.GetValidSymbols(unitTypeId))
				{
					// Ignores case using invariant culture rules.
					if (ForgeUtils.GetForgeTypeIDWithoutVersionNumber(symbolId.TypeId).Equals(SymbolTypeIdRow.TypeId, StringComparison.InvariantCultureIgnoreCase))
					{
						return symbolId;
					}
				}
			}

			return null;
		}
	}

	public static class ViewTypeTableExtensions
	{
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static DashboardDS.ViewTypeRow FindByViewType(this DashboardDS.ViewTypeDataTable ViewTypeDataTable, ViewType viewType)
		{
			Authorization.ValidateAuthorization();
			return ViewTypeDataTable.FindByID((int)viewType);
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static ViewType GetViewType(this DashboardDS.ViewTypeRow ViewTypeRow)
		{
			Authorization.ValidateAuthorization();
			return (ViewType)ViewTypeRow.ID;
		}
	}

	public static class UnitTypeIdTableExtensions
    {
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static DashboardDS.UnitTypeIdRow FindByUnitTypeId(this DashboardDS.UnitTypeIdDataTable UnitTypeIdDataTable, ForgeTypeId UnitTypeIdToFind)
		{
			if (UnitTypeIdToFind == null)
			{
				return null;
			}

			var findTypeIDNoVersion = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(UnitTypeIdToFind.TypeId);
			// There are no fallback rows, so a null or unmatched id gives null.
			var unitTypeRow = UnitTypeIdDataTable.FindByTypeId(findTypeIDNoVersion);

			return unitTypeRow;
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static ForgeTypeId GetUnitTypeId(this DashboardDS.UnitTypeIdRow unitTypeIdRow)
		{
			// Loop over UnitType ForgeTypeIds and return first one that matches devoid of Version number in both.

			IList<ForgeTypeId> listOfUnitTypeIds = UnitUtils.GetAllUnits();

			foreach (ForgeTypeId unitTypeId in listOfUnitTypeIds)
			{
				// Case-sensitive, as in GetSpecTypeId.
				if (ForgeUtils.GetForgeTypeIDWithoutVersionNumber(unitTypeId.TypeId).Equals(unitTypeIdRow.TypeId))
				{
					return unitTypeId;
				}
			}

			return null;
		}
	}
}
