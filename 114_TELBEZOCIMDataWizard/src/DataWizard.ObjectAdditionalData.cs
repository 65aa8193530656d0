/*
 * Holds a serializable record of text about one object, with every list set to empty rather than
 * null, and an ObjectType descriptor. The descriptor pairs a display name with a managed type and
 * its runtime class, and collects DBObjectInfo entries. It decides which drawing objects belong to
 * it by exact runtime type, and splits COGO points into survey and non-survey kinds by its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.DataWizard
{
    [Serializable]
    public class ObjectAdditionalData
    {
        [System.Diagnostics.DebuggerHidden()]
        public ObjectAdditionalData()
        {
            // The constructor sets the description and every list to empty, so callers can add to
            // or read them without null checks; ObjectTypeName and ObjectName stay null until set.
            CustomDescription = string.Empty;
            Attributes = new List<string>();
            UserDefinedProperties = new List<string>();
            ObjectData = new List<string>();
            PropertySets = new List<string>();
            
        }

        public string ObjectTypeName { get; set; }
        public string ObjectName { get; set; }
        public string CustomDescription { get; set; }
        public List<string> Attributes { get; set; }
        public List<string> UserDefinedProperties { get; set; }
        public List<string> ObjectData { get; set; }
        public List<string> PropertySets { get; set; }
    }

    internal partial class ObjectType
    {
        internal ObjectType(string name, Type type, params string[] supportedAdditionalFilterableProperties)
        {
            Name = name;
            TypeName = type;
            rxClass = RXObject.GetClass(type);
            Objects = new List<DBObjectInfo>();
            // The params array is copied into a new list; with no extra arguments the list is
            // empty, not null.
            SupportedAdditionalFilterableProperties = new List<string>(supportedAdditionalFilterableProperties);
        }

        internal string Name { get; private set; }
        internal Type TypeName { get; private set; }
        internal List<DBObjectInfo> Objects { get; set; }
        internal RXClass rxClass { get; private set; }
        internal List<string> SupportedAdditionalFilterableProperties { get; private set; }

        public override bool Equals(object obj)
        {
            ObjectType other = obj as ObjectType;
            // Equality and hash code use only Name, so two descriptors with the same name but
            // different types count as one in sets and dictionaries.
            return other != null && string.Equals(this.Name, other.Name);
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }

        internal bool IsMatch(DBObject dbo)
        {
            // Exact type comparison, so an instance of a class derived from TypeName does not
            // match.
            if (dbo.GetType().Equals(this.TypeName))
            {
                // COGO point descriptors share one type; for example, a point with IsSurveyPoint
                // true matches only a descriptor whose name contains "Survey".
                if (dbo is Autodesk.Civil.DatabaseServices.CogoPoint)
                    return Name.Contains("Survey") == (dbo as Autodesk.Civil.DatabaseServices.CogoPoint).IsSurveyPoint;
                else
                    return true;
            }
            return false;
        }
    }
}
