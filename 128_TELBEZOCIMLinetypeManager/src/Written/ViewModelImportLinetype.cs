using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>
    /// The import list (written from ImportLinetypeWindow and LinetypeManager's use of its result): each linetype
    /// ticked for import is added, or replaces the one of its name the target already has (the reserved names);
    /// the list is ready while no two ticked linetypes share a name.
    /// </summary>
    internal class ViewModelImportLinetype : ViewModelBase
    {
        private readonly List<string> reservedNames;

        internal ViewModelImportLinetype(List<ImportedLinetype> linetypes, List<string> reservedNames)
        {
            Linetypes = new ObservableCollection<ImportedLinetype>(linetypes);
            this.reservedNames = reservedNames;
            TestData();
        }

        public ObservableCollection<ImportedLinetype> Linetypes { get; }

        /// <summary>Gives each linetype its status and sets Ready.</summary>
        internal void TestData()
        {
            foreach (ImportedLinetype linetype in Linetypes)
            {
                if (!linetype.IsChecked)
                {
                    linetype.Status = ImportedLinetype.STATUS_CANCELLED;
                }
                else if (reservedNames.Contains(linetype.Name, StringComparer.OrdinalIgnoreCase))
                {
                    linetype.Status = ImportedLinetype.STATUS_CORRECT_EXISTING;
                }
                else
                {
                    linetype.Status = ImportedLinetype.STATUS_ADD_NEW;
                }
            }
            Ready = Linetypes.Where(l => l.IsChecked).GroupBy(l => l.Name, StringComparer.OrdinalIgnoreCase).All(g => g.Count() == 1);
        }
    }
}
