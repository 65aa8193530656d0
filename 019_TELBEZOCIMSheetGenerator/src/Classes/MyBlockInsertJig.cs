/*
 * Drives an interactive AutoCAD jig that places a block reference in up to three stages: position,
 * then an optional scale and an optional rotation. DragMe calls Editor.Drag once per stage. During
 * each drag the editor alternates Sampler, which reads cursor input into fields, with Update,
 * which applies those fields to the block. A point monitor records the entity under the cursor.
 * When the block is dynamic and that entity is a curve, positioning also turns the block to the
 * curve's tangent and the scale stage is skipped. The constructor hooks the monitor and forced
 * pick, and Dispose or the finalizer unhooks them.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.SheetGenerator.Classes;

public class MyBlockInsertJig : EntityJig, IDisposable
{
    /// <summary>
    /// Current stage: 1 is position, 2 is scale, 3 is rotation. Only DragMe advances it, between
    /// drags.
    /// </summary>
    private int mCurJigFactorNumber = 1;

    /// <summary>
    /// Entity picked at the last accepted point. It is kept only while it is a curve.
    /// </summary>
    private ObjectId mObjectIdToAlignWith = ObjectId.Null;

    /// <summary>
    /// Insertion point in UCS coordinates; Update transforms it to WCS.
    /// </summary>
    private Point3d mPosition = new(0.0, 0.0, 0.0);

    private bool mIsDynamicAlignment;

    /// <summary>
    /// Starts at the caller's factor, or at 1.0 when the user is to pick the scale.
    /// </summary>
    private double mScaleFactor = 1.0;

    private double mAlignmentAngle;

    /// <summary>
    /// Block's initial rotation. It is added to both the tangent angle and the picked rotation.
    /// </summary>
    private double mAngleOffset;

    /// <summary>
    /// Last stage DragMe runs. Rotation without scale still gives 3, so stage 2 runs but accepts at
    /// once and applies the caller's factor.
    /// </summary>
    private int _useJigFactor = 1;

    private double mRotation;

    private bool _disposing = false;
    private bool _shouldRotate = false;
    private bool _shouldScale = false;

    private string _placementMessage = string.Empty;

    /// <summary>
    /// Written by Editor_PointMonitor on each cursor move and copied into mObjectIdToAlignWith when
    /// a new point is sampled.
    /// </summary>
    protected ObjectId pickObjId = ObjectId.Null;

    public MyBlockInsertJig(BlockReference ent, double sf, bool rotate, bool scale, string placementMessage)
        : base(ent)
    {
        mAngleOffset = ent.Rotation;
        if (ent.IsDynamicBlock)
        {
            mIsDynamicAlignment = true;
        }

        mScaleFactor = sf;
        if (scale)
        {
            _useJigFactor = 2;
            _shouldScale = true;
            mScaleFactor = 1.0;
        }
        else
        {
            _useJigFactor = 1;
        }

        if (rotate)
        {
            _useJigFactor = 3;
            _shouldRotate = true;
        }

        _placementMessage = placementMessage;
        CurEditor.TurnForcedPickOn();
        CurEditor.PointMonitor += Editor_PointMonitor;
    }

    /// <summary>
    /// Unhooking the monitor and forced pick happens here and in Dispose.
    /// </summary>
    ~MyBlockInsertJig()
    {
        // Runs only if Dispose was not called, since Dispose suppresses finalization.
        CurEditor.PointMonitor -= Editor_PointMonitor;
        CurEditor.TurnForcedPickOff();
        _disposing = true;
    }
    
    protected override bool Update()
    {
        switch (mCurJigFactorNumber)
        {
            case 1:
            {
                // mPosition is held in UCS, so it is mapped back before assignment.
                Entity.Position = mPosition.TransformBy(UCS);
                if (mIsDynamicAlignment && !mObjectIdToAlignWith.IsNull)
                {
                    if (mObjectIdToAlignWith.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Curve))))
                    {

                        // Open the curve under the cursor to get its orientation
                        var cen = (Curve)Entity.Database.TransactionManager.TopTransaction.GetObject(mObjectIdToAlignWith, OpenMode.ForRead);

                        // Get the Curve's 1st derivative (use to calc tangency)
                        var vecInOcs = cen.GetFirstDerivative(cen.GetClosestPointTo(Entity.Position, false));

                        // Transform the vector by the inverse UCS and rotate the block
                        var vecInWcs = vecInOcs.TransformBy(UCS.Inverse());
                        // Angle is counter-clockwise about Z from the X axis. A tangent along +Y
                        // gives π/2, and with an initial rotation of 0.1 the block gets about
                        // 1.671.
                        mAlignmentAngle = Vector3d.XAxis.GetAngleTo(vecInWcs, Vector3d.ZAxis);
                        Entity.Rotation = mAlignmentAngle + mAngleOffset;
                    }
                    else
                    {
                        // Non-curve picks are dropped so DragMe does not treat them as an
                        // alignment and skip the scale stage.
                        mObjectIdToAlignWith = ObjectId.Null;
                    }
                }

                break;
            }

            case 2:
            {
                Entity.ScaleFactors = new Scale3d(mScaleFactor);
                break;
            }

            case 3:
            {
                Entity.Rotation = mRotation + mAngleOffset;
                break;
            }
        }

        return true;
    }

    protected override SamplerStatus Sampler(JigPrompts prompts)
    {
        switch (mCurJigFactorNumber)
        {
            case 1:
            {
                var jigPromptPointOptions = new JigPromptPointOptions(_placementMessage);
                var pointResult = prompts.AcquirePoint(jigPromptPointOptions);
                if (pointResult?.Status == PromptStatus.Cancel)
                {
                    return SamplerStatus.Cancel;
                }

                // Converting to UCS lets the point be compared with mPosition. An unchanged point
                // returns NoChange, so the jig is not redrawn.
                var userPoint = pointResult.Value.TransformBy(UCS.Inverse());
                if (userPoint.IsEqualTo(mPosition))
                {
                    return SamplerStatus.NoChange;
                }

                mPosition = userPoint;
                // The alignment target follows the cursor; Update decides whether it is a curve.
                mObjectIdToAlignWith = pickObjId;
                return SamplerStatus.OK;
            }

            case 2:
            {
                // Stage 2 reached only because rotation was requested accepts without a prompt.
                if (_useJigFactor < 2 || !_shouldScale) return SamplerStatus.OK;

                var jigPromptDistanceOptions = new JigPromptDistanceOptions("\nBlock scale factor:");
                jigPromptDistanceOptions.BasePoint = mPosition.TransformBy(UCS);
                jigPromptDistanceOptions.UseBasePoint = true;
                // Distance from the insertion point becomes the scale factor directly: dragging
                // 2.5 units away scales the block by 2.5.
                var distanceR = prompts.AcquireDistance(jigPromptDistanceOptions);
                if (distanceR?.Status == PromptStatus.Cancel)
                {
                    return SamplerStatus.Cancel;
                }

                if (distanceR.Value.Equals(mScaleFactor))
                {
                    return SamplerStatus.NoChange;
                }

                mScaleFactor = distanceR.Value;
                return SamplerStatus.OK;
            }

            case 3:
            {
                if (_useJigFactor < 3 || !_shouldRotate) return SamplerStatus.OK;

                var jigPromptAngleOptions = new JigPromptAngleOptions("\nBlock rotation angle:");
                jigPromptAngleOptions.BasePoint = mPosition.TransformBy(UCS);
                jigPromptAngleOptions.UseBasePoint = true;
                var angleResult = prompts.AcquireAngle(jigPromptAngleOptions);
                if (angleResult?.Status == PromptStatus.Cancel)
                {
                    return SamplerStatus.Cancel;
                }

                if (angleResult.Value.Equals(mRotation))
                {
                    return SamplerStatus.NoChange;
                }

                mRotation = angleResult.Value;
                return SamplerStatus.OK;
            }
        }

        return SamplerStatus.OK;
    }

    protected Editor CurEditor
    {
        get
        {
            if (Application.AcadApplication != null && Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager != null && Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument != null)
                return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            // Returned when AutoCAD has no active document.
            return null;
        }
    }

    public Matrix3d UCS
    {
        get
        {
            if (CurEditor != null)
                return CurEditor.CurrentUserCoordinateSystem;
            return new Matrix3d();
        }
    }

    protected new BlockReference Entity => (BlockReference)base.Entity;

    protected void Editor_PointMonitor(object sender, PointMonitorEventArgs e)
    {
        var currentPoint = e.Context.ComputedPoint;
        var picked = e.Context.GetPickedEntities();
        if (picked != null && picked.Length != 0)
        {
            // Only the first id of the first picked entity is kept. With nothing under the cursor,
            // the target is cleared.
            pickObjId = picked[0].GetObjectIds()[0];
        }
        else
        {
            pickObjId = ObjectId.Null;
        }
    }

    public bool DragMe()
    {
        try
        {
            PromptResult promptReselut;
            do
            {
                promptReselut = CurEditor.Drag(this);
                // After a position drag that aligned to a curve, this increment plus the loop's
                // one jumps from stage 1 to 3, so no scale is asked. With _useJigFactor 2 this
                // ends the loop.
                if (mCurJigFactorNumber == 1 && mIsDynamicAlignment && !mObjectIdToAlignWith.IsNull)
                {
                    mCurJigFactorNumber++;
                }

                if (promptReselut.Status == PromptStatus.Cancel || promptReselut.Status == PromptStatus.Error) break;
            } while (++mCurJigFactorNumber <= _useJigFactor);

            // True only when the last drag ends with OK. A cancel or error at any stage, or an
            // exception, yields false.
            return promptReselut.Status == PromptStatus.OK;
        }
        catch
        {
            // ignored
        }

        return false;
    }

    #region IDisposable Support

    private bool disposedValue = false; // To detect redundant calls

    protected virtual void Dispose(bool disposing)
    {
        // The disposedValue check makes repeated Dispose calls unhook only once.
        if (!disposedValue)
        {
            if (disposing)
            {
                CurEditor.PointMonitor -= Editor_PointMonitor;
                CurEditor.TurnForcedPickOff();
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
