/*
 * Groups drawing objects into a named category tied to one exact managed type, holds the matched
 * objects in a list, and decides for each object whether it belongs. Equality and hashing use only
 * the name, so same-named instances collide in sets and dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Security.Cryptography;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

using C3DServices;


namespace TELBEZO.CIM.DataWizard {
    class ObjectType {
        public String Name { get; private set; }
        public Type Type { get; private set; }
        public List<DBObjectInfo> Objects { get; set; }
        public RXClass RXClass { get; private set; }

        public List<string> SupportedAdditionalFilterableProperties { get; private set; }

        internal ObjectType(String name, Type type, params String[] supportedAdditionalFilterableProperties) {
            Name = name;
            Type = type;
            RXClass = RXObject.GetClass(type);
            this.Objects = new List<DBObjectInfo>();

            SupportedAdditionalFilterableProperties = new List<String>(supportedAdditionalFilterableProperties);
        }

        public override bool Equals(object o) {
            if (o is ObjectType == false) { return false; }
            ObjectType objectType = (ObjectType)o;

            return String.Equals(Name, objectType.Name);
        }

        public override int GetHashCode() {
            return Name.GetHashCode();
        }

        internal bool ShouldIncludeObject(DBObject obj) {
            // Exact runtime type match, so subclasses of Type are not included.
            if (obj.GetType().Equals(Type)) {
                if (obj is CogoPoint cogoPoint) {
                    try {
                        // A name containing "Survey" takes only survey points, and any other name
                        // takes only non-survey points; if reading the flag throws, the point is
                        // excluded.
                        return Name.Contains("Survey") == cogoPoint.IsSurveyPoint;
                    } catch {
                        return false;
                    }
                } else {
                    return true;
                }
            }

            // Exception for 2d poylines as these cannot be represented in CIM.
            if (Name.Equals("Polyline 2D")) {
                return obj.GetType().Equals(typeof(Polyline2d));
            }

            return false;
        }
    }
}
