/*
 * Finds every entity on a given layer and describes each one with a readable name and type.
 * GetAllEntities selects by layer through the editor and opens each hit read-only. The constructor
 * then asks GetEntityNameAndType for a name chosen by entity kind, such as a point's raw
 * description, a text's contents or a linetype label.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.LayerStyles.Extensions;
using System;
using System.Collections.Generic;
using System.Text;

namespace TELBEZO.C3D.LayerStyles
{
	public partial class EntityOnLayer : LayerResidentObject
    {
		protected override string ReferenceName => nameof(EntityOnLayer);

		public string LayerName { get; private set; }

		public EntityOnLayer(Autodesk.AutoCAD.DatabaseServices.Entity entity, string layerName, string typeName = null)
		{
			Id = entity.Id;
			LayerName = layerName;
			var nameAndType = GetEntityNameAndType(entity);
			Name = nameAndType.Item1;
			TypeName = typeName ?? nameAndType.Item2;
		}

		public EntityOnLayer()
		{
		}

		public static List<EntityOnLayer> GetAllEntities(Document acadDoc, CivilDocument civilDoc, string layer)
		{
			var returnValue = new List<EntityOnLayer>();
			using (var tr = acadDoc.Database.TransactionManager.StartTransaction())
			{
				var editor = acadDoc.Editor;
				// The layer name is escaped because the filter treats its value as a wildcard
				// pattern; a layer named Walls* would otherwise also match other layers.
				var filter = new SelectionFilter(new TypedValue[]{
					new TypedValue((int) DxfCode.LayerName, EscapeWildcards(layer))
				});
				var selResult = editor.SelectAll(filter);

				// Value is null when nothing matches, which leaves the returned list empty.
				if (selResult.Value != null)
				{
					foreach (ObjectId objectId in selResult.Value.GetObjectIds())
					{
						var entity = tr.GetObject(objectId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Entity;

						returnValue.Add(new EntityOnLayer(entity, layer));
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Prefixes each wildcard-special character with a backquote, so 'A.B' becomes 'A`.B'; the
		/// buffer is sized for the worst case, where every character is escaped.
		/// </summary>
		private static string EscapeWildcards(string value)
		{
			if (value == null)
				return null;
			var sb = new StringBuilder(value.Length * 2);
			foreach (char c in value)
			{
				if ("#@.*?~[]-,`".IndexOf(c) >= 0)
					sb.Append('`');
				sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns the linetype's name; for ByLayer it returns the layer's own linetype instead, as
		/// in 'By Layer: Continuous'.
		/// </summary>
		private string GetLinetypeName(ObjectId lineTypeId, ObjectId layerId)
		{
			using (LinetypeTableRecord ltype =
				lineTypeId.GetObject(OpenMode.ForRead) as LinetypeTableRecord)
			{
				// Return the name of the linetype, unless it corresponds to "ByLayer"

				if (ltype.Name == "ByLayer")
				{
					using (LayerTableRecord lay =
						layerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
					{
						LinetypeTableRecord ltypeLayer =
							lay.LinetypeObjectId.GetObject(OpenMode.ForRead)
								as LinetypeTableRecord;
						try
						{
							return "By Layer: " + ltypeLayer.Name;
						}
						finally
						{
							if (ltypeLayer != null)
								ltypeLayer.Dispose();
						}
					}
				}

				return ltype.Name;
			}
		}

		/// <summary>
		/// The type comes from DisplayName for Civil entities and from the class name otherwise;
		/// the name depends on the object's kind and may stay null.
		/// </summary>
		private Tuple<string, string> GetEntityNameAndType(DBObject nomen)
		{
			string type;
			if (nomen is Autodesk.Civil.DatabaseServices.Entity entity)
			{
				type = entity.DisplayName;
			}
			else
			{
				type = GetDefaultACADTypeName(nomen);
			}

			string name = null;

			switch (nomen)
			{
				case CogoPoint point:
				{
					name = point.RawDescription;
					break;
				}
				case LabelBase label:
				{
					// A label takes the name of the object it annotates by recursing on its
					// feature; a label with no feature keeps a null name.
					if (!label.FeatureId.IsNull)
					{
						name = GetEntityNameAndType(label.FeatureId.GetObject(OpenMode.ForRead)).Item1;
					}
					break;
				}
				case FeatureLine feature:
				{
					if (!string.IsNullOrWhiteSpace(feature.Name))
					{
						name = feature.Name;
						break;
					}
					else
					{
						name = GetLinetypeName(feature.LinetypeId,feature.LayerId);
						break;
					}
				}
				case ProfileView profileView:
				{
					name = profileView.AlignmentName;
					break;
				}
				// All three polyline kinds are named by linetype through their common Curve base.
				case Polyline polyline: case Polyline2d line2d: case Polyline3d line3d:
				{
					var curve = nomen as Curve;
					name = GetLinetypeName(curve.LinetypeId, curve.LayerId);
					break;
				}
				case MLeader leader:
				{
					name = LayerUtilities.GetFormattedText(leader);

					break;
				}
				case BlockReference block:
				{
					name = block.Name;
					type = "BlockReference";
					break;
				}
				case MText text:
				{
					name = text.Text;
					break;
				}
				case DBText text:
				{
					name = text.TextString;
					break;
				}
				// RadialDimension derives from Dimension, so its case must come before the general
				// one; both print the measurement to four decimals, so 2.5 becomes 2.5000.
				case RadialDimension dimension:
				{
					name = dimension.Measurement.ToString("F4");
					break;
				}
				case Dimension dimension:
				{
					name = dimension.Measurement.ToString("F4");
					break;
				}
				case Hatch hatch:
				{
					name = hatch.PatternName;
					break;
				}
				default:
				{
					// Display styles are recognised by DXF class name and read through the COM
					// object with dynamic binding.
					if (nomen.Id.ObjectClass.DxfName == nameof(DisplayStyle))
					{
						dynamic ds = nomen.AcadObject;
						name = ds.Name;
						type = nameof(DisplayStyle);
						break;
					}
					else
					{
						// Other objects try the Civil entity name; objects that aren't Civil
						// entities, or that throw a Civil exception, stay unnamed.
						try
						{
							name = ((Autodesk.Civil.DatabaseServices.Entity)nomen).Name;
						}
						catch (Autodesk.Civil.CivilException)
						{

						}
						catch (InvalidCastException)
						{

						}
					}
					break;
				}
			}

			return new Tuple<string, string>(name, type);
		}
	}
}
