using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using TELBEZO.C3D.LayerStyles.Extensions;

namespace TELBEZO.C3D.LayerStyles
{
    public abstract class LayerResidentObject
    {

        /// <summary>
        /// Gets that object's ID
        /// </summary>
        public ObjectId Id { get; protected set; }
        /// <summary>
        /// Gets that object's name
        /// </summary>
        public virtual string Name { get; protected set; }
        /// <summary>
        /// Gets that object's type name
        /// </summary>
        public virtual string TypeName { get; protected set; }

        /// <summary>
        /// Fixed per derived type and part of equality and the display text, so objects of
        /// different kinds never compare equal.
        /// </summary>
        protected abstract string ReferenceName { get; }

        /// <summary>
        /// Gets the object's color index
        /// </summary>
        public virtual int ColorIndex { get; protected set; }

        public abstract void SwapLayer(Document acadDocument, string oldLayer, string newLayer);
        public abstract void SwapLineType(Document acadDocument, string oldLineType, string newLineType);
        public abstract void SwapPlotStyle(Document acadDocument, string oldPlotStyle, string newPlotStyle, bool isNamedBasedPlotStyle = true);

        /// <summary>
        /// The drawing's collections that hold objects of this kind, each with its group name; none unless a kind
        /// lists them.
        /// </summary>
        public virtual IEnumerable<Tuple<IEnumerable<ObjectId>, string>> GetObjectIds(Autodesk.Civil.ApplicationServices.CivilDocument civilDoc)
        {
            yield break;
        }

        public override bool Equals(object obj)
        {
            if (obj is LayerResidentObject actual)
            {
                // Two wrappers are equal only when ID, name, type name and reference name all
                // match.
                return Id.Equals(actual.Id) && Name == actual.Name && TypeName == actual.TypeName && ReferenceName == actual.ReferenceName;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Built from the same members as Equals, so equal wrappers share a hash code.
            return Id.GetHashCode() + (Name?.GetHashCode() ?? 0) + (TypeName?.GetHashCode() ?? 0) + (ReferenceName?.GetHashCode() ?? 0);
        }

        public override string ToString()
        {
            
            // A blank name is left out, for example "Part : Line" instead of "Part : Line [ ]".
            return string.IsNullOrWhiteSpace(Name) ? $"{ReferenceName} : {TypeName}" : $"{ReferenceName} : {TypeName} [{Name}]";
        }

        /// <summary>
        /// Allows derived classes to get a name based on the type provided 
        /// </summary>
        /// <param name="acadObject"></param>
        /// <returns></returns>
        protected string GetDefaultACADTypeName(object acadObject)
        {
            // Takes the last segment of the type's full name, for example
            // "Autodesk.AutoCAD.DatabaseServices.Line" gives "Line", then spaces it out by the
            // extension method.
            return acadObject.ToString().Split('.').Last().AddSpacesToName();
        }

        public string GetReferenceName()
        {
            return ReferenceName;
        }


    }
}
