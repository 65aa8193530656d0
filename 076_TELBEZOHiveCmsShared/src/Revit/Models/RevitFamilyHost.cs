/*
 * Wraps a RevitFamilyHostType enum value so it can be handled as an object whose integer Id and
 * display Name are both derived from Type on each read. Constructors accept the enum, a nullable
 * enum or a raw integer, and equality compares only Type, also matching a bare enum value.
 */
using System;
using TELBEZO.Hive.Cms.Shared.Revit.Enums;

namespace TELBEZO.Hive.Cms.Shared.Revit.Models
{
    public class RevitFamilyHost 
    {
        #region Properties
        public RevitFamilyHostType Type { get; set; }
        public int Id
        {
            get { return (int)Type; }
        }
        public string Name
        {
            get
            {
                // Enum.GetName returns null when Type holds an integer with no named member, which
                // the int constructor allows.
                return Enum.GetName(typeof(RevitFamilyHostType), (int)Type);
            }
        }
        #endregion

        #region Constructors

        public RevitFamilyHost() { }

        public RevitFamilyHost(RevitFamilyHostType revitFamilyHostType)
        {
            this.Type = revitFamilyHostType;
        }

        public RevitFamilyHost(RevitFamilyHostType? revitFamilyHostType)
        {
            // Value throws InvalidOperationException when the nullable argument is null, so no
            // instance is built without a host type.
            this.Type = revitFamilyHostType.Value;
        }

        public RevitFamilyHost(int revitFamilyHostId)
        {
            // The cast does not check the integer against the defined members, so an undefined id
            // is stored as is and Name then returns null.
            this.Type = (RevitFamilyHostType)revitFamilyHostId;
        }

        #endregion

        #region overrides

        public override string ToString()
        {
            return Enum.GetName(typeof(RevitFamilyHostType), (int)Type);
        }

        /// <summary>
        /// Equals another RevitFamilyHost with the same Type, or a bare RevitFamilyHostType value;
        /// GetHashCode matches the hash of Type.
        /// </summary>
        public override bool Equals(object obj)
        {
            RevitFamilyHost otherHost = obj as RevitFamilyHost;
            if (otherHost != null)
                return otherHost.Type == this.Type;
            // A boxed enum value counts as equal when it holds the same member as Type.
            if (obj is RevitFamilyHostType)
            {
                RevitFamilyHostType other = (RevitFamilyHostType)obj;
                return other == this.Type;
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            return Type.GetHashCode();
        }

        #endregion


    }
}
