/*
 * Partial Windows Forms dialog holding the event handlers for four shape combo boxes, form load
 * and disposal. Each handler wraps one ControlsHelpers call in try/catch and sends any exception
 * to Common with a numbered message and this form. Two handlers pass the same four boxes in
 * different orders, and disposal releases one owned field before the base form.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Runtime;
    using TELBEZO.Authentication;
    using System.Collections.Generic;

    internal partial class ProfileViewShapesForm : Form, ISheetGeneratorForm, IWin32Window
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShapeComboBoxesChanged(object sender, EventArgs e)
        {
            try
            {
                // Same four boxes as OnShapeComboBoxesChangedFromLast, but here
                // DOBJIICGKFAHGPPEHFCEADHIIMCHKLNCBIHJ comes last instead of first.
                ControlsHelpers.PMINEGGEDFEMNMNJBLMGDFBODBAIHBBAEAPD(this, new List<ComboBox> { DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME, PGHCIFDKGAOAJEBJEOGNFBNOHGIMPIJEMNEK, KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, DOBJIICGKFAHGPPEHFCEADHIIMCHKLNCBIHJ }, false);
            }
            catch (Exception ex)
            {
                // The exception stops here instead of escaping the event handler. Message number
                // 12864 is shared with OnShapeComboBoxesChangedFromLast.
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12864), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                // HLOLPNCLGPBOFNLMMBIELKDDDOBNPBEOEPJN is not called directly; it is handed to the
                // helper as a delegate along with the form.
                ControlsHelpers.EBFMOKFCBDADHJONKMLJDFBOKGFHGFHGCHPI(this, new Action(this.HLOLPNCLGPBOFNLMMBIELKDDDOBNPBEOEPJN));
            }
            catch (Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(37122), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLastShapeComboBoxChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the last shape box is passed here, not the full list of four.
                ControlsHelpers.CECEBMGLGECOAFFMMHOFAGEJBPONIGOAFMEP(this, DOBJIICGKFAHGPPEHFCEADHIIMCHKLNCBIHJ, false);
            }
            catch (Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(37196), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShapeComboBoxesChangedFromLast(object sender, EventArgs e)
        {
            try
            {
                // DOBJIICGKFAHGPPEHFCEADHIIMCHKLNCBIHJ moves to the front; the other three keep
                // their relative order.
                ControlsHelpers.PMINEGGEDFEMNMNJBLMGDFBODBAIHBBAEAPD(this, new List<ComboBox> { DOBJIICGKFAHGPPEHFCEADHIIMCHKLNCBIHJ, DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME, PGHCIFDKGAOAJEBJEOGNFBNOHGIMPIJEMNEK, KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO }, false);
            }
            catch (Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12864), this);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The field is released only on an explicit Dispose, not from the finalizer, and the
            // null check covers a field that was never set.
            if (disposing && this.OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null)
            {
                this.OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
            }
            // Runs in every case so the base Form still releases its own resources.
            base.Dispose(disposing);
        }
    }
}
