/*
 * Clears this style's stored layer names and wraps a Civil 3D document to read its point cloud
 * style ids as a list.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 
using System.Linq.Expressions; 
using Autodesk.Civil.ApplicationServices; 
using Autodesk.Civil.DatabaseServices.Styles; 
using Autodesk.AutoCAD.DatabaseServices; 
using Autodesk.AutoCAD.Geometry; 
using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId; 
using Point3d = Autodesk.AutoCAD.Geometry.Point3d; 
namespace TELBEZO.C3D.LayerStyles { public partial class Civil3DStyle : LayerResidentObject { 
		/// <summary>
		/// NoInlining keeps this as a separate call instead of being merged into callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public void ClearLayer() { layerNames = null; } 

		private sealed class CivilDocumentHolder { 
			public CivilDocument civilDoc; 
			/// <summary>
			/// civilDoc must be set first; ToList copies the ids into a new list.
			/// </summary>
			internal List<ObjectId> GetPointCloudStyleIds() { return civilDoc.Styles.PointCloudStyles.ToList(); } 
		}
	} 

}
