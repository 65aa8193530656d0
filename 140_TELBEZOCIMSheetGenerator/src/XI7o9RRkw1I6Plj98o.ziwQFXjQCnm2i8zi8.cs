/*
 * Base wrapper that pairs a database object id with a name and offers name comparisons. The
 * constructor stores the name after passing it through
 * GlobalFunctions.LOGGPIEALHJEIOBDIKGEIBLJCNEFFACFHIFA. The qualified forms prefix that stored
 * name with a value from ELAOOOBOPCDHBGMMENBIALBLIOCDBPNNNAIC. Every comparison ignores case under
 * the invariant culture.
 */
using System;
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
    internal class SheetGeneratorDBObject : SheetGeneratorBaseDBObject {
        /// <summary>
        /// Readonly after construction, so the qualified names change only if their prefixes do.
        /// </summary>
        private readonly string objectName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SheetGeneratorDBObject(DatabaseInfo databaseInfo, ObjectId objectId, string name) : base(databaseInfo, objectId) {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.BDPFKFFMBAFCBDBAFDCFJIIEAAGNMFEJIJMH();
            objectName = GlobalFunctions.LOGGPIEALHJEIOBDIKGEIBLJCNEFFACFHIFA(name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetQualifiedName() {
            // Rebuilt on each call by plain concatenation; no separator is inserted here.
            return ELAOOOBOPCDHBGMMENBIALBLIOCDBPNNNAIC.PHEIBLJGDELKIDNOJCAKOACPFHAJMELMBLHM + objectName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetQualifiedDisplayName() {
            // Same as GetQualifiedName but uses the prefix returned by
            // DLALAAGJOMIOMEMONHADIJBLOABPHEHEDHJB() in place of the
            // PHEIBLJGDELKIDNOJCAKOACPFHAJMELMBLHM value.
            return ELAOOOBOPCDHBGMMENBIALBLIOCDBPNNNAIC.DLALAAGJOMIOMEMONHADIJBLOABPHEHEDHJB() + objectName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool NameEquals(string value) {
            // "abc" and "ABC" compare equal, and two null values also compare equal under
            // string.Equals.
            return string.Equals(objectName, value, StringComparison.InvariantCultureIgnoreCase);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool QualifiedNameEquals(string value) {
            // Rebuilds the qualified name for every comparison, so a change in the prefix is
            // picked up at once.
            return string.Equals(GetQualifiedName(), value, StringComparison.InvariantCultureIgnoreCase);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool QualifiedDisplayNameEquals(string value) {
            return string.Equals(GetQualifiedDisplayName(), value, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
