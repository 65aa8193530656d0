/*
 * Looks up Revit ForgeTypeIds for specs, units and symbols by their id text with the version
 * number removed. Each kind is loaded lazily into a static dictionary on first request. The symbol
 * dictionary has no loader of its own: it is filled while units are loaded. Lookups strip the
 * version from the input the same way, so a versioned or a generic id finds the same entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.Shared;

public static class UnitsOfMeasure
{
    // Note: 
    // 1) Revit's "ForgeTypeId" replaces the deprecated "DisplayUnitType".
    // 2) Autodesk has versioned their "ForgeTypeId"s throughout the years.  The version number at the 
    // end of Ids should be stripped off to get generic Ids.
    //  Examples:
    //      a) generic Id      : "autodesk.unit.unit:millimeters"
    //      b) version 2023 Id : "autodesk.unit.unit:millimeters-1.0.1"
    
    private static Dictionary<string, ForgeTypeId> _allSpecTypeIds;
    /// <summary>
    /// Filled only by GetAllUnitTypeIds. It stays null until units have been loaded once.
    /// </summary>
    private static Dictionary<string, ForgeTypeId> _allSymbolTypeIds;
    private static Dictionary<string, ForgeTypeId> _allUnitTypeIds;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Dictionary<string, ForgeTypeId> GetAllSpecTypeIds()
    {
        // The dictionary is built once and then reused. Dictionary.Add throws if two specs strip
        // to the same key.
        if (_allSpecTypeIds == null)
        {
            _allSpecTypeIds = new Dictionary<string, ForgeTypeId>();
            var specTypeIds = SpecUtils.GetAllSpecs();
            foreach (var specTypeId in specTypeIds)
            {
                var specTypeIdString = GetForgeTypeIdWithoutVersionNumber(specTypeId.TypeId);
                _allSpecTypeIds.Add(specTypeIdString, specTypeId);
            }
        }

        return _allSpecTypeIds;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Dictionary<string, ForgeTypeId> GetAllSymbolTypeIds()
    {
        if (_allSymbolTypeIds == null)
        {
            // The call is made for its side effect of creating the symbol dictionary, and its
            // return value is ignored.
            GetAllUnitTypeIds();
        }
    
        return _allSymbolTypeIds;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Dictionary<string, ForgeTypeId> GetAllUnitTypeIds()
    {
        if (_allUnitTypeIds == null)
        {
            // Both dictionaries are created together. A null unit cache therefore always means
            // both need building.
            _allUnitTypeIds = new Dictionary<string, ForgeTypeId>();
            _allSymbolTypeIds = new Dictionary<string,ForgeTypeId>();
            
            var unitTypeIds = UnitUtils.GetAllUnits();
            foreach (var unitTypeId in unitTypeIds)
            {
                var unitTypeIdString = GetForgeTypeIdWithoutVersionNumber(unitTypeId.TypeId);
                _allUnitTypeIds.Add(unitTypeIdString, unitTypeId);
                
                // Add the symbol for the unit type id.
                var symbolTypeIds = FormatOptions.GetValidSymbols(unitTypeId);
                foreach (var symbolTypeId in symbolTypeIds)
                {
                    var symbolTypeIdString = GetForgeTypeIdWithoutVersionNumber(symbolTypeId.TypeId);
                    // Many units share symbols, so only the first ForgeTypeId seen for each
                    // stripped symbol key is kept.
                    if (!_allSymbolTypeIds.ContainsKey(symbolTypeIdString))
                    {
                        _allSymbolTypeIds.Add(symbolTypeIdString, symbolTypeId);
                    }
                }
            }
        }

        return _allUnitTypeIds;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetForgeTypeIdWithoutVersionNumber(
        string typeId)
    {
        // Null, empty or whitespace input returns an empty string instead of throwing.
        if (string.IsNullOrWhiteSpace(typeId))
        {
            return string.Empty;
        }

        var typeIdString = typeId;
        // Everything from the last hyphen on is removed. Example:
        // "autodesk.unit.unit:millimeters-1.0.1" gives "autodesk.unit.unit:millimeters". Because
        // the test is i > 0, a hyphen in the first position leaves the text unchanged.
        var i = typeId.LastIndexOf("-", StringComparison.Ordinal);
        if (i > 0)
        {
            typeIdString = typeIdString.Substring(0, i);
        }

        return typeIdString;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ForgeTypeId GetSpecTypeId(
        string typeIdString)
    {
        // Blank input throws here. Text that is not blank but unknown returns null instead.
        if (string.IsNullOrWhiteSpace(typeIdString))
        {
            throw new ArgumentNullException(nameof(typeIdString));
        }

        var typeIdWithoutVersionNumber = GetForgeTypeIdWithoutVersionNumber(typeIdString);

        // This call triggers the lazy load on first use.
        return GetAllSpecTypeIds().Keys.Contains(typeIdWithoutVersionNumber)
            ? GetAllSpecTypeIds()[typeIdWithoutVersionNumber]
            : null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ForgeTypeId GetSymbolTypeId(
        string typeIdString)
    {
        if (string.IsNullOrWhiteSpace(typeIdString))
        {
            throw new ArgumentNullException(nameof(typeIdString));
        }

        var typeIdWithoutVersionNumber = GetForgeTypeIdWithoutVersionNumber(typeIdString);

        // This loads units, and with them symbols, if neither has been loaded yet.
        return GetAllSymbolTypeIds().Keys.Contains(typeIdWithoutVersionNumber)
            ? GetAllSymbolTypeIds()[typeIdWithoutVersionNumber]
            : null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ForgeTypeId GetUnitTypeId(
        string typeIdString)
    {
        if (string.IsNullOrWhiteSpace(typeIdString))
        {
            throw new ArgumentNullException(nameof(typeIdString));
        }

        var typeIdWithoutVersionNumber = GetForgeTypeIdWithoutVersionNumber(typeIdString);

        return GetAllUnitTypeIds().Keys.Contains(typeIdWithoutVersionNumber)
            ? GetAllUnitTypeIds()[typeIdWithoutVersionNumber]
            : null;
    }
}
