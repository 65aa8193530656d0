/*
 * Exposes the form's Show, WindowState and IsDisposed through the ISheetGeneratorForm interface by
 * forwarding to the Form members, and adds predicates that match a PlanGroup by name.
 */
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class GridViewShapesForm : Form, ISheetGeneratorForm
    {
        void ISheetGeneratorForm.Show() => base.Show();

        FormWindowState ISheetGeneratorForm.WindowState
        { 
            get => WindowState; 
            set => WindowState = value; 
        }

        bool ISheetGeneratorForm.IsDisposed => IsDisposed;

        /// <summary>
        /// Requires an item to be selected in PlanGroupComboBox; names must match exactly,
        /// including case.
        /// </summary>
        private bool IsSelectedPlanGroup(PlanGroup a) => a.PlanGroupName == PlanGroupComboBox.SelectedItem.ToString();

        private bool IsNewPlanGroup(PlanGroup a) => a.PlanGroupName == CurrentPlanGroup.PlanGroupName;

        private bool BlockIsANewPlanGroup(PlanGroup a) => a.PlanGroupName == CurrentPlanGroup.PlanGroupName;
    }
}
