namespace TELBEZO.CIM.SheetGenerator
{
    using System;
    using System.Windows.Forms;

    partial class ProfileViewShapesForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox cbPVLayer;
        private System.Windows.Forms.ComboBox cbPVRule;
        private System.Windows.Forms.ComboBox cbPVShape;
        private System.Windows.Forms.ComboBox cbSSRule;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SelectStyleForm_Load(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.AutoCompleteAllControls(this, new System.Collections.Generic.List<ComboBox> { cbPVShape, cbPVRule, cbPVLayer, cbSSRule }, false);
            }
            catch (Exception ex)
            {
                Common.ShowExceptionMessage(ex, SharedStrings._28344, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SelectStyleForm_Shown(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.UIThreadInvoke(this, new Action(FocusInitialControl));
            }
            catch (Exception ex)
            {
                Common.ShowExceptionMessage(ex, SharedStrings._35640, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PPShapeForm_FormClosing(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.AutoCompleteControl(this, cbSSRule, false);
            }
            catch (Exception ex)
            {
                Common.ShowExceptionMessage(ex, SharedStrings._35714, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProfileViewShapesForm_Activated(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.AutoCompleteAllControls(this, new System.Collections.Generic.List<ComboBox> { cbSSRule, cbPVShape, cbPVRule, cbPVLayer }, false);
            }
            catch (Exception ex)
            {
                Common.ShowExceptionMessage(ex, SharedStrings._28344, this);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

    }
}
