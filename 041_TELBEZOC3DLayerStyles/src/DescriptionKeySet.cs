/*
 * Collects every point description key from all description key sets in the drawing, pairing each
 * key's code and id with the name of the layer it assigns. GetAllDescriptionKeys walks sets, then
 * keys, inside one read-only transaction and returns one entry per key, in enumeration order.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.LayerStyles.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.C3D.LayerStyles
{
	public partial class DescriptionKeySet : LayerResidentObject
    {
		protected override string ReferenceName => nameof(DescriptionKeySet);

		public DescriptionKeySet(PointDescriptionKey pointDescriptionKey, string layer, string typeName = null)
		{
			Name = pointDescriptionKey.Code;
			Id = pointDescriptionKey.Id;
			Layer = layer;
			// With no type name given, the last dot-separated segment of the key's ToString result
			// is used, with spaces added by AddSpacesToName.
			TypeName = typeName ?? pointDescriptionKey.ToString().Split('.').Last().AddSpacesToName();
		}

		public static List<DescriptionKeySet> GetAllDescriptionKeys(Document acadDoc, CivilDocument civilDoc)
		{
			var returnValue = new List<DescriptionKeySet>();

			using (var tr = acadDoc.Database.TransactionManager.StartTransaction())
			{
				foreach (ObjectId objectId in PointDescriptionKeySetCollection.GetPointDescriptionKeySets(acadDoc.Database))
				{
					var pointDescriptionKeySet = tr.GetObject(objectId, OpenMode.ForRead) as PointDescriptionKeySet;
					var keysIds = pointDescriptionKeySet.GetPointDescriptionKeyIds();

					foreach (ObjectId keyId in keysIds)
					{
						var pointDescriptionKey = tr.GetObject(keyId, OpenMode.ForRead) as PointDescriptionKey;
						var layer = "";

						// If reading the key's layer throws, the error is swallowed and the key is
						// still added with an empty layer name.
						try
						{
							var id = pointDescriptionKey.LayerId;
							layer = (tr.GetObject(pointDescriptionKey.LayerId, OpenMode.ForRead) as LayerTableRecord).Name;
						}
						catch
						{
						}

						returnValue.Add(new DescriptionKeySet(pointDescriptionKey, layer, nameof(DescriptionKeySet)));
					}
				}


				tr.Abort();
			}

			return returnValue;

		}


		public string Layer { get; private set; }
	}
}
