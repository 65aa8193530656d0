/*
 * A view model for assigning a rotation type to imported linetypes whose rotation is undetermined.
 * The constructor keeps only those linetypes and clears their selection. SelectedLinetypeRotation
 * reads and writes the rotation of all currently selected linetypes at once. CanProceed reports
 * when none of them is undetermined any more.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.CIM.LinetypeManager.ViewModels
{
	internal class ViewModelCorrectionLinetype : ViewModelBase
	{
        private readonly ReadOnlyCollection<ImportedLinetype> linetypesToBeCorrected;

        public ViewModelCorrectionLinetype(IEnumerable<ImportedLinetype> linetypes)
        {
            // The filter runs once, so a linetype stays in this list even after it has been
            // corrected.
            linetypesToBeCorrected = new ReadOnlyCollection<ImportedLinetype>(linetypes.Where(l => l.IsUndeterminedRotation).ToList());
            foreach (ImportedLinetype lt in LinetypesToBeCorrected)
            {
                // Clearing the selection makes the ComboBox start disabled and prevents an earlier
                // selection from carrying over.
                lt.IsSelected = false;
            }
        }

        public bool IsComboboxEnabled => LinetypesToBeCorrected.Count(l => l.IsSelected) > 0;

        /// <summary>
        /// An empty list also yields true.
        /// </summary>
        public bool CanProceed => LinetypesToBeCorrected.All(lt => !lt.IsUndeterminedRotation);

        public string SelectedLinetypeRotation
        {
            get
            {
                string[] rotationTypes = LinetypesToBeCorrected.Where(lt => lt.IsSelected).Select(lt => lt.RotationType).ToArray();
                // With nothing selected there is no rotation to show.
                if (rotationTypes.Length == 0)
                {
                    return null;
                }
                string firstType = rotationTypes.First();
                // For example, if the selected linetypes have "A","A" the result is "A", but
                // "A","B" gives null, so a mixed selection shows no common value.
                return rotationTypes.All(t => t == firstType) ? firstType : null;
            }
            set
            {
                // The value, including null, is written to every selected linetype.
                foreach (ImportedLinetype lt in LinetypesToBeCorrected.Where(lt => lt.IsSelected))
                {
                    lt.RotationType = value;
                }
                OnPropertyChanged(Common.GetString(9856));
                OnPropertyChanged(Common.GetString(9908));
            }
        }

        /// <summary> Gets linetypes to be corrected </summary>
        public ReadOnlyCollection<ImportedLinetype> LinetypesToBeCorrected => linetypesToBeCorrected;

        /// <summary>
        /// The options are built once for the type. Each one pairs a key with the paperSizes entry
        /// stored under that same key.
        /// </summary>
        private static readonly ReadOnlyCollection<ViewModelItem> rotationTypeOptions = new ReadOnlyCollection<ViewModelItem>(new List<ViewModelItem>
        {
            new ViewModelItem(Common.GetString(482), LinetypeManager.paperSizes[Common.GetString(482)]),
            new ViewModelItem(Common.GetString(3604), LinetypeManager.paperSizes[Common.GetString(3604)]),
            new ViewModelItem(Common.GetString(3666), LinetypeManager.paperSizes[Common.GetString(3666)]),
        });

        /// <summary> Gets item sources containing strings to populate ComboBoxes with source information </summary>
        public ReadOnlyCollection<ViewModelItem> RotationTypeOptions => rotationTypeOptions;
    }
}
