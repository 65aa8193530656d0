/*
 * Describes one selectable kind of drawing object. It pairs a display name with a .NET type and
 * its RXClass, and holds the objects collected for that kind. Two instances are equal when their
 * display names match, regardless of type. CanHaveObject decides membership by exact runtime type.
 * It also splits COGO points by survey status and lets "Polylines" take 2D polylines too.
 */
using System;
using System.Collections.Generic;


using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.DataWizard
{
    internal class ObjectType
    {
        internal string DisplayName { get; private set; }
        internal Type Type { get; private set; }
        internal List<DBObjectInfo> Objects { get; set; }
        internal RXClass RXClass { get; private set; }
        internal List<string> SupportedAdditionalFilterableProperties { get; private set; }

        internal ObjectType(string name, Type type, params string[] supportedAdditionalFilterableProperties)
        {
            DisplayName = name;
            Type = type;
            RXClass = RXObject.GetClass(type);
            Objects = new List<DBObjectInfo>();
            SupportedAdditionalFilterableProperties = new List<string>(supportedAdditionalFilterableProperties);
        }

        public override bool Equals(Object obj)
        {
            // this neatly covers null, it would just return false when casting fails
            var otherObjectType = obj as ObjectType;
            return (otherObjectType != null) && (string.Equals(this.DisplayName, otherObjectType.DisplayName));
        }

        public override int GetHashCode()
        {
            return DisplayName.GetHashCode();
        }


        internal bool CanHaveObject(DBObject dbObject)
        {
            // Exact type match only, so subclasses of Type are not accepted here.
            if (dbObject.GetType().Equals(Type))
            {
                var p = dbObject as CogoPoint;
                if (p != null)
                {
                    try
                    {
                        // A display name containing "Survey" accepts only survey points, any other
                        // accepts only non-survey points. For example, a "Survey Points" entry
                        // rejects an ordinary COGO point.
                        return DisplayName.Contains("Survey") == (p.IsSurveyPoint);
                    }
                    catch
                    {
                        return false;
                    }
                }

                return true;
            }
            // Lets the "Polylines" entry also hold Polyline2d objects, whose type differs from its
            // own.
            if (DisplayName.Equals("Polylines"))
            {
                if (dbObject.GetType().Equals(typeof(Polyline2d)))
                {
                    return true;
                }
                return false;
            }
            return false;
        }   
    }
}
