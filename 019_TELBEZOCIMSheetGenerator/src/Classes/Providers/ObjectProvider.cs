/*
 * Wraps one drawing object. The constructor rejects a null, erased or invalid ObjectId, opens the
 * object for read in a short transaction into the inherited DBObject field, and then derives an
 * insertion point from it.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using System;
using Alignment = Autodesk.Civil.DatabaseServices.Alignment;
using CogoPoint = Autodesk.Civil.DatabaseServices.CogoPoint;
namespace TELBEZO.CIM.SheetGenerator.Classes.Providers
{
     class ObjectProvider : BaseProvider
    {


        public Point3d Point { get; set; } = Point3d.Origin;
        public ObjectProvider(ObjectId objectId) : base()

        {
            // Any of these conditions throws a plain Exception before a transaction is opened.
            if (objectId == ObjectId.Null ||
               objectId.IsEffectivelyErased ||
               objectId.IsValid == false)
            {
                throw new Exception("Invalid object");
            }

           Transaction transaction = SheetGenerator.Document.Database.TransactionManager.StartTransaction();
            using (transaction)
            {
                
                DBObject = transaction.GetObject(objectId, OpenMode.ForRead);
                transaction.Commit();
               
                
            }
            
           
            
            GetPoint();
            


        }
        /// <summary>
        /// Checks the object's type in order and uses the first match: a block's position, a COGO
        /// point's location, a pressure appurtenance's or fitting's position, or a pipe structure's
        /// position read through the Part base type. Any other object, such as an Alignment, leaves
        /// Point at Point3d.Origin.
        /// </summary>
        private void GetPoint()
        {
           
            if  (DBObject is BlockReference)
            {
                this.Point = ((BlockReference)DBObject).Position;
                return;
            }

            if (DBObject is CogoPoint)
            {
                this.Point = ((CogoPoint)DBObject).Location;
                return;
            }

            if (DBObject is PressureAppurtenance)
            {
                this.Point = ((PressureAppurtenance)DBObject).Position;
                return;
            }
            if (DBObject is PressureFitting)
            {
                this.Point = ((PressureFitting)DBObject).Position;
                return;
            }
            if (DBObject is Structure)
            {
                this.Point = ((Part)DBObject).Position;
                return;
            }



        }
    }
}
