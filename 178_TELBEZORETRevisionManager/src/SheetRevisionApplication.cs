/*
 * Records, for one sheet and one revision, whether the revision is used by the sheet (IsSheetUsed)
 * and whether it is included at all, either for that reason or because its id is in the sheet's
 * additional revision ids.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.RevisionManager
{
    internal class SheetRevisionApplication
    {
        readonly SheetData Sheet;
        readonly RevisionData Revision;
        readonly bool Included;
        readonly bool Current;
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SheetRevisionApplication(SheetData t, RevisionData r, ICollection<ElementId> aId)
        {
            Sheet = t;
            Revision = r;

            // Current must be set before Included, because IsSheetRevision reads it.
            Current = r.IsSheetUsed(t);


            // Example: a revision not used by the sheet but listed in aId gives Included true and
            // IsSheetRevision false.
            Included = this.IsSheetRevision() || aId.Contains(r.Id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SheetData GetSheet()
        {
            return Sheet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RevisionData GetRevision()
        {
            return Revision;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsIncluded()
        {
            return Included;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsSheetRevision()
        {
            return Current;
        }
    }
}
