/*
 * Holds part of a dialog form: status values naming actions the form can end with, and six checks
 * that tell whether a proposed name is absent from one of the form's list controls. Each check
 * reads only its control's current Items, so the result depends on what was loaded into that list
 * before the call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.CIM.FeatureLine2Alignment
{
    internal partial class FL2AlignmentForm : Form
    {
        /// <summary>
        /// Members get implicit numbers from zero in declaration order, so OK is 0, Cancel is 1 and
        /// Help is 3; inserting or reordering members changes these numbers.
        /// </summary>
        public enum status
        {
            OK,
            Cancel,
            DrawProfileView,
            Help,
            CreateNewSite,
            CreateNewAlignmentStyle,
            CreateNewAlignmentLabelSet,
            CreateNewProfileStyle,
            CreateNewProfileLabelSet,
            CreateNewDesignCheckSetSet,
            CopyCurrentAlignmentStyle,
            CopyCurrentProfileStyle,
            CopyCurrentAlignmentLabelSet,
            CopyCurrentProfileLabelSet,
            CopyCurrentDesignCheckSet,
            EditCurrentAlignmentStyle,
            EditCurrentProfileStyle,
            EditCurrentAlignmentLabelSet,
            EditCurrentProfileLabelSet,
            EditCurrentDesignCheckSet,
            PickSiteFromDrawing,
            PickAlignmentStyleFromDrawing,
            PickProfileStyleFromDrawing,
        }

        /// <summary>
        /// NoInlining keeps each check as its own method frame instead of letting the JIT fold it
        /// into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNewDesignCheckSetName(string o)
        {
            // Returns true when no item in this list equals the name, so an empty list makes every
            // name new.
            return !this.OGAKNINIJCJDHOOAFDOPIFFLHLBEJPABBFCP.Items.Contains((object)o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNewProfileStyleName(string o)
        {
            return !this.IAFOLJALJGCGMPIKAEICKDCGBHECIHJGHHHG.Items.Contains((object)o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNewProfileLabelSetName(string o)
        {
            return !this.GEDBPONCEMOLOPAHALOCCNBANBOMCLAEBCGC.Items.Contains((object)o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNewAlignmentStyleName(string o)
        {
            return !this.AMOECMAGGFJKONFGIJMNLEAGHEIJDFJLAOKJ.Items.Contains((object)o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNewAlignmentLabelSetName(string o)
        {
            return !this.CNIIKKALMEIKHFLAIHFJABGNDHNBMOKDHBLC.Items.Contains((object)o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNewSiteName(string o)
        {
            // The same rule applied to the site list.
            return !this.EJGCIKANDGGMDBPOAELLOMDBGPOMHJOGKCKL.Items.Contains((object)o);
        }
    }
}
