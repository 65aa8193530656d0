using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.C3D.Sheetgenerator2021;
using TELBEZO.CIM.SheetGenerator.Models;
using TELBEZO.CIM.SheetGenerator.UserControls;
using TELBEZO.Client.Shared.Utils;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using gZresFaVkYesRjYCKNh;
using fSxStKlmqHyEdGRUYu;

namespace TELBEZO.CIM.SheetGenerator
{
	partial class ProfileViewShapesForm : Form, ISheetGeneratorForm, IWin32Window
    {
		private IContainer components;

		private ComboBox labelStyleComboBox;
		private ComboBox layerComboBox;
		private ComboBox styleComboBox;
		private ComboBox profileViewComboBox;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProfileViewShapesForm_Load(object sender, EventArgs e)
		{
			try { ControlsHelpers.PMINEGGEDFEMNMNJBLMGDFBODBAIHBBAEAPD(this, new List<ComboBox> { styleComboBox, labelStyleComboBox, layerComboBox, profileViewComboBox }, showLoadingScreen: false); } catch (Exception ex) { Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(31836), this); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void createButton_Click(object sender, EventArgs e)
		{
			try { ControlsHelpers.EBFMOKFCBDADHJONKMLJDFBOKGFHGFHGCHPI(this, CreateShapes); } catch (Exception ex) { Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(44914), this); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pickProfileViewButton_Click(object sender, EventArgs e)
		{
			try { ControlsHelpers.CECEBMGLGECOAFFMMHOFAGEJBPONIGOAFMEP(this, profileViewComboBox, false); } catch (Exception ex) { Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(44988), this); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void refreshButton_Click(object sender, EventArgs e)
		{
			try { ControlsHelpers.PMINEGGEDFEMNMNJBLMGDFBODBAIHBBAEAPD(this, new List<ComboBox> { profileViewComboBox, styleComboBox, labelStyleComboBox, layerComboBox }, showLoadingScreen: false); } catch (Exception ex) { Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(31836), this); }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
		}
	}
}
