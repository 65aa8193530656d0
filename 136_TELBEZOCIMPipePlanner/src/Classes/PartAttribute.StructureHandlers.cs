/*
 * Property-edit handlers for Civil 3D structures and the pipes linked to them, each turning one
 * incoming string into a write on a drawing object or, for the getters, turning a stored elevation
 * or slope back into text. Every setter shares one parameter list (entity, transaction, Civil
 * document, document, property name, value), so the handlers can be swapped for one another, but
 * most use only the entity and the value. Structure-level setters follow one of three paths: they
 * store the raw string as part data under a numeric context code, parse it and divide by the
 * drawing-to-length factor before calling a size setter, or forward the text unchanged. Pipe
 * handlers take an extra index. They first resolve the index-th upstream or downstream part linked
 * to the structure through the caller's transaction, then read or write that part.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using System.ComponentModel.DataAnnotations;
using AcAp = Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        /// <summary>
        /// Stores the string as it was typed, as part data under context code 408 with no unit. The
        /// transaction, both documents and the property name are not read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SetStructureCatalogValue(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			// Passing null for the unit leaves SetPartDataValue with no unit to attach. The
			// dimension setters further down pass s_LengthUnit here instead.
			return SetPartDataValue(entity, value, (PartContextType)408, null);
		}
		/// <summary>
		/// Parses the text and sets the structure's inner diameter through SetStructInnerDiameter,
		/// not through part data. The number is first divided by the drawing-to-length factor; for
		/// example, with a factor of 1000, the input "1200" reaches the setter as 1.2.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureConvertedValue(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			// When entity is not a Structure, the as-cast yields null, and that null is what
			// SetStructInnerDiameter receives.
			return SetStructInnerDiameter(entity as Autodesk.Civil.DatabaseServices.Structure, value.ToGetDouble() / PropUnitConverter.s_DrawingToLengthConverter);
		}
		/// <summary>
		/// Uses the same parse-and-divide path as the converted-value handler but feeds
		/// SetStructInnerLength. For example, with a factor of 100, "250" becomes 2.5.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureLength(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			// Dividing doubles by a zero factor does not throw. It gives infinity, or NaN when the
			// parsed value is also zero, and that result is passed on unchanged.
			return SetStructInnerLength(entity as Autodesk.Civil.DatabaseServices.Structure, value.ToGetDouble() / PropUnitConverter.s_DrawingToLengthConverter);
		}
		/// <summary>
		/// Passes the string unchanged to SetStructDescription, with no parsing or unit conversion,
		/// so any text, including an empty one, reaches it as given.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureTextValue(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetStructDescription(entity as Autodesk.Civil.DatabaseServices.Structure, value);
		}
		/// <summary>
		/// The third parse-and-divide setter, writing through SetStructInnerWidth. It divides by
		/// the same factor as the length and diameter handlers, so all three shift together if that
		/// factor changes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureSecondaryLength(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetStructInnerWidth(entity as Autodesk.Civil.DatabaseServices.Structure, value.ToGetDouble() / PropUnitConverter.s_DrawingToLengthConverter);
		}
		/// <summary>
		/// Forwards the value unaltered to SetStructFrame. The handler name and the target differ,
		/// so map this handler by the call it makes, not by its name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureSecondaryText(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetStructFrame(entity as Autodesk.Civil.DatabaseServices.Structure, value);
		}
		/// <summary>
		/// Forwards the value unaltered to SetStructGrate. Like the frame handler, it does no
		/// parsing, so the text reaches the structure exactly as supplied.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureTertiaryText(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetStructGrate(entity as Autodesk.Civil.DatabaseServices.Structure, value);
		}
		/// <summary>
		/// Stores the text as part data under code 505, tagged with the name of the current length
		/// unit. It is not divided by the drawing factor the way the inner-size setters divide
		/// their values.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureWallThickness(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			// s_LengthUnit.ToString() is evaluated on every call, so changing the unit setting
			// between edits changes the unit sent with later values.
			return SetPartDataValue(entity, value, (PartContextType)505, PropUnitConverter.s_LengthUnit.ToString());
		}
		/// <summary>
		/// Unlike SetStructureConvertedValue, which calls SetStructInnerDiameter with a converted
		/// number, this handler writes the raw text as part data under code 302, tagged with the
		/// length unit. The two handlers reach the structure by separate routes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureInnerDiameter(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetPartDataValue(entity, value, (PartContextType)302, PropUnitConverter.s_LengthUnit.ToString());
		}
		/// <summary>
		/// The three option handlers differ only in their code (514, 515 and 516), and none of them
		/// sends a unit.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureFirstOption(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			// With a null unit, the string goes to part data as it was typed, just as the catalog
			// handler does with its own code.
			return SetPartDataValue(entity, value, (PartContextType)514, null);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureSecondOption(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetPartDataValue(entity, value, (PartContextType)515, null);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureThirdOption(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetPartDataValue(entity, value, (PartContextType)516, null);
		}
		/// <summary>
		/// The numbered dimension handlers write part data with the length unit under codes 511,
		/// 512, 513, 529, 533 and 534, in that order. The codes are not consecutive, so read each
		/// handler's code from its call rather than inferring it from its position.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureFirstDimension(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetPartDataValue(entity, value, (PartContextType)511, PropUnitConverter.s_LengthUnit.ToString());
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureSecondDimension(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetPartDataValue(entity, value, (PartContextType)512, PropUnitConverter.s_LengthUnit.ToString());
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureThirdDimension(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetPartDataValue(entity, value, (PartContextType)513, PropUnitConverter.s_LengthUnit.ToString());
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureFourthDimension(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetPartDataValue(entity, value, (PartContextType)529, PropUnitConverter.s_LengthUnit.ToString());
		}
		/// <summary>
		/// Floor thickness is placed among the dimension handlers but uses code 506, next to the
		/// wall-thickness code 505. Like them, it carries the length unit.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureFloorThickness(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetPartDataValue(entity, value, (PartContextType)506, PropUnitConverter.s_LengthUnit.ToString());
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureFifthDimension(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetPartDataValue(entity, value, (PartContextType)533, PropUnitConverter.s_LengthUnit.ToString());
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetStructureSixthDimension(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value)
		{
			return SetPartDataValue(entity, value, (PartContextType)534, PropUnitConverter.s_LengthUnit.ToString());
		}
		/// <summary>
		/// Renames the index-th upstream part linked to the structure. GetLinkedPartForWrite
		/// resolves that part through the transaction, and its result goes straight to SetName.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetUpstreamPipeName(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			// A non-Structure entity becomes null through the as-cast before it reaches
			// GetLinkedPartForWrite, just as in the structure-level handlers.
			return SetName(GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index), value);
		}
		/// <summary>
		/// Hands the resolved upstream part and the value to SwapParts along with the Civil
		/// document. This handler and the downstream swap are the only two here that read
		/// civilDocument; no handler in the file reads the document argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SwapUpstreamPipe(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return SwapParts(civilDocument, GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index), transaction, value);
		}
		/// <summary>
		/// The hydraulic values of linked pipes reuse part-data codes 401, 402 and 403 with no
		/// unit. The upstream and downstream variants use the same codes and differ only in the up
		/// flag.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetUpstreamPipeFlowCoefficient(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return SetPartDataValue(GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index), value, (PartContextType)401, null);
		}
		/// <summary>
		/// Writes code 403 on the resolved upstream part; the structure itself is not changed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetUpstreamPipeLossFactor(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return SetPartDataValue(GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index), value, (PartContextType)403, null);
		}
		/// <summary>
		/// Writes code 402 on the resolved upstream part, again with no unit string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetUpstreamPipeRoughness(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return SetPartDataValue(GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index), value, (PartContextType)402, null);
		}
		/// <summary>
		/// The getters resolve the part with GetLinkedPart, while the setters use
		/// GetLinkedPartForWrite. Here the inflow invert of the index-th upstream part is read and
		/// formatted as text.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetUpstreamPipeInvert(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, string propertyName, int index)
		{
			double? result = GetInflowInvert(GetLinkedPart(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index));
			if (result.HasValue)
			{
				// Double.ToString() uses the current culture, so 12.5 may come out as "12,5" on
				// some systems. The matching setter reads the text back through ToGetDouble.
				return result.Value.ToString();
			}
			// A missing elevation is returned as an empty string rather than "0", so a blank can
			// be told apart from a real zero.
			return string.Empty;
		}
		/// <summary>
		/// Hands the parsed elevation to ElevationCalculation with cover and _outsideBottom both
		/// false. Of the three upstream elevation setters, only this one uses that flag
		/// combination.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetUpstreamPipeInvert(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return ElevationCalculation(value.ToGetDouble(), GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index), transaction, _start: true, cover: false, _outsideBottom: false);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetUpstreamPipeOutsideBottom(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, string propertyName, int index)
		{
			// Reads the outside-bottom elevation of the upstream part with the same null-to-empty
			// pattern as the invert getter.
			double? result = GetInflowOutsideBottom(GetLinkedPart(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index));
			if (result.HasValue)
			{
				return result.Value.ToString();
			}
			return string.Empty;
		}
		/// <summary>
		/// Makes the same call as the invert setter except that _outsideBottom is true. Only the
		/// flag tells ElevationCalculation which elevation the number refers to.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetUpstreamPipeOutsideBottom(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return ElevationCalculation(value.ToGetDouble(), GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index), transaction, _start: true, cover: false, _outsideBottom: true);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetUpstreamPipeCover(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, string propertyName, int index)
		{
			// Reads the upstream cover value. If GetInflowCover gives no value, the result is an
			// empty string.
			double? result = GetInflowCover(GetLinkedPart(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index));
			if (result.HasValue)
			{
				return result.Value.ToString();
			}
			return string.Empty;
		}
		/// <summary>
		/// Here cover is true and _outsideBottom is false. No handler in this file sets both flags
		/// to true.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetUpstreamPipeCover(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return ElevationCalculation(value.ToGetDouble(), GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index), transaction, _start: true, cover: true, _outsideBottom: false);
		}
		/// <summary>
		/// This getter uses ?. instead of the HasValue branch, so a null slope yields null rather
		/// than the empty string the elevation getters return.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetUpstreamPipeSlope(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, string propertyName, int index)
		{
			return GetPipeSlope(GetLinkedPart(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index), transaction)?.ToString();
		}
		/// <summary>
		/// Passes both the structure and its upstream part to GetInflowDrop, then calls ToString
		/// directly. There is no empty-string branch, so the text is whatever GetInflowDrop's
		/// result formats to.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetUpstreamPipeDrop(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, string propertyName, int index)
		{
			return GetInflowDrop(entity as Autodesk.Civil.DatabaseServices.Structure, GetLinkedPart(entity as Autodesk.Civil.DatabaseServices.Structure, up: true, transaction, index)).ToString();
		}
		/// <summary>
		/// The downstream handlers mirror the upstream ones, differing in up: false when the linked
		/// part is resolved. The index counts among downstream parts only.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetDownstreamPipeName(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return SetName(GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: false, transaction, index), value);
		}
		/// <summary>
		/// Swaps the index-th downstream part through SwapParts, using the Civil document and the
		/// value in the same way as the upstream swap.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SwapDownstreamPipe(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return SwapParts(civilDocument, GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: false, transaction, index), transaction, value);
		}
		/// <summary>
		/// Writes code 401 on the downstream part, the same code the upstream flow-coefficient
		/// handler uses.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetDownstreamPipeFlowCoefficient(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return SetPartDataValue(GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: false, transaction, index), value, (PartContextType)401, null);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetDownstreamPipeLossFactor(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return SetPartDataValue(GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: false, transaction, index), value, (PartContextType)403, null);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetDownstreamPipeRoughness(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return SetPartDataValue(GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: false, transaction, index), value, (PartContextType)402, null);
		}
		/// <summary>
		/// Reads the outflow invert of the downstream part, returning an empty string when there is
		/// none. The culture-dependent formatting of the upstream getters applies here too.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetDownstreamPipeInvert(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, string propertyName, int index)
		{
			double? result = GetOutflowInvert(GetLinkedPart(entity as Autodesk.Civil.DatabaseServices.Structure, up: false, transaction, index));
			if (result.HasValue)
			{
				return result.Value.ToString();
			}
			return string.Empty;
		}
		/// <summary>
		/// Passes the parsed value to ElevationCalculation with the same flags as the upstream
		/// invert setter: _start true, cover false and _outsideBottom false. The only difference is
		/// that the part is resolved with up set to false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool SetDownstreamPipeInvert(Autodesk.AutoCAD.DatabaseServices.DBObject entity, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.ApplicationServices.CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document document, string propertyName, string value, int index)
		{
			return ElevationCalculation(value.ToGetDouble(), GetLinkedPartForWrite(entity as Autodesk.Civil.DatabaseServices.Structure, up: false, transaction, index), transaction, _start: true, cover: false, _outsideBottom: false);
		}
	}
}
