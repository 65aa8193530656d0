/*
 * Wraps a block reference and caches what is read from it: its block definition, insertion
 * position, bounding box, block transform and a polygon outline. Position, bounds and transform
 * are loaded together on first access by LoadGeometry, which opens the reference for read once and
 * sets a flag so later getters return the cached values. The outline is built separately, on first
 * request, through PolygonFunctions with a fixed factor of 1.01 and then kept. CreateOutline
 * builds a fresh outline with any factor on every call.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Runtime;
using Autodesk.Civil.Settings;
using CTCCADGlobFuncs;
using TELBEZOCivilGlobFuncs;
using TELBEZOLicensing;
using TELBEZOLicensing.DataContracts;
using TELBEZOProductsData;
using TELBEZOProductsData.CadWorx;
using TELBEZOProductsData.DataContracts;
using TELBEZOProductsData.Datalink;
using TELBEZOProductsData.Piping;
using TELBEZOSheetGeneratorSettings;
using SheetGenerator2011.UI;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.SheetGenerator {
    internal class SheetGeneratorBlockReference : SheetGeneratorDBObject {
        /// <summary>
        /// Definition id and wrapper, exposed through getters; their setters are private.
        /// </summary>
        private ObjectId blockDefinitionId;

        private AutoCADBlockDefinition blockDefinition;

        /// <summary>
        /// Becomes true once LoadGeometry has filled position, minPoint, maxPoint and
        /// blockTransform. Until then those fields hold defaults, which is why each of their
        /// getters calls LoadGeometry first.
        /// </summary>
        private bool geometryLoaded;

        private Point3d position;

        private Point3d minPoint;

        private Point3d maxPoint;

        private Matrix3d blockTransform;

        /// <summary>
        /// Cached outline, null until GetOutline first builds it.
        /// </summary>
        private List<Point2d> outline;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ObjectId GetBlockDefinitionId() {
            return blockDefinitionId;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetBlockDefinitionId(ObjectId value) {
            blockDefinitionId = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal AutoCADBlockDefinition GetBlockDefinition() {
            return blockDefinition;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetBlockDefinition(AutoCADBlockDefinition value) {
            blockDefinition = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Point3d GetPosition() {
            LoadGeometry();
            return position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Point3d GetMinPoint() {
            LoadGeometry();
            return minPoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Point3d GetMaxPoint() {
            LoadGeometry();
            return maxPoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Matrix3d GetBlockTransform() {
            LoadGeometry();
            return blockTransform;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<Point2d> GetOutline() {
            // Built once with factor 1.01. The same list instance is returned on every later call,
            // so a caller that modifies it changes the cache.
            if (outline == null) {
                outline = CreateOutline(1.01);
            }
            return outline;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadGeometry() {
            if (!geometryLoaded) {
                // ObjectId.GetObject opens through the database's top transaction, so a
                // transaction must be active on the first geometry read.
                using (BlockReference blockReference = LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO.GetObject(OpenMode.ForRead) as BlockReference) {
                    position = blockReference.Position;
                    // Bounds can be null; the box then collapses to the insertion point, for
                    // example position (3,4,0) gives both min and max (3,4,0).
                    Extents3d? extents3d = blockReference.Bounds;
                    if (extents3d.HasValue) {
                        Extents3d valueOrDefault = extents3d.GetValueOrDefault();
                        minPoint = valueOrDefault.MinPoint;
                        maxPoint = valueOrDefault.MaxPoint;
                    } else {
                        minPoint = position;
                        maxPoint = position;
                    }
                    blockTransform = blockReference.BlockTransform;
                }
                // Set only after all reads succeed, so if opening throws, the next getter tries
                // again.
                geometryLoaded = true;
            }
        }

        /// <summary>
        /// Not cached; passes this wrapper and the factor to
        /// PolygonFunctions.EPJDDOJJIHHEHEIMFFJDHGBFEEHPFHFIIOBC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<Point2d> CreateOutline(double factor) {
            return PolygonFunctions.EPJDDOJJIHHEHEIMFFJDHGBFEEHPFHFIIOBC(this, factor);
        }
    }
}
