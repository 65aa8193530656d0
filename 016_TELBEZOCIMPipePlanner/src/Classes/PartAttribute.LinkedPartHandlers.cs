/*
 * Reads and writes property values on pipe network parts by turning each property into a call on
 * shared helpers of this partial class. The pipe setters hand the text value to SetPartDataValue
 * along with a PartContextType code and, for numeric quantities, the name of the primary or
 * secondary unit used to convert it. The Start and End handlers first look up a part linked to a
 * Structure through GetLinkedPart or GetLinkedPartForWrite. In that lookup, true selects the start
 * side, false the end side, and the index chooses among several linked parts. They then read or
 * write that part's name, value, elevations, label or connection info, with getters returning
 * strings and setters returning the bool from the helper they call.
 */
using System;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;

using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

using TELBEZO.C3D.Shared;
using TELBEZO.CIM;
using static TELBEZO.CIM.Classes.Misc;
using System.Windows.Forms;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
    private bool SetPipeInvertElevationDown(DBObject dbObject, Transaction transaction, string propertyName, string value)
    {
    // Like the other elevation setters, this one converts with the primary unit. Changing the
    // unit string changes how the text value is converted before it is stored.
    return SetPartDataValue(dbObject, value, (PartContextType)505, PropUnitConverter.PrimaryUnit.ToString());
    }

    private bool SetPipeElevationDown(DBObject dbObject, Transaction transaction, string propertyName, string value)
    {
    return SetPartDataValue(dbObject, value, (PartContextType)302, PropUnitConverter.PrimaryUnit.ToString());
    }

    private bool SetPipeMaterial(DBObject dbObject, Transaction transaction, string propertyName, string value)
    {
    // Material, size and type pass a null unit string, so SetPartDataValue is given no unit to
    // convert these values with, unlike the elevation, slope and length setters around them.
    return SetPartDataValue(dbObject, value, (PartContextType)514, (string)null);
    }

    private bool SetPipeSize(DBObject dbObject, Transaction transaction, string propertyName, string value)
    {
    return SetPartDataValue(dbObject, value, (PartContextType)515, (string)null);
    }

    private bool SetPipeType(DBObject dbObject, Transaction transaction, string propertyName, string value)
    {
    return SetPartDataValue(dbObject, value, (PartContextType)516, (string)null);
    }

    private bool SetPipeInvertElevationUp(DBObject dbObject, Transaction transaction, string propertyName, string value)
    {
    return SetPartDataValue(dbObject, value, (PartContextType)511, PropUnitConverter.PrimaryUnit.ToString());
    }

    private bool SetPipeElevationUp(DBObject dbObject, Transaction transaction, string propertyName, string value)
    {
    return SetPartDataValue(dbObject, value, (PartContextType)512, PropUnitConverter.PrimaryUnit.ToString());
    }

    private bool SetPipeInvertDown(DBObject dbObject, Transaction transaction, string propertyName, string value)
    {
    return SetPartDataValue(dbObject, value, (PartContextType)513, PropUnitConverter.PrimaryUnit.ToString());
    }

    private bool SetPipeSlope(DBObject dbObject, Transaction transaction, string propertyName, string value)
    {
    return SetPartDataValue(dbObject, value, (PartContextType)529, PropUnitConverter.PrimaryUnit.ToString());
    }

    private bool SetPipeStructureOffset(DBObject dbObject, Transaction transaction, string propertyName, string value)
    {
    // This is the only pipe setter that converts with the secondary unit; every other numeric pipe
    // setter here passes the primary unit, so the same typed number is read in a different unit
    // for this property than for a slope or elevation.
    return SetPartDataValue(dbObject, value, (PartContextType)506, PropUnitConverter.SecondaryUnit.ToString());
    }

    private bool SetSecondPipeSlope(DBObject dbObject, Transaction transaction, string propertyName, string value)
    {
    return SetPartDataValue(dbObject, value, (PartContextType)533, PropUnitConverter.PrimaryUnit.ToString());
    }

    private bool SetSecondPipeLength(DBObject dbObject, Transaction transaction, string propertyName, string value)
    {
    // The "second" slope and length use their own context codes (533, 534), separate from the code
    // used by SetPipeSlope, so writing one does not go through the other's code.
    return SetPartDataValue(dbObject, value, (PartContextType)534, PropUnitConverter.PrimaryUnit.ToString());
    }

    private bool SetStartPartName(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    // The dbObject is cast with as, so anything that is not a Structure reaches the lookup as
    // null; true selects the start-side linked part, and setters always use the ForWrite lookup
    // while getters use GetLinkedPart.
    return SetName(GetLinkedPartForWrite(dbObject as Structure, true, transaction, index), value);
    }

    private bool SetStartPartValue(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    // ApplyPartValue receives the transaction as well as the part, unlike SetName, which takes
    // only the part and the text.
    return ApplyPartValue(GetLinkedPartForWrite(dbObject as Structure, true, transaction, index), transaction, value);
    }

    private bool SetStartStructureType(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    // Structure type, reference surface and rim elevation of the linked part are passed with a
    // null unit string, in contrast to the pipe elevation setters above, which pass the primary
    // unit.
    return SetPartDataValue(GetLinkedPartForWrite(dbObject as Structure, true, transaction, index), value, (PartContextType)401, (string)null);
    }

    private bool SetStartRimElevation(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    return SetPartDataValue(GetLinkedPartForWrite(dbObject as Structure, true, transaction, index), value, (PartContextType)403, (string)null);
    }

    private bool SetStartReferenceSurface(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    return SetPartDataValue(GetLinkedPartForWrite(dbObject as Structure, true, transaction, index), value, (PartContextType)402, (string)null);
    }

    private string GetStartInvert(DBObject dbObject, Transaction transaction, string propertyName, int index)
    {
    // When the helper yields no value the property reads as an empty string rather than 0;
    // otherwise double.ToString() formats it under the current culture, so 12.5 may appear as
    // "12,5" on a comma-decimal locale.
    Nullable<double> num = GetStartInvertElevation(GetLinkedPart(dbObject as Structure, true, transaction, index));
        if (num.HasValue)
        {
            return num.Value.ToString();
        }
        return string.Empty;
    }

    private bool SetStartInvert(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    // C# evaluates arguments left to right, so the text is parsed before the linked part is
    // fetched for write; the three trailing flags are the only difference between the invert,
    // centerline and crown setters, and invert passes (true, false, false).
    return SetPartElevation(value.ParseDouble(), GetLinkedPartForWrite(dbObject as Structure, true, transaction, index), transaction, true, false, false);
    }

    private string GetStartCenterline(DBObject dbObject, Transaction transaction, string propertyName, int index)
    {
    Nullable<double> num = GetStartCenterlineElevation(GetLinkedPart(dbObject as Structure, true, transaction, index));
        if (num.HasValue)
        {
            return num.Value.ToString();
        }
        return string.Empty;
    }

    private bool SetStartCenterline(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    // Centerline passes (true, false, true): the last flag is set here and the middle one is
    // clear, which is the reverse of the crown setter.
    return SetPartElevation(value.ParseDouble(), GetLinkedPartForWrite(dbObject as Structure, true, transaction, index), transaction, true, false, true);
    }

    private string GetStartCrown(DBObject dbObject, Transaction transaction, string propertyName, int index)
    {
    Nullable<double> num = GetStartCrownElevation(GetLinkedPart(dbObject as Structure, true, transaction, index));
        if (num.HasValue)
        {
            return num.Value.ToString();
        }
        return string.Empty;
    }

    private bool SetStartCrown(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    // Crown passes (true, true, false); swapping these flags with the centerline pattern would
    // write the value as the other elevation kind.
    return SetPartElevation(value.ParseDouble(), GetLinkedPartForWrite(dbObject as Structure, true, transaction, index), transaction, true, true, false);
    }

    private string GetStartPartLabel(DBObject dbObject, Transaction transaction, string propertyName, int index)
    {
    // The null-conditional operator makes a missing label come back as null, whereas the elevation
    // getters above return an empty string for a missing value.
    return GetStartLinkedLabel(GetLinkedPart(dbObject as Structure, true, transaction, index), transaction)?.ToString();
    }

    private string GetStartConnectionInfo(DBObject dbObject, Transaction transaction, string propertyName, int index)
    {
    // GetConnectionInfo receives both the structure and its start-side linked part, so the
    // structure is cast twice: once for the lookup and once as the first argument.
    return GetConnectionInfo(dbObject as Structure, GetLinkedPart(dbObject as Structure, true, transaction, index)).ToString();
    }

    private bool SetEndPartName(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    // Every End handler mirrors its Start counterpart and differs only by passing false to pick
    // the end-side linked part, so a change to one side usually needs the same change on the
    // other.
    return SetName(GetLinkedPartForWrite(dbObject as Structure, false, transaction, index), value);
    }

    private bool SetEndPartValue(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    return ApplyPartValue(GetLinkedPartForWrite(dbObject as Structure, false, transaction, index), transaction, value);
    }

    private bool SetEndStructureType(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    // Uses the same context codes (401, 402, 403) as the Start setters; only the side passed to
    // the lookup differs.
    return SetPartDataValue(GetLinkedPartForWrite(dbObject as Structure, false, transaction, index), value, (PartContextType)401, (string)null);
    }

    private bool SetEndRimElevation(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    return SetPartDataValue(GetLinkedPartForWrite(dbObject as Structure, false, transaction, index), value, (PartContextType)403, (string)null);
    }

    private bool SetEndReferenceSurface(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    return SetPartDataValue(GetLinkedPartForWrite(dbObject as Structure, false, transaction, index), value, (PartContextType)402, (string)null);
    }

    private string GetEndInvert(DBObject dbObject, Transaction transaction, string propertyName, int index)
    {
    // Same empty-string rule as GetStartInvert: no value gives "", otherwise the culture-formatted
    // double.
    Nullable<double> num = GetEndInvertElevation(GetLinkedPart(dbObject as Structure, false, transaction, index));
        if (num.HasValue)
        {
            return num.Value.ToString();
        }
        return string.Empty;
    }

    private bool SetEndInvert(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    // Same flag pattern (true, false, false) as SetStartInvert, applied to the end-side part.
    return SetPartElevation(value.ParseDouble(), GetLinkedPartForWrite(dbObject as Structure, false, transaction, index), transaction, true, false, false);
    }

    private string GetEndCenterline(DBObject dbObject, Transaction transaction, string propertyName, int index)
    {
    Nullable<double> num = GetEndCenterlineElevation(GetLinkedPart(dbObject as Structure, false, transaction, index));
        if (num.HasValue)
        {
            return num.Value.ToString();
        }
        return string.Empty;
    }

    private bool SetEndCenterline(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    // Same (true, false, true) centerline pattern as the start side.
    return SetPartElevation(value.ParseDouble(), GetLinkedPartForWrite(dbObject as Structure, false, transaction, index), transaction, true, false, true);
    }

    private string GetEndCrown(DBObject dbObject, Transaction transaction, string propertyName, int index)
    {
    Nullable<double> num = GetEndCrownElevation(GetLinkedPart(dbObject as Structure, false, transaction, index));
        if (num.HasValue)
        {
            return num.Value.ToString();
        }
        return string.Empty;
    }

    private bool SetEndCrown(DBObject dbObject, Transaction transaction, string propertyName, string value, int index)
    {
    // Same (true, true, false) crown pattern as the start side.
    return SetPartElevation(value.ParseDouble(), GetLinkedPartForWrite(dbObject as Structure, false, transaction, index), transaction, true, true, false);
    }

    private string GetEndPartLabel(DBObject dbObject, Transaction transaction, string propertyName, int index)
    {
    // Returns null rather than an empty string when GetEndLinkedLabel yields nothing.
    return GetEndLinkedLabel(GetLinkedPart(dbObject as Structure, false, transaction, index), transaction)?.ToString();
    }

    private string GetEndConnectionInfo(DBObject dbObject, Transaction transaction, string propertyName, int index)
    {
    // Pairs the structure with its end-side linked part, mirroring GetStartConnectionInfo.
    return GetConnectionInfo(dbObject as Structure, GetLinkedPart(dbObject as Structure, false, transaction, index)).ToString();
    }
    }
}
