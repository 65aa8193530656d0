/*
 * Drags a block reference into place in the active AutoCAD drawing in stages: position, then
 * optionally scale, then optionally rotation. DragMe calls Editor.Drag once per stage and advances
 * m_Action between calls. Each drag calls Sampler to read the prompt for the current stage and
 * Update to apply that value to the block. While the jig exists, a point monitor stores the entity
 * under the cursor in pickObjId, and the position stage uses it to turn a dynamic block along a
 * picked curve. The constructor hooks the monitor and turns forced picking on, and Dispose undoes
 * both.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
    public class MyBlockInsertJig : EntityJig, IDisposable
    {
        /// <summary>
        /// Current stage: 1 is position, 2 is scale, 3 is rotation. Both Sampler and Update switch
        /// on it.
        /// </summary>
        private int m_Action;
        private bool m_isDynBlk;
        /// <summary>
        /// The block's rotation at construction time. It is added to every rotation set later, so
        /// picked angles are relative to the starting rotation.
        /// </summary>
        private double m_firstAngle = 0.0;
        /// <summary>
        /// Curve under the cursor during the position stage. It is copied from pickObjId on each
        /// accepted sample and is only used for dynamic blocks.
        /// </summary>
        private ObjectId m_entityId = ObjectId.Null;
        private double m_curAngle;
        /// <summary>
        /// Kept in UCS coordinates and turned back into world coordinates with UCS whenever it is
        /// applied.
        /// </summary>
        private Point3d m_curPoint = new Point3d(0, 0, 0);
        private double m_rotationAngle;
        private double m_scaleFactor = 1.0;

        /// <summary>
        /// The last stage DragMe runs: 1 by default, 2 when scaling is allowed and 3 whenever
        /// rotation is allowed, even without scaling.
        /// </summary>
        private int m_numActions;
        private bool m_bAllowScale;
        private bool m_bAllowRotation;
        private bool m_bUseKeysInSampler;
        private string m_type;
        /// <summary>
        /// Set by Editor_PointMonitor and read by Sampler. It is the first object under the cursor,
        /// or Null when there is none.
        /// </summary>
        protected ObjectId pickObjId = ObjectId.Null;

        /// <summary>
        /// sf only applies when scale is false. With scale true the factor is reset to 1 and the
        /// user's distance pick replaces it.
        /// </summary>
        public MyBlockInsertJig(BlockReference ent, double sf, bool rotate, bool scale, string placementMessage)
        : base(ent)
        {
            m_Action = 1;
            m_firstAngle = ent.Rotation;
            if (ent.IsDynamicBlock)
            {
                m_isDynBlk = true;
            }
            m_scaleFactor = sf;
            if (scale)
            {
                m_numActions = 2;
                m_bAllowScale = true;
                m_scaleFactor = 1;
            }
            else
            {
                m_numActions = 1;
            }

            if (rotate)
            {
                m_numActions = 3;
                m_bAllowRotation = true;
            }

            m_type = placementMessage;

            CurEditor.TurnForcedPickOn();
            CurEditor.PointMonitor += Editor_PointMonitor;
        }

        /// <summary>
        /// The finalizer unhooks the point monitor and turns forced picking off; Dispose does
        /// the same and suppresses it, so it only runs when Dispose is never called.
        /// </summary>
        ~MyBlockInsertJig()
        {
            CurEditor.PointMonitor -= Editor_PointMonitor;
            CurEditor.TurnForcedPickOff();
            m_disposed = true;
        }

        protected override bool Update()
        {
            switch (m_Action)
            {
                case 1:
                    // The stored UCS point is turned into world coordinates for the block
                    // position.
                    Entity.Position = m_curPoint.TransformBy(UCS);
                    // A dynamic block over a curve is rotated to the curve's tangent at the
                    // closest point, plus the starting rotation. A picked entity that is not a
                    // curve clears m_entityId, so DragMe does not skip the scale stage.
                    if (m_isDynBlk && !m_entityId.IsNull)
                    {
                        if (m_entityId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Curve))))
                        {
                            // Needs a transaction already open on the block's database while
                            // dragging, because the curve is read through TopTransaction.
                            Curve curve = (Curve)Entity.Database.TransactionManager.TopTransaction.GetObject(m_entityId, OpenMode.ForRead);
                            Vector3d tangADir = curve.GetFirstDerivative(curve.GetClosestPointTo(Entity.Position, false));
                            Vector3d tanDir = tangADir.TransformBy(UCS.Inverse());
                            // The angle is measured from the X axis around Z, so it runs the full
                            // circle rather than stopping at 180 degrees.
                            m_curAngle = Vector3d.XAxis.GetAngleTo(tanDir, Vector3d.ZAxis);
                            Entity.Rotation = m_curAngle + m_firstAngle;
                        }
                        else
                        {
                            m_entityId = ObjectId.Null;
                        }
                    }
                    break;
                case 2:
                    // The value is applied as a uniform scale on all three axes.
                    Entity.ScaleFactors = new Scale3d(m_scaleFactor);
                    break;
                case 3:
                    Entity.Rotation = m_rotationAngle + m_firstAngle;
                    break;
            }
            return true;
        }

        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            switch (m_Action)
            {
                case 1:
                    JigPromptPointOptions jigOpts = new JigPromptPointOptions(m_type);
                    PromptPointResult PPRes = prompts.AcquirePoint(jigOpts);
                    if (PPRes.Status == PromptStatus.Cancel)
                        return SamplerStatus.Cancel;

                    // The picked point is stored in UCS coordinates. Returning NoChange for an
                    // unchanged point stops AutoCAD from calling Update again.
                    Point3d curPoint = PPRes.Value.TransformBy(UCS.Inverse());

                    if (curPoint.IsEqualTo(m_curPoint))
                        return SamplerStatus.NoChange;
                    else
                        m_curPoint = curPoint;

                    m_entityId = pickObjId;

                    return SamplerStatus.OK;
                case 2:
                    // A stage that is not enabled returns OK without prompting, so Update still
                    // applies the stored value. For example, with rotation on and scaling off,
                    // stage 2 applies sf.
                    if (m_numActions < 2 || !m_bAllowScale)
                        return SamplerStatus.OK;

                    JigPromptDistanceOptions sfOpts = new JigPromptDistanceOptions("Scale:");
                    sfOpts.BasePoint = m_curPoint.TransformBy(UCS);
                    sfOpts.UseBasePoint = true;
                    // The distance from the insertion point to the cursor becomes the scale
                    // factor.
                    PromptDoubleResult PDRes2 = prompts.AcquireDistance(sfOpts);
                    if (PDRes2.Status == PromptStatus.Cancel)
                        return SamplerStatus.Cancel;

                    if (PDRes2.Value.Equals(this.m_scaleFactor))
                        return SamplerStatus.NoChange;
                    else
                        this.m_scaleFactor = PDRes2.Value;

                    return SamplerStatus.OK;
                case 3:
                    if (m_numActions < 3 || !m_bAllowRotation)
                        return SamplerStatus.OK;

                    JigPromptAngleOptions op = new JigPromptAngleOptions("Rotation angle");
                    op.BasePoint = m_curPoint.TransformBy(UCS);
                    op.UseBasePoint = true;
                    // The angle is taken around the insertion point and stored without the
                    // starting rotation.
                    PromptDoubleResult _res = prompts.AcquireAngle(op);
                    if (_res.Status == PromptStatus.Cancel)
                        return SamplerStatus.Cancel;

                    if (_res.Value.Equals(this.m_rotationAngle))
                        return SamplerStatus.NoChange;
                    else
                        this.m_rotationAngle = _res.Value;

                    return SamplerStatus.OK;
                default:
                    return SamplerStatus.OK;
            }
        }

        protected Editor CurEditor
        {
            get
            {
                // Returns null when there is no application, document manager or active document.
                if (Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication != null &&
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager != null &&
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument != null)
                    return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

                return null;
            }
        }

        /// <summary>
        /// Falls back to new Matrix3d() when there is no editor.
        /// </summary>
        public Matrix3d UCS { get { if (this.CurEditor != null)
                { return this.CurEditor.CurrentUserCoordinateSystem; } return new Matrix3d(); } }

        protected BlockReference Entity
        {
            get
            {
                return (BlockReference)base.Entity;
            }
        }

        /// <summary>
        /// Forced picking, turned on in the constructor, lets the monitor context report entities
        /// under the cursor while dragging. Only the first object of the first picked path is kept.
        /// </summary>
        protected void Editor_PointMonitor(object sender, PointMonitorEventArgs e)
        {
            Point3d point = e.Context.ComputedPoint;

            FullSubentityPath[] paths = e.Context.GetPickedEntities();
            if (paths != null)
            {
                if (paths.Length > 0)
                {
                    ObjectId[] ids = paths[0].GetObjectIds();
                    pickObjId = ids[0];
                return;
                }
            }
            pickObjId = ObjectId.Null;
        }

        /// <summary>
        /// Returns true only if the last drag ended with OK. Any exception is caught and returns
        /// false.
        /// </summary>
        public bool DragMe()
        {
            try
            {

            PromptResult res;
            do
            {
                res = CurEditor.Drag(this);
                // A dynamic block dropped on a curve skips scaling. m_Action goes 1 to 2 here and
                // the loop test then makes it 3, so the next drag asks for rotation.
                if (m_Action == 1 && m_isDynBlk)
                    if (!m_entityId.IsNull)
                        m_Action++;
            }
            while ((res.Status != PromptStatus.Cancel) && (res.Status != PromptStatus.Error) && (m_Action++ <= m_numActions));
            return (res.Status == PromptStatus.OK);
            }
            catch { return false; }
        }

        /// <summary>
        /// Shared by Dispose and the finalizer, so the handler is removed and forced picking is
        /// turned off only once.
        /// </summary>
        bool m_disposed = false;
        /// <summary>
        /// Unhooks the point monitor, turns forced picking off and sets the flag, so the
        /// finalizer is not needed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.m_disposed)
            {
                    CurEditor.PointMonitor -= Editor_PointMonitor;
                    CurEditor.TurnForcedPickOff();
                    this.m_disposed = true;
            }
        }
        /// <summary>
        /// Call this once dragging is finished, so the editor stops forced picking and no longer
        /// calls Editor_PointMonitor.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
