/*
 * Opens one drawing object by ObjectId and records a reference point for it in OriginPoint. The
 * constructor rejects unusable ids, reads the object in a short transaction on the main database,
 * and then takes the position of the first matching type.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Models;
using System;

namespace TELBEZO.CIM.SheetGenerator.Classes.Providers
{
    internal class ObjectProvider : BaseProvider
    {
        private Point3d _OriginPoint;

        public Point3d OriginPoint { get => _OriginPoint; set => _OriginPoint = value; }
        public ObjectProvider(ObjectId entityId)
        {
            // Set first so that an object matching none of the type checks below keeps the world
            // origin (0,0,0).
            OriginPoint = Point3d.Origin;
            // Throws before any transaction opens, so no database work is done for a null, erased
            // or invalid id.
            if (entityId == ObjectId.Null || entityId.IsEffectivelyErased || !entityId.IsValid) throw new System.Exception("Cannot select block");

            using (Transaction transaction = SheetGenerator.MainDatabase().Database.TransactionManager.StartTransaction())
            {
                _Object = transaction.GetObject(entityId, OpenMode.ForRead);
                transaction.Commit();
            }

            // The checks run in order and each match returns, so the first type that fits decides
            // the point.
            if (_Object is BlockReference block)
            {
                OriginPoint = block.Position;
                return;
            }

            if (_Object is CogoPoint cogoPoint)
            {
                OriginPoint = cogoPoint.Location;
                return;
            }

            if (_Object is PressureAppurtenance pressureAppurtenance)
            {
                OriginPoint = pressureAppurtenance.Position;
                return;
            }

            if (_Object is PressureFitting pressureFitting)
            {
                OriginPoint = pressureFitting.Position;
                return;
            }

            // Last check, so no return is needed; any other type keeps the default origin.
            if (_Object is Structure structure)
            {
                OriginPoint = structure.Position;
            }

        }

    }
}
