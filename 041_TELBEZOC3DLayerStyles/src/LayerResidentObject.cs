/*
 * Base for things that sit on a layer. Each subclass supplies a fixed ReferenceName and a way to
 * move itself to another layer. The base gives value equality over id, name, type name and
 * reference name, plus a display string.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.LayerStyles.Extensions;
using System;
using System.Linq;

namespace TELBEZO.C3D.LayerStyles
{
    public abstract class LayerResidentObject
    {
		protected abstract string ReferenceName
		{
			get;
		}

		public ObjectId Id { get; protected set; }

		public virtual string Name { get; protected set; }

		public virtual string TypeName { get; protected set; }

		public abstract void SwapLayer(Document m_ACADDocument, string oldLayer, string newLayer);

		public override bool Equals(object obj)
		{
			if (obj is LayerResidentObject lro)
			{
				return Id.Equals(lro.Id) &&
					Name == lro.Name &&
					TypeName == lro.TypeName &&
					ReferenceName == lro.ReferenceName;
			}
			// Arguments that are not LayerResidentObject fall back to reference equality.
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			// The hash sums the same four parts that Equals compares, so equal objects always hash
			// equally.
			return Id.GetHashCode()
				+ (Name?.GetHashCode() ?? 0)
				+ (TypeName?.GetHashCode() ?? 0)
				+ (ReferenceName?.GetHashCode() ?? 0);
		}

		/// <summary>
		/// Represent an object found on a layer as a string.
		/// </summary>
		/// <returns>a string representing this object</returns>
		public override string ToString()
		{
			if (string.IsNullOrWhiteSpace(Name))
				return $"{ReferenceName} ({TypeName})";
			return $"{ReferenceName} ({TypeName} '{Name}')";
		}

		protected string GetDefaultACADTypeName(object acadObject)
		{
			return acadObject.ToString().Split('.').Last().AddSpacesToName();
		}
	}
}
