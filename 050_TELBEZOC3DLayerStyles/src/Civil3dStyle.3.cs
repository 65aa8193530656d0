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
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public void ClearLayer() { layerNames = null; } 

		private sealed class CivilDocumentHolder { 
			public CivilDocument civilDoc; 
			/// <summary>
			/// ToList copies the ids into a new list, so later changes to the drawing's point cloud
			/// styles do not alter the list already returned.
			/// </summary>
			internal List<ObjectId> GetPointCloudStyleIds() { return civilDoc.Styles.PointCloudStyles.ToList(); } 
		} 

		private sealed partial class StyleSourceEnumerator : IEnumerable<Tuple<IEnumerable<ObjectId>, string>>, System.Collections.IEnumerable, IEnumerator<Tuple<IEnumerable<ObjectId>, string>>, IDisposable, System.Collections.IEnumerator { 
			private int state; 
			private Tuple<IEnumerable<ObjectId>, string> current; 
			/// <summary>
			/// Records the thread that created this instance.
			/// </summary>
			private int initialThreadId; 
			private CivilDocument civilDoc; 
			public CivilDocument CivilDoc; 
			private CivilDocumentHolder styleSource; 
			private LabelStylesSurveyRoot surveyLabelStyles; 
			private LabelStylesPressurePipeRoot pressurePipeLabelStyles; 

			[System.Diagnostics.DebuggerHidden] 
			public StyleSourceEnumerator(int state) { this.state = state; initialThreadId = Environment.CurrentManagedThreadId; } 

			/// <summary>
			/// Dispose releases nothing and leaves state and current unchanged.
			/// </summary>
			[System.Diagnostics.DebuggerHidden] 
			void IDisposable.Dispose() { } 
		} 
	} 

}
