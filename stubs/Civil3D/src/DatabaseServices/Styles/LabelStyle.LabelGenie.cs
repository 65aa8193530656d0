// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStyle: its components of a kind and its parent style (a
// style owned by another label style is its child) (LabelGenie).
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStyle
    {
        public ObjectIdCollection GetComponents(LabelStyleComponentType componentType) =>
            new ObjectIdCollection(componentType != LabelStyleComponentType.Text ? new ObjectId[0]
                : Database.AllObjects.OfType<LabelStyleTextComponent>().Where(c => c.OwnerId == ObjectId).Select(c => c.ObjectId).ToArray());

        /// <summary>The style this one is a child of; a top-level style has none and throws.</summary>
        public ObjectId ParentLabelStyleId =>
            OwnerId.IsValid && Database.Lookup(OwnerId.Handle.Value) is LabelStyle ? OwnerId : throw new InvalidOperationException("The style has no parent.");
    }
}
