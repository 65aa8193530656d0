using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.C3D.Shared.Classes.Providers.Base
{
    /// <summary>
    /// Picking an object inside a block or an xref (written from LabelGenie's providers, which override and call
    /// these).
    /// </summary>
    public abstract partial class DataSourceProvider
    {
        /// <summary>
        /// Asks the user to pick one object of the provider's kind, nested or not; ObjectId.Null on cancel.
        /// </summary>
        public virtual ObjectId GetNestedSelection() => GetNestedEntitySelection();

        /// <summary>
        /// Like GetEntitySelection, but the pick may reach into blocks and xrefs. An object of none of the given
        /// types (any type when none is given) gives ObjectId.Null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ObjectId GetNestedEntitySelection(params Type[] types)
        {
            var res = Application.DocumentManager.CurrentDocument.Editor.GetNestedEntity(new PromptNestedEntityOptions(Converter.ToUnicode(4124)));
            if (res.Status != PromptStatus.OK)
            {
                return ObjectId.Null;
            }

            return types.Length == 0 || types.Any(t => res.ObjectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(t))) ? res.ObjectId : ObjectId.Null;
        }
    }
}
