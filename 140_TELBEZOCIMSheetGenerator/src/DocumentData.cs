/*
 * Bundles one drawing document with its name, its alignment and separate lists of wrapped objects,
 * named objects, polylines, block references and block definitions. Named objects, polylines and
 * block references each also have a secondary list kept apart from the primary one.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
namespace TELBEZO.CIM.SheetGenerator
{
    internal class DocumentData
    {
        internal Document Document;
        internal string Name;
        internal Civil3DAlignment Alignment;
        internal List<SheetGeneratorBaseDBObject> Objects;
        internal List<NamedDBObject> NamedObjects;
        internal List<NamedDBObject> SecondaryNamedObjects;
        internal List<SheetGeneratorPolyline> Polylines;
        internal List<SheetGeneratorBlockReference>  BlockReferences;
        internal List<SheetGeneratorBlockReference> SecondaryBlockReferences;
        internal List<SheetGeneratorPolyline> SecondaryPolylines;
        internal List<AutoCADBlockDefinition> BlockDefinitions;
        /// <summary>
        /// Every list starts empty and is created here, so callers can add to any of them right
        /// away without null checks; document, name and alignment are stored as passed, with no
        /// validation.
        /// </summary>
        internal DocumentData(Document document, string name, Civil3DAlignment alignment)
        {
            this.Objects = new List<SheetGeneratorBaseDBObject>();
            this.NamedObjects = new List<NamedDBObject>();
            this.SecondaryNamedObjects = new List<NamedDBObject>();
            this.Polylines = new List<SheetGeneratorPolyline>();
            this.BlockReferences = new List<SheetGeneratorBlockReference>();
            this.SecondaryBlockReferences = new List<SheetGeneratorBlockReference>();
            this.SecondaryPolylines = new List<SheetGeneratorPolyline>();
            this.BlockDefinitions = new List<AutoCADBlockDefinition>();
            this.Document = document;
            this.Name = name;
            this.Alignment = alignment;
        }
    }
}
