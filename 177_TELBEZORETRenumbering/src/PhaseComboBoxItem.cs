/*
 * Wraps a Revit Phase for a list control. The constructor rejects a null phase and stores it,
 * GetData hands it back, and ToString returns the phase name so the name is what gets displayed.
 */
using System;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.Renumbering
{
  using System.Runtime.CompilerServices;

  internal class PhaseComboBoxItem
  {
    private Phase _internalData;

    internal Phase GetData()
    {
      return this._internalData;
    }

    private void SetData(Phase value)
    {
      this._internalData = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal PhaseComboBoxItem(Phase c)
    {
      if (c == null)
      {
        throw new ArgumentNullException(EncodedStrings.Get(5772));
      }

      this.SetData(c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return this.GetData().Name;
    }
  }
}
