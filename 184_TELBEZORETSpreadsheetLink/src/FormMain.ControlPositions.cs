/*
 * Lays out the main form's controls in code, using the client size and a 6-pixel gap, and releases
 * one owned component when the form is disposed. The layout method first fills the left half of
 * the client area with two equal lists on either side of a button column, and puts a control
 * filling the right half beside them. It then arranges a second pair of lists the same way inside
 * the client area of the container DANPCAOPHFILOKMFKDBOANMBABNPNEPIMPKJ. Each position is derived
 * from controls placed before it, so the statements must keep their order.
 */
namespace TELBEZO.RET.SpreadsheetLink {
    using System.Drawing;
    using System.Windows.Forms;
    internal partial class FormMain : global::System.Windows.Forms.Form {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void IContainerControl_InitializeContents() {
            try {
                int spacing = 6;
                this.JJACDDJKCMACDBIPAOIHBCPDIOEJIGDEJCJE.Left = spacing;
                // Relies on JJACDDJKCMACDBIPAOIHBCPDIOEJIGDEJCJE.Left having just been set,
                // because its Right edge gives this control's x; y is one gap below
                // NMNOJLCAHAPDBFCFOBGDMMHBGHPAMEBDBGPG.
                this.MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Location = new System.Drawing.Point(this.JJACDDJKCMACDBIPAOIHBCPDIOEJIGDEJCJE.Right + spacing, this.NMNOJLCAHAPDBFCFOBGDMMHBGHPAMEBDBGPG.Top + this.NMNOJLCAHAPDBFCFOBGDMMHBGHPAMEBDBGPG.Height + spacing);
                // Vertically centres JJACDDJKCMACDBIPAOIHBCPDIOEJIGDEJCJE on the row it precedes,
                // reading the Top set on the previous line.
                this.JJACDDJKCMACDBIPAOIHBCPDIOEJIGDEJCJE.Top = this.MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Top + this.MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Height / 2 - this.JJACDDJKCMACDBIPAOIHBCPDIOEJIGDEJCJE.Height / 2;
                int buttonColumnWidth = this.JANFNIGMEJHONBALKCLLAIEIEGFNKEFMHBCC.Width + spacing + spacing;
                // With a client width of 800 and a 75-pixel button, buttonColumnWidth is 87, (400
                // - 87) / 2 truncates to 156, and the next line leaves 150, so two lists plus the
                // button column fit in the left half.
                int listWidth = (this.ClientSize.Width / 2 - buttonColumnWidth) / 2;
                listWidth -= spacing;
                // Puts this control's right edge at listWidth + spacing, whatever its left offset.
                this.MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Width = listWidth - this.MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Left + spacing;
                // Only FEEFJMAEMGDMAPAHILDFOKCICNGNACBLFHND's Height is used, since that button is
                // positioned further down.
                this.AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP.Location = new System.Drawing.Point(spacing, this.ClientSize.Height - this.FEEFJMAEMGDMAPAHILDFOKCICNGNACBLFHND.Height - spacing);
                this.AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP.Width = listWidth;
                this.AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Location = new System.Drawing.Point(spacing, this.MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB.Bottom + spacing);
                // The list stretches from under MJBLDNHANLCHHPAGLMKPKHNMPCJDKIOONHOB to one gap
                // above AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP.
                this.AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Height = this.AFGOCMGOJMMOHIGPOJIHNJFOJAOAKLKJLIPP.Top - this.AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Top - spacing;
                this.AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Width = listWidth;
                // Places the button above the list's vertical middle, offset by
                // KBMFFJENCKJBBGMFCKONHIPKEEHGCAEBNIIH's height and half a gap, with
                // EGECANMIAEHNMIHGPINJFCPEHLNPGFDMBAEE stacked below it.
                this.JANFNIGMEJHONBALKCLLAIEIEGFNKEFMHBCC.Location = new System.Drawing.Point(this.AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Right + spacing, this.AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Top + this.AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Height / 2 - this.KBMFFJENCKJBBGMFCKONHIPKEEHGCAEBNIIH.Height - spacing / 2);
                this.EGECANMIAEHNMIHGPINJFCPEHLNPGFDMBAEE.Location = new System.Drawing.Point(this.JANFNIGMEJHONBALKCLLAIEIEGFNKEFMHBCC.Left, this.JANFNIGMEJHONBALKCLLAIEIEGFNKEFMHBCC.Bottom + spacing);
                this.PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Location = new System.Drawing.Point(this.JANFNIGMEJHONBALKCLLAIEIEGFNKEFMHBCC.Right + spacing, this.AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Top);
                // Copying the first list's top and size keeps both lists identical.
                this.PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Size = this.AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Size;
                // FEEFJMAEMGDMAPAHILDFOKCICNGNACBLFHND ends half a gap left of the second list's
                // centre, and the next button starts half a gap right of it, centring the pair
                // under the list.
                this.FEEFJMAEMGDMAPAHILDFOKCICNGNACBLFHND.Location = new System.Drawing.Point(this.PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Left + this.PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Width / 2 - this.FEEFJMAEMGDMAPAHILDFOKCICNGNACBLFHND.Width - spacing / 2, this.PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Bottom + spacing);
                this.HMDFGILNBDMHAIAEBHCKFNPINHGMIPAEAHKO.Location = new System.Drawing.Point(this.FEEFJMAEMGDMAPAHILDFOKCICNGNACBLFHND.Right + spacing, this.FEEFJMAEMGDMAPAHILDFOKCICNGNACBLFHND.Top);
                // Starts two gaps past the second list and, over the next two lines, fills the
                // right half down to one gap above the client bottom.
                this.BLJFPBMMBIAMEKKDMBKGEHLBGFIBIGHGPCJC.Location = new System.Drawing.Point(this.PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Right + spacing + spacing, this.NMNOJLCAHAPDBFCFOBGDMMHBGHPAMEBDBGPG.Top + this.NMNOJLCAHAPDBFCFOBGDMMHBGHPAMEBDBGPG.Height + spacing);
                this.BLJFPBMMBIAMEKKDMBKGEHLBGFIBIGHGPCJC.Width = this.ClientSize.Width / 2 - spacing - spacing;
                this.BLJFPBMMBIAMEKKDMBKGEHLBGFIBIGHGPCJC.Height = this.ClientSize.Height - this.BLJFPBMMBIAMEKKDMBKGEHLBGFIBIGHGPCJC.Top - spacing;
                // Same split as listWidth but within the container's client area: a client width
                // of 600 with buttonColumnWidth 87 gives 300 - 43 = 257, then 251 after the next
                // line.
                int tabListWidth = this.DANPCAOPHFILOKMFKDBOANMBABNPNEPIMPKJ.ClientSize.Width / 2 - buttonColumnWidth / 2;
                tabListWidth -= spacing;
                // Only Top is set here because the list height below needs it; Left waits until
                // NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG is placed.
                this.FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM.Top = this.DANPCAOPHFILOKMFKDBOANMBABNPNEPIMPKJ.ClientSize.Height - this.FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM.Height - spacing;
                this.GMAIPPKAGEAACIDIKILLOPALECAMPBNFFKAI.Top = this.FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM.Top;
                this.NJCCFLJKMILAPDLKLLBKKBOGLKOJFKLEBLDF.Location = new System.Drawing.Point(spacing, this.FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM.Top + this.FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM.Height / 2 - this.NJCCFLJKMILAPDLKLLBKKBOGLKOJFKLEBLDF.Height / 2);
                // Centres this button pair on the container's horizontal midpoint, using its Width
                // rather than its ClientSize.
                this.ICOCMCAEHMPNAKCLNIEMLDIMAHOOGLACOLGF.Location = new System.Drawing.Point(this.DANPCAOPHFILOKMFKDBOANMBABNPNEPIMPKJ.Width / 2 - this.ICOCMCAEHMPNAKCLNIEMLDIMAHOOGLACOLGF.Width - spacing / 2, this.FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM.Top);
                this.CBPIFDOIDHHLENBLGBIMCFKKEJOLEIMBGKGP.Location = new System.Drawing.Point(this.ICOCMCAEHMPNAKCLNIEMLDIMAHOOGLACOLGF.Right + spacing, this.ICOCMCAEHMPNAKCLNIEMLDIMAHOOGLACOLGF.Top);
                this.NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Location = new System.Drawing.Point(spacing, spacing);
                this.NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Width = tabListWidth;
                this.NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Height = this.FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM.Top - this.NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Top - spacing;
                this.NLMBIOCPEJBDKACMFLHJODJPKBBGGNIDPOEI.Location = new System.Drawing.Point(this.NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Right + spacing, this.NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Top + this.NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Height / 2 - this.NLMBIOCPEJBDKACMFLHJODJPKBBGGNIDPOEI.Height - spacing / 2);
                this.JBMCPONDILGIGBHAMMJCNAKAHCPHDMKLPFJF.Location = new System.Drawing.Point(this.NLMBIOCPEJBDKACMFLHJODJPKBBGGNIDPOEI.Left, this.NLMBIOCPEJBDKACMFLHJODJPKBBGGNIDPOEI.Bottom + spacing);
                this.NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Location = new System.Drawing.Point(this.NLMBIOCPEJBDKACMFLHJODJPKBBGGNIDPOEI.Right + spacing, this.NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Top);
                this.NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Size = this.NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Size;
                // Centres this button pair under NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG, as the
                // earlier pair is centred under PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.
                this.FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM.Left = this.NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Left + this.NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Width / 2 - this.FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM.Width - spacing / 2;
                this.GMAIPPKAGEAACIDIKILLOPALECAMPBNFFKAI.Left = this.FBOFIJKOMAIGDECIPOJLAJBBMJEPFFKLKKCM.Right + spacing;
                // Widens each list's first column to the full control width; a list with no
                // columns throws here, and the catch ends the layout.
                this.AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Columns[0].Width = this.AMGKOLGLMOFEBMDAKNFPBBEAGCIBHLGHBKKJ.Width;
                this.PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Columns[0].Width = this.PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD.Width;
                this.NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Columns[0].Width = this.NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Width;
                this.NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Columns[0].Width = this.NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Width;
            } catch {
            }
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            // Releases OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC only on an explicit dispose, not from
            // a finalizer, before the base form disposes its own resources.
            if ((disposing && (this.OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null))) {
                this.OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
