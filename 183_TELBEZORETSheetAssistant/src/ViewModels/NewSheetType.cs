using System.Collections.Generic;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    /// <summary>
    /// A class that represents data that is needed for a Create New Sheets menu
    /// </summary>
    public class NewSheetType
    {
        /// <summary>
        /// A string that contains the ID of the selected sheet so it can be applied to the new sheet
        /// </summary>
        public string SheetID { get; set; }
        /// <summary>
        /// A string that contains the name of the selected sheet to display
        /// </summary>
        public string SheetName { get; set; }
        /// <summary>
        /// The ElementId of the sheet in Revit
        /// </summary>
        public Autodesk.Revit.DB.ElementId ElementId { get; set; }
        /// <summary>
        /// The sheet record this entry was built from; its type is in the Models namespace although
        /// this class sits in ViewModels.
        /// </summary>
        public Models.SheetType SheetType { get; set; }
        /// <summary>
        /// A collection of the NewViewType objects associated with the current sheet
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<NewViewType> NewViewTypes { get; set; }

        /// <summary>
        /// Collection of the SelectedSheetParameterClass objects associated with the current sheet
        /// </summary>
        public List<Models.SheetParameterType> SheetParameterTypes { get; set; }
    }
}
