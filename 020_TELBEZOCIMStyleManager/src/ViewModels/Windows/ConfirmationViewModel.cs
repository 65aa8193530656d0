/*
 * Backs a confirmation dialog. OK and Cancel each write the static DialogResult and then call
 * Close. The value they write depends on whether Civil3DApiCalling.DeleteAct is Close.
 * NewLayerText passes edits straight through to Civil3DApiCalling.NewNameText.
 */
using TELBEZO.CIM.StyleManager.Enums;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Models;
using System.Windows.Input;
using System.Windows.Interop;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    partial class ConfirmationViewModel : TELBEZO.C3D.Shared.ViewModels.CivilViewModelBase
    {


        readonly ICommand CNCommand;
        readonly ICommand ActCommand;

        /// <summary>
        /// Static, so one outcome is shared by every instance and outlives the window; each OK or
        /// Cancel click overwrites it.
        /// </summary>
        public static bool DialogResult;

        public ICommand CancelCommand { get { return this.CNCommand; } }
        public ICommand ActionCommand { get { return this.ActCommand; } }

        public void OnClickOk(object obj)

        {
            // When the pending action is Close, OK records false; for any other action
            // OK records true.
            if (Civil3DApiCalling.DeleteAct == ActionEnum.Close)
                DialogResult = false;
            else
                DialogResult = true;

            Close();
        }

        /// <summary>
        /// Holds no field of its own: the text lives in Civil3DApiCalling.NewNameText, and
        /// assigning an equal string leaves it untouched.
        /// </summary>
        public string NewLayerText { get { return Civil3DApiCalling.NewNameText; } set { if (Civil3DApiCalling.NewNameText != value) { Civil3DApiCalling.NewNameText = value; } } }

        /// <summary>
        /// Mirror of OnClickOk: for a Close action Cancel records true, so under Close the two
        /// buttons swap meaning.
        /// </summary>
        private void OnClickCancel(object obj)
        {


            if (Civil3DApiCalling.DeleteAct == ActionEnum.Close)
                DialogResult = true;
            else
                DialogResult = false;

            Close();
        }


    }
}
