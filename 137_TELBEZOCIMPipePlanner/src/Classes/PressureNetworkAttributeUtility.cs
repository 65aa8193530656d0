using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Dialogs;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Properties;
using TELBEZO.CIM.PipePlanner.Types;
using TELBEZO.Products.Data;
using TELBEZO.Util.CommonDialogs;
using PipePlanner2022;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Animation;
using PipeRunDirection = TELBEZO.CIM.PipePlanner.Classes.PipeRunDirection;

namespace TELBEZO.CIM.PipePlanner.Classes
{
	/// <summary>
	/// Static functions for working with pressure network attributes.
	/// </summary>
	public static class PressureNetworkAttributeUtility
	{
		internal static List<AttributeValue> AttributeValues = new List<AttributeValue>();
		internal static System.Data.DataTable AttributeTable;

		/// <summary>
		/// Get a list of the editable pressure network part attributes.
		/// </summary>
		/// <returns>List of editable pressure network part attributes.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static List<PressureNetworkPartAttribute> GetEditableAttributes()
		{
			// Returns a new list on each call, so callers may change it without affecting later
			// calls.
			List<PressureNetworkPartAttribute> attributes = new List<PressureNetworkPartAttribute>();
			PressureNetworkPartAttribute propertyAttributes = new PressureNetworkPartAttribute();
			attributes.AddRange(propertyAttributes.GetAttributes().ToList());
			
			return attributes;
		}

		/// <summary>
		/// Get pressure network attribute values for specified pressure network parts.
		/// </summary>
		/// <param name="objects">List of selected pressure network parts.</param>
		/// <param name="attributes">List of editable pressure network attributes.</param>
		/// <returns>List of attributes with specified values.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static List<AttributeValue> GetAttributeValues(List<PressureNetworkPart> objects, IEnumerable<PressureNetworkPartAttribute> attributes)
		{
			List<AttributeValue> values = new List<AttributeValue>();

			// All reads share one transaction that is disposed without a commit, so nothing read
			// here is written back.
			using (Transaction tr = Common.GetActiveDocument().Database.TransactionManager.StartTransaction())
			{
				foreach (PressureNetworkPart part in objects)
				{
					// A failure on one part is swallowed so the other parts still load, but values
					// already added for that part stay in the list, so a part can end up with only
					// some of its attributes.
					try
					{
						foreach (PressureNetworkPartAttribute a in attributes)
						{
							values.Add(new AttributeValue()
							{
								PartId = part.NetworkPartId,
								AttributeId = a.Id,
								AttributeName = a.DisplayName,
								Value = GetAttributeValue(a, part.DBObject, tr),
								IsReadOnly = a.IsReadOnly,
								DataType = a.DataType
							});
						}
					}
					catch
					{
					}
				}
			}
			return values;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetAttributeValue(PressureNetworkPartAttribute a, DBObject c, Transaction d)
		{
			try
			{
				// Attributes with no getter come back as an empty string rather than null, so a
				// missing getter looks the same as a getter that threw.
				if (a.GetValue != null)
					return a.GetValue(c, d, a.Name);
			}
			catch (System.Exception)
			{
				return string.Empty;
			}
			return string.Empty;
		}

		/// <summary>
		/// Set the value of a pressure network part attribute.
		/// </summary>
		/// <param name="p">The pressure network part.</param>
		/// <param name="tr">The transaction.</param>
		/// <param name="a">The attribute.</param>
		/// <param name="value">The attribute value.</param>
		/// <param name="isPressurePipe">Should the value be converted from degrees(UI input) to radians(setter function) for angle attributes.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool SetAttributeValue(DBObject p, Transaction tr, PressureNetworkPartAttribute a, string value, bool isPressurePipe = false)
		{
			try
			{
				// Returns false when there is no setter, when the setter rejects the value, or
				// when parsing or setting throws; callers cannot tell these cases apart.
				if (a.SetValue != null)
				{
					if (isPressurePipe && a.UnitType == UnitType.Angle)
						value = (Extensions.ToDouble(value) * PropUnitConverter.DegreesToRadians).ToString();
					return a.SetValue(p, tr, a.Name, value);
				}
			}
			catch (System.Exception)
			{
			}
			return false;
		}
	}
}
