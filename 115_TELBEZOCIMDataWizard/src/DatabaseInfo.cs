/*
 * Describes one drawing database that data is read from. It is either the current drawing, built
 * with the one-argument constructor, or an external reference, built with the full constructor.
 * IsXref depends only on FileName being non-blank. Current compares the stored database with the
 * current document's. The UDP and object data table lists start empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

using Autodesk.Gis.Map.ObjectData;
using TELBEZO.AutoCAD.Shared.ObjectData;
using Microsoft.Win32;
using TELBEZO.Wpf.Shared.Utilities;
using TELBEZO.Wpf.Shared;
using TELBEZO.AutoCAD.Map;


namespace TELBEZO.CIM.DataWizard {
    internal class DatabaseInfo {
        internal ObjectId Id;
        /// <summary>
        /// Identity for the current drawing; for an xref it holds the caller's transform.
        /// </summary>
        internal Matrix3d PointTransform;
        internal string FileName;
        internal string Name;
        internal Database Database;
        internal string FilePath;
        internal string DisplayName {
            get {
                // A current-drawing entry has an empty FileName and shows an empty string. An xref
                // named Base shows Base followed by the CurrentDrawing text.
                if (!IsXref) {
                    return String.Empty;
                }
                return Name + Strings.DataWizard.CurrentDrawing;
            }
        }

        private Document CurrentDocument {
            get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument; }
        }

        internal bool Current {
            get { return Database.Equals(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database); }
        }

        internal bool IsXref {
            get { return !String.IsNullOrWhiteSpace(FileName); }
        }
        /// <summary>
        /// UDP of the database (from drawing)
        /// </summary>
        internal List<UDP> TableUdp;

        /// <summary>
        /// Data tables of the database (from drawing or Xref).
        /// </summary>
        internal List<Autodesk.Gis.Map.ObjectData.Table> Tables;

        internal DatabaseInfo(ObjectId id, string name, Database database, string filename, Matrix3d pointTransform)
            : this(database) {

            Id = id;
            PointTransform = pointTransform;
            Name = name;
            FileName = filename;
        }
        internal DatabaseInfo(Database database) {
            Database = database;
            FilePath = database.Filename;
            Id = ObjectId.Null;
            PointTransform = Matrix3d.Identity;
            FileName = string.Empty;
            Name = DataWizardResources.DtwThisDrawing;
            TableUdp = new List<UDP>();
            Tables = new List<Autodesk.Gis.Map.ObjectData.Table>();
        }

        /// <summary>
        /// Lists and combo boxes without a template display this name.
        /// </summary>
        public override string ToString() {
            return Name;
        }
    }
}
