/*
 * Describes objects that come either from the current drawing or from a referenced database
 * reached through an entity in the current drawing. DatabaseInfo holds the source database, an
 * optional reference entity, a transformation matrix and a section name. DWDBObject pairs an
 * object id with that info and keeps the object's handle, so the object can be found again in
 * another database. NamedDBObject adds a name, keeping only its last segment, and checks the full
 * name against the database prefix. Equality and hashing use both the object id and the reference
 * entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using AG = Autodesk.AutoCAD.Geometry;
using AcGs = Autodesk.Gis.Map.ObjectData;
using AcCID = Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.DataWizard
{
    class DatabaseInfo
    {
        internal string Name;
        internal string Section;
        internal AG.Matrix3d TransformationMatrix;

        internal ObjectId DrawingReferenceEntity;

        internal Database DatabaseReference;

        internal string Filename;

        internal List<AcCID.UDP> AlignmentUdpDefinitions;

        internal List<AcGs.Table> FDODefinitions;

        /// <summary>
        /// Constructor when we have the Entity in the current drawing that we can select from
        /// for a given section of an IIR
        /// </summary>
        internal DatabaseInfo(ObjectId ObjectId, string Name, Database DatabaseReference
            , string Section, AG.Matrix3d TransformationMatrix)
            : this(DatabaseReference)
        {
            // The chained constructor runs first and sets the filename, the empty definition lists
            // and the defaults. These assignments then replace the reference entity, matrix, name
            // and section.
            DrawingReferenceEntity = ObjectId;
            this.TransformationMatrix = TransformationMatrix;

            this.Name = Name;
            this.Section = Section;
        }

        /* Constructor when we don't not have the Entity in the current drawing */
        internal DatabaseInfo(Database DatabaseReference)
        {
            this.DatabaseReference = DatabaseReference;
            this.Filename = DatabaseReference.Filename;

            DrawingReferenceEntity = ObjectId.Null;
            TransformationMatrix = AG.Matrix3d.Identity;

            Section = string.Empty;
            Name = Properties.Resources.DATABASE_NAME_THIS_DRAWING;

            AlignmentUdpDefinitions = new List<AcCID.UDP>();
            FDODefinitions = new List<AcGs.Table>();
        }

        private Document CurrDocument
        {
            get
            {
                return AcAp.DocumentManager.CurrentDocument;
            }
        }

        internal bool IsAnActiveReference
        {
            get
            {
                // A section that is empty or only whitespace means the current drawing, which the
                // single-argument constructor produces.
                return !string.IsNullOrWhiteSpace(Section);
            }
        }

        public override string ToString()
        {
            return Name;
        }

        internal string GetFullSectionPath()
        {
            if (!IsAnActiveReference)
                return string.Empty;

            // Gives the database name followed by the delimiter. The Section field is not part of
            // it.
            return Name
                + Properties.Resources.SIG_SECTION_PATH_DELIM;
        }

        internal bool IsCurrentDatabase
        {
            get
            {
                // Checked against whichever document is current at the time of the call, so the
                // answer changes when the user switches documents.
                return DatabaseReference.Equals(AcAp.DocumentManager.CurrentDocument.Database);
            }
        }
    }

    public partial class DWDBObject
    {
        internal DatabaseInfo DatabaseInfo;
        internal ObjectId ObjectId;
        internal Handle EntityReferenceHandle;

        internal DWDBObject(DatabaseInfo databaseInfo, ObjectId id)
        {
            this.DatabaseInfo = databaseInfo;
            this.ObjectId = id;
            // The handle is stored so the same object can be looked up in another database through
            // GetObjectIdForDatabase.
            this.EntityReferenceHandle = id.Handle;
        }

        internal ObjectId GetObjectIdForDatabase(Database db)
        {
            ObjectId id;
            // The boolean result is not checked, so the caller receives whatever id the lookup
            // left in the out parameter.
            db.TryGetObjectId(EntityReferenceHandle, out id);
            return id;
        }

        internal bool IsAnActiveReference
        {
            get
            {
                return DatabaseInfo.IsAnActiveReference;
            }
        }

        public override bool Equals(object obj)
        {
            var dwDbObject = obj as DWDBObject;

            // Two objects from the current drawing both hold ObjectId.Null as their reference
            // entity, so they compare by object id alone.
            return
                dwDbObject != null
                && ObjectId.Equals(dwDbObject.ObjectId)
                && DatabaseInfo.DrawingReferenceEntity.Equals(dwDbObject.DatabaseInfo.DrawingReferenceEntity);
        }

        public override int GetHashCode()
        {
            // Sums the same two values that Equals compares, so equal objects give equal hash
            // codes.
            return ObjectId.GetHashCode() + DatabaseInfo.DrawingReferenceEntity.GetHashCode();
        }
    }

    class NamedDBObject : DWDBObject
    {
        protected string Name;
        private string _fullName;

        internal NamedDBObject(DatabaseInfo databaseInfo, ObjectId id, string name)
            : base(databaseInfo, id)
        {
            this._fullName = name;
            // Only the last segment is kept as Name. The full name is stored for the IsInValidName
            // check.
            this.Name = DataWizard.GetLastSegment(name);
        }

        internal bool IsInValidName
        {
            get
            {
                // In the current drawing, any '|' in the full name makes it invalid. Otherwise the
                // full name must equal the database name, the delimiter and the last segment,
                // ignoring case.
                if (DatabaseInfo.Name.Equals(Properties.Resources.DATABASE_NAME_THIS_DRAWING))
                    return _fullName.Contains('|');
                else
                    return !String.Equals(DatabaseInfo.Name + Properties.Resources.SIG_SECTION_PATH_DELIM + Name
                        , _fullName, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        internal string Section
        {
            get
            {
                // The database section and the name are joined with no delimiter between them,
                // unlike FullPath.
                return DatabaseInfo.Section + Name;
            }
        }

        internal string FullPath
        {
            get
            {
                // For the current drawing the prefix is empty, so FullPath is just Name.
                return DatabaseInfo.GetFullSectionPath() + Name;
            }
        }

        public override string ToString()
        {
            return FullPath;
        }
    }
}
