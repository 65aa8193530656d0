/*
 * Implements ISheetGeneratorForm explicitly by forwarding Show, WindowState and IsDisposed to the
 * standard form members, so callers holding the interface can control this form. It also has a
 * helper that matches a plan group against the combo box selection.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator.Classes;
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    public partial class UpdateLayoutsGridForm : Form, ISheetGeneratorForm
    {
        #region Methods

        void ISheetGeneratorForm.Show()
        {
            base.Show();
        }

        FormWindowState ISheetGeneratorForm.WindowState
        {
            get
            {
                return WindowState;
            }
            set
            {
                WindowState = value;
            }
        }

        Boolean ISheetGeneratorForm.IsDisposed
        {
            get
            {
                return IsDisposed;
            }
        }

        #endregion Methods

        #region Other

        /// <summary>
        /// Needs an item to be selected: with none, SelectedItem is null and ToString throws. The
        /// comparison is exact and case-sensitive.
        /// </summary>
        private Boolean IsSelectedPlanGroup(PlanGroup planGroup)
        {
            return planGroup.PlanGroupName == planGroupNameCmbBx.SelectedItem.ToString();
        }
        #endregion Other
    }
}
