namespace TELBEZO.RET.Renumbering
{
	partial class MainForm
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ViewsSectionNumberReverseOrder_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(EINGHNGIOMFMFBAHGLEJJAGCNDHMOAAJPHJG, EPBCNEKOFOAACHGCEADFNAFNNONDMLFPFPAK, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ViewsSectionLetterReverseOrder_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(MIHMODMKDGOFKIMIABAJOEJIIFCDLBJCLNPJ, EPBCNEKOFOAACHGCEADFNAFNNONDMLFPFPAK, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ViewsSectionLetterOverwriteAlways_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(GAJPCDCIPPPPKLPBGJBEHJOFJGBBOLIIBECO, EPBCNEKOFOAACHGCEADFNAFNNONDMLFPFPAK, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ResetViewSection_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(FHODBHDMLPGPKLFBINLJPOKMPJGKAJPLHNBI, EPBCNEKOFOAACHGCEADFNAFNNONDMLFPFPAK, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SpotElevationsNumberAmountToAdd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(OHJMPHAGHFOEKFGHIJDBCAFBLBOHBGHMNGIO, AMOIGFCADOGLCPEIHADLHCFGINDJKBKJPICN, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SpotElevationsNumberIncrement_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(KLMLJMCKIHFBKHNBHKPNBPGJLCLJNIDJDCFH, AMOIGFCADOGLCPEIHADLHCFGINDJKBKJPICN, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SpotElevationsNumberStarting_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(OLKCGKHFAKNPOFOFDKKDOFDJOELFPEMLONAA, AMOIGFCADOGLCPEIHADLHCFGINDJKBKJPICN, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SpotElevationsNumberOverwriteAlways_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(FKMHKKDOPOPOJJFFJHMBIBGJCBAOMCLIEKLL, AMOIGFCADOGLCPEIHADLHCFGINDJKBKJPICN, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SpotElevationsNumberReverseOrder_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(PEJCBCCOJCIGKEJKMGDEEADOODJNCBKDHHEL, AMOIGFCADOGLCPEIHADLHCFGINDJKBKJPICN, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ResetSpot_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(GOLFGOBCEJDLEPPDJPGLIGNPPHFOGGNNPNEF, AMOIGFCADOGLCPEIHADLHCFGINDJKBKJPICN, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void GeneralSequenceNumberAmountToAdd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(GINCIDJOGNEPFDLGAJGJBFCHBAKJJLCBLJOO, MADBIHMFABNGDEEIAIADBMDOBJKMGNCELGLK, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void GeneralSequenceNumberIncrement_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(LOAADJFNBCINCFBHOJJNFBDJGFFDJNJFFBMB, MADBIHMFABNGDEEIAIADBMDOBJKMGNCELGLK, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void GeneralSequenceNumberStarting_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(PDLCAIHMCFHLIFBLDMFLBGONJOFLEIBBHMGB, MADBIHMFABNGDEEIAIADBMDOBJKMGNCELGLK, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void GeneralSequenceNumberOverwriteAlways_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(PLIELOLPIEMDENEGLENCLEPGJFDKPPFPOMFG, MADBIHMFABNGDEEIAIADBMDOBJKMGNCELGLK, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void GeneralSequenceNumberReverseOrder_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			HandleControlKeyDown(IPBHIMHAMNLPADLIOANDNMGILBPEDIPLIIHE, MADBIHMFABNGDEEIAIADBMDOBJKMGNCELGLK, e);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RunButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				RunRenumbering();
			}
			catch (System.Exception ex)
			{
				TELBEZO.Util.CommonDialogs.Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, TELBEZO.TermHandler.RevitMultiLingual.ECMFDHOOCGGFPKNPFCENPKNFMFELLAOKMNCI(19763), this);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RunMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				RunRenumbering();
			}
			catch (System.Exception ex)
			{
				TELBEZO.Util.CommonDialogs.Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, TELBEZO.TermHandler.RevitMultiLingual.ECMFDHOOCGGFPKNPFCENPKNFMFELLAOKMNCI(19763), this);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SupportButton_Click(object sender, System.EventArgs e)
		{
			TELBEZO.Util.CommonDialogs.Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.ActiveSupport, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SupportMenuItem_Click(object sender, System.EventArgs e)
		{
			TELBEZO.Util.CommonDialogs.Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZO.Util.CommonDialogs.TELBEZOSupportType.ActiveSupport, this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null)
			{
				OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
