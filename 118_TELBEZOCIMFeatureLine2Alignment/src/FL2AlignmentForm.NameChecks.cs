/*
 * Tells whether a proposed name is still free by checking it against the items already listed in
 * one of the form's combo boxes, with one predicate per box, and declares a status enumeration of
 * form actions and outcomes. Each predicate only reads its box's current item list, so its answer
 * reflects whatever that box held at the time of the call.
 */
using System;
using System.Windows.Forms;

namespace TELBEZO.CIM.FeatureLine2Alignment
{
  internal partial class FL2AlignmentForm : Form
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool IsProfileLabelSetNameAvailable(string o)
    {
      // A name counts as available only when no listed item equals it; matching uses the items'
      // equality, so for string items "Site" and "site" are different names.
      return !this.nameComboBox.Items.Contains((object)o);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool IsProfileStyleNameAvailable(string o)
    {
      // Each predicate reads only the combo box named in its own body, here labelComboBox.
      return !this.labelComboBox.Items.Contains((object)o);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool IsAlignmentLabelSetNameAvailable(string o)
    {
      return !this.alignmentLabelSetComboBox.Items.Contains((object)o);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool IsAlignmentStyleNameAvailable(string o)
    {
      return !this.profileStyleComboBox.Items.Contains((object)o);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool IsSiteNameAvailable(string o)
    {
      return !this.labelSetComboBox.Items.Contains((object)o);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool IsDesignCheckSetNameAvailable(string o)
    {
      return !this.designCheckSetComboBox.Items.Contains((object)o);
    }

    /// <summary>
    /// Members take implicit values from 0 in declared order, so OK is 0 and Cancel is 1, and
    /// inserting a member shifts every later value.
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
      PickProfileStyleFromDrawing
    }
  }
}
