/*
 * Wraps the drawing's current layer as a layer-resident item. GetCurrentLayer opens the layer
 * record named by the database's current layer setting inside a read-only transaction and builds a
 * CurrentLayer carrying its id and name.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

namespace TELBEZO.C3D.LayerStyles
{
    public sealed partial class CurrentLayer : LayerResidentObject
    {
		protected override string ReferenceName => nameof(CurrentLayer);

		public string LayerName;

		public CurrentLayer(LayerTableRecord currentLayer, string layerName, string typeName = null)
		{
			LayerName = layerName;
			TypeName = typeName;
			Id = currentLayer.Id;
		}

		public static CurrentLayer GetCurrentLayer(Document acadDoc, CivilDocument civilDoc)
		{
			CurrentLayer returnValue = null;
			using (var tr = acadDoc.Database.TransactionManager.StartTransaction())
			{
				var layerId = acadDoc.Database.Clayer;
				var currentLayer = tr.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;

				// Name stays unset; the layer's name goes into LayerName and the type name is
				// fixed to the class name.
				returnValue = new CurrentLayer(currentLayer, currentLayer.Name, nameof(CurrentLayer));

				// Nothing was changed, so aborting just ends the read-only transaction.
				tr.Abort();
			}

			return returnValue;
		}

		public override string ToString()
		{
			return nameof(CurrentLayer);
		}
	}
}
