/*
 * Picks one database connection for an object that holds many adapter fields. It prefers a single
 * explicitly assigned connection and otherwise borrows the connection of the first adapter that
 * has one. The setter writes only the explicit field. The getter reads that field first, then
 * walks the adapter fields in one fixed sequence and stops at the first hit. Nothing is cached, so
 * every read repeats the walk and reflects whatever adapters and connections are assigned at that
 * moment. When nothing is assigned anywhere the property yields null, and callers must be ready
 * for that.
 */
namespace TELBEZO.Revit.DashboardData.DashboardDSTableAdapters {
    using System;
    using System.Data;
    using System.ComponentModel;
    
    
    /// <summary>
    ///TableAdapterManager is used to coordinate TableAdapters in the dataset to enable Hierarchical Update scenarios
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterManagerDesigner, Microsoft.VSDesigne" +
        "r, Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapterManager")]
    public partial class TableAdapterManager : global::System.ComponentModel.Component {
#pragma warning restore CA2213
		/// <summary>
		///Get/set which connection string that all TableAdapters in the manager should use.
		///</summary>
		[global::System.ComponentModel.Browsable(false),
			  global::System.Diagnostics.DebuggerNonUserCodeAttribute(),
			  global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
		public global::System.Data.IDbConnection Connection {
			// The getter is a priority list. The explicitly assigned connection wins outright, and
			// after it come 73 adapter checks in source order. The first adapter that exists and
			// reports a non-null Connection decides the answer. Reordering these blocks changes
			// which connection is returned when several adapters carry different connections.
			get {
				// The explicit field is checked before any adapter. Once the setter has stored a
				// connection, this getter ignores every adapter's own Connection, even one that
				// differs from it.
				if ((this.PHIELECKILLHKHPAJLJFOBFMDPFJHOKGKDIF != null)) {
					// Returning here skips the whole adapter scan. For example, with the field set
					// to connection X and the first adapter holding Y, the result is X.
					return this.PHIELECKILLHKHPAJLJFOBFMDPFJHOKGKDIF;
				}
				// Both halves of the test are needed. The first avoids a NullReferenceException
				// when this adapter field has not been assigned. The second lets an assigned
				// adapter without a connection fall through to the next candidate instead of
				// ending the search with null.
				if (((this.ODEGLEPEHDFPNMOHMIJBBPLPGOLMHEMFGIMM != null) 
							&& (this.ODEGLEPEHDFPNMOHMIJBBPLPGOLMHEMFGIMM.Connection != null))) {
					// The adapter's Connection is read twice, once in the test and once here, so
					// the value returned is whatever the second read produces.
					return this.ODEGLEPEHDFPNMOHMIJBBPLPGOLMHEMFGIMM.Connection;
				}
				// Reached only when the explicit field is null and the earlier adapter is missing
				// or has no connection. Trace: field null, first adapter null, this adapter
				// holding C gives C.
				if (((this.EEIELMPIJCHADOHCNKJFDDAEDPLDPHKEPAOM != null) 
							&& (this.EEIELMPIJCHADOHCNKJFDDAEDPLDPHKEPAOM.Connection != null))) {
					return this.EEIELMPIJCHADOHCNKJFDDAEDPLDPHKEPAOM.Connection;
				}
				if (((this.CGDOBABBFNOPGNNOPDCBCOBBEPJBPPEMNLOO != null) 
							&& (this.CGDOBABBFNOPGNNOPDCBCOBBEPJBPPEMNLOO.Connection != null))) {
					return this.CGDOBABBFNOPGNNOPDCBCOBBEPJBPPEMNLOO.Connection;
				}
				// The checks never compare adapters with one another. If several adapters hold
				// different connections, the result is decided purely by which one appears first
				// in this chain.
				if (((this.OKINBGHIMDJNGIIONEJNMAHEMECPDCAJMDLK != null) 
							&& (this.OKINBGHIMDJNGIIONEJNMAHEMECPDCAJMDLK.Connection != null))) {
					return this.OKINBGHIMDJNGIIONEJNMAHEMECPDCAJMDLK.Connection;
				}
				if (((this.MHGGDBEGMACHCICFJJBGACHECKLBKDABBMJP != null) 
							&& (this.MHGGDBEGMACHCICFJJBGACHECKLBKDABBMJP.Connection != null))) {
					return this.MHGGDBEGMACHCICFJJBGACHECKLBKDABBMJP.Connection;
				}
				// An adapter that exists but has a null Connection is not treated as an error. The
				// scan simply moves on, exactly as if the adapter field itself were null.
				if (((this.JILLEMHPKEBMECKOBHNCMIONCMPMDHHEPIMB != null) 
							&& (this.JILLEMHPKEBMECKOBHNCMIONCMPMDHHEPIMB.Connection != null))) {
					return this.JILLEMHPKEBMECKOBHNCMIONCMPMDHHEPIMB.Connection;
				}
				if (((this.CEEDFNJPEMBEMIINCPLPKAPJJBHLBCLEEEEJ != null) 
							&& (this.CEEDFNJPEMBEMIINCPLPKAPJJBHLBCLEEEEJ.Connection != null))) {
					return this.CEEDFNJPEMBEMIINCPLPKAPJJBHLBCLEEEEJ.Connection;
				}
				if (((this.NFECLILMAEDBKHGPNCAHINNGAIJNIIBACNPF != null) 
							&& (this.NFECLILMAEDBKHGPNCAHINNGAIJNIIBACNPF.Connection != null))) {
					return this.NFECLILMAEDBKHGPNCAHINNGAIJNIIBACNPF.Connection;
				}
				if (((this.MCEDHHNDFIMIMJFBMLBLDPDKCEBLIEFAODLJ != null) 
							&& (this.MCEDHHNDFIMIMJFBMLBLDPDKCEBLIEFAODLJ.Connection != null))) {
					return this.MCEDHHNDFIMIMJFBMLBLDPDKCEBLIEFAODLJ.Connection;
				}
				if (((this.AMKOEGAEFBBNBLKAHLMGDJEPEHLLBLIGLAED != null) 
							&& (this.AMKOEGAEFBBNBLKAHLMGDJEPEHLLBLIGLAED.Connection != null))) {
					return this.AMKOEGAEFBBNBLKAHLMGDJEPEHLLBLIGLAED.Connection;
				}
				if (((this.INMIICFMDGKHDKJMCKFIOHOEHGKEHLDEAKNK != null) 
							&& (this.INMIICFMDGKHDKJMCKFIOHOEHGKEHLDEAKNK.Connection != null))) {
					return this.INMIICFMDGKHDKJMCKFIOHOEHGKEHLDEAKNK.Connection;
				}
				if (((this.MDCLKCBDBAPNCFMAKPKABGGJLLBPKKHEGGBO != null) 
							&& (this.MDCLKCBDBAPNCFMAKPKABGGJLLBPKKHEGGBO.Connection != null))) {
					return this.MDCLKCBDBAPNCFMAKPKABGGJLLBPKKHEGGBO.Connection;
				}
				if (((this.ENMJMFFANHPBKAEBJPAHPNHFOAKAFGEBGBKK != null) 
							&& (this.ENMJMFFANHPBKAEBJPAHPNHFOAKAFGEBGBKK.Connection != null))) {
					return this.ENMJMFFANHPBKAEBJPAHPNHFOAKAFGEBGBKK.Connection;
				}
				// Adapters checked this far down matter only when every earlier field is empty or
				// connectionless. Giving any earlier adapter a connection silently changes what
				// this getter returns.
				if (((this.EGPHJECBHODLPFIPFLGIAPJEJMMGIFAMADBN != null) 
							&& (this.EGPHJECBHODLPFIPFLGIAPJEJMMGIFAMADBN.Connection != null))) {
					return this.EGPHJECBHODLPFIPFLGIAPJEJMMGIFAMADBN.Connection;
				}
				if (((this.HDLOHHMEIKLMGAFCGAMKCLFCAHKJCNCAAIIO != null) 
							&& (this.HDLOHHMEIKLMGAFCGAMKCLFCAHKJCNCAAIIO.Connection != null))) {
					return this.HDLOHHMEIKLMGAFCGAMKCLFCAHKJCNCAAIIO.Connection;
				}
				if (((this.EIJKOOIPFCFKFGBNMGDKOFAPJBMMJOLHPLAP != null) 
							&& (this.EIJKOOIPFCFKFGBNMGDKOFAPJBMMJOLHPLAP.Connection != null))) {
					return this.EIJKOOIPFCFKFGBNMGDKOFAPJBMMJOLHPLAP.Connection;
				}
				if (((this.LCINGCNKBPEDHAFKLDJBNGEDJBGEIICKOHNB != null) 
							&& (this.LCINGCNKBPEDHAFKLDJBNGEDJBGEIICKOHNB.Connection != null))) {
					return this.LCINGCNKBPEDHAFKLDJBNGEDJBGEIICKOHNB.Connection;
				}
				if (((this.NGEDOAAIJOGEDAJPOCHOGDNHGPMNGMMMELKA != null) 
							&& (this.NGEDOAAIJOGEDAJPOCHOGDNHGPMNGMMMELKA.Connection != null))) {
					return this.NGEDOAAIJOGEDAJPOCHOGDNHGPMNGMMMELKA.Connection;
				}
				// Each block has the same shape: test the field, test its Connection, return that
				// Connection. A new adapter field added to the chain needs both tests to keep the
				// null-safe fall-through behaviour.
				if (((this.EBAHFABHHNNFCHFBGDCFMDJPIEIEGDMOPOPL != null) 
							&& (this.EBAHFABHHNNFCHFBGDCFMDJPIEIEGDMOPOPL.Connection != null))) {
					return this.EBAHFABHHNNFCHFBGDCFMDJPIEIEGDMOPOPL.Connection;
				}
				if (((this.ODEFPBFMENJIEKHHJADFBOAPNBEMLOHJLDHE != null) 
							&& (this.ODEFPBFMENJIEKHHJADFBOAPNBEMLOHJLDHE.Connection != null))) {
					return this.ODEFPBFMENJIEKHHJADFBOAPNBEMLOHJLDHE.Connection;
				}
				if (((this.HGEFNDEOELLNMCMGEKNMCMNEPIKEJEIBABGN != null) 
							&& (this.HGEFNDEOELLNMCMGEKNMCMNEPIKEJEIBABGN.Connection != null))) {
					return this.HGEFNDEOELLNMCMGEKNMCMNEPIKEJEIBABGN.Connection;
				}
				if (((this.GJCLGPDBNNJAALFIBPLOCKFJCPMDIDMJNDGI != null) 
							&& (this.GJCLGPDBNNJAALFIBPLOCKFJCPMDIDMJNDGI.Connection != null))) {
					return this.GJCLGPDBNNJAALFIBPLOCKFJCPMDIDMJNDGI.Connection;
				}
				if (((this.FPDLNGFOKGHHKEDEOHIHNBFKKABHKBJIGIEM != null) 
							&& (this.FPDLNGFOKGHHKEDEOHIHNBFKKABHKBJIGIEM.Connection != null))) {
					return this.FPDLNGFOKGHHKEDEOHIHNBFKKABHKBJIGIEM.Connection;
				}
				// Example: if the explicit field is null and only this adapter and the last one in
				// the chain have connections, this one is returned. The scan stops at its first
				// match and never reaches the later adapter.
				if (((this.EKMOIDHDFOHNGGFNMEALMALFOLKKDPLPBPIF != null) 
							&& (this.EKMOIDHDFOHNGGFNMEALMALFOLKKDPLPBPIF.Connection != null))) {
					return this.EKMOIDHDFOHNGGFNMEALMALFOLKKDPLPBPIF.Connection;
				}
				if (((this.CJHKJFCDAAADLJDCKMHKPMHGKDIDMAAANMBP != null) 
							&& (this.CJHKJFCDAAADLJDCKMHKPMHGKDIDMAAANMBP.Connection != null))) {
					return this.CJHKJFCDAAADLJDCKMHKPMHGKDIDMAAANMBP.Connection;
				}
				if (((this.GJIMCGPGPKDAFOPFOCFNGNMBALFCIDPKBNIA != null) 
							&& (this.GJIMCGPGPKDAFOPFOCFNGNMBALFCIDPKBNIA.Connection != null))) {
					return this.GJIMCGPGPKDAFOPFOCFNGNMBALFCIDPKBNIA.Connection;
				}
				if (((this.GDOGPMNHHBMBBBFEEOMHMAEIDGLAKFPOMJJD != null) 
							&& (this.GDOGPMNHHBMBBBFEEOMHMAEIDGLAKFPOMJJD.Connection != null))) {
					return this.GDOGPMNHHBMBBBFEEOMHMAEIDGLAKFPOMJJD.Connection;
				}
				if (((this.HBKIHCLBKKFHADDPGBGGCIEBDADMANNEHFAG != null) 
							&& (this.HBKIHCLBKKFHADDPGBGGCIEBDADMANNEHFAG.Connection != null))) {
					return this.HBKIHCLBKKFHADDPGBGGCIEBDADMANNEHFAG.Connection;
				}
				// Because nothing is cached, assigning or clearing an adapter between two reads of
				// this property can make the two reads return different connections.
				if (((this.GGLPGDDIPNAEHJJCPNJMBNLPMEJBCJAPHBJJ != null) 
							&& (this.GGLPGDDIPNAEHJJCPNJMBNLPMEJBCJAPHBJJ.Connection != null))) {
					return this.GGLPGDDIPNAEHJJCPNJMBNLPMEJBCJAPHBJJ.Connection;
				}
				if (((this.EKDNLFNNHOFKJLJLHCGHKCCEIILGKCIMAPGO != null) 
							&& (this.EKDNLFNNHOFKJLJLHCGHKCCEIILGKCIMAPGO.Connection != null))) {
					return this.EKDNLFNNHOFKJLJLHCGHKCCEIILGKCIMAPGO.Connection;
				}
				if (((this.OIEAICLANLDEKFKFMJPDFEPONOJNMEOJHMOJ != null) 
							&& (this.OIEAICLANLDEKFKFMJPDFEPONOJNMEOJHMOJ.Connection != null))) {
					return this.OIEAICLANLDEKFKFMJPDFEPONOJNMEOJHMOJ.Connection;
				}
				if (((this.PHCKJGPKBBIOKMOMIAOOKHMIPODPDKDAKNHL != null) 
							&& (this.PHCKJGPKBBIOKMOMIAOOKHMIPODPDKDAKNHL.Connection != null))) {
					return this.PHCKJGPKBBIOKMOMIAOOKHMIPODPDKDAKNHL.Connection;
				}
				if (((this.GKCLKLJOOGJBOFPEKAPGPAIOLMDJFLFFGLKJ != null) 
							&& (this.GKCLKLJOOGJBOFPEKAPGPAIOLMDJFLFFGLKJ.Connection != null))) {
					return this.GKCLKLJOOGJBOFPEKAPGPAIOLMDJFLFFGLKJ.Connection;
				}
				// With the explicit field null and no adapter connected, one read performs every
				// null test in this chain before giving up. The cost of a read grows with the
				// number of adapter fields listed here.
				if (((this.IKHAPKIJHPEMBLBMPLILIKBKKKKEDEHGMCBE != null) 
							&& (this.IKHAPKIJHPEMBLBMPLILIKBKKKKEDEHGMCBE.Connection != null))) {
					return this.IKHAPKIJHPEMBLBMPLILIKBKKKKEDEHGMCBE.Connection;
				}
				if (((this.BKMPBAEHAKDGMANDFFLIIIEPMAJMDIALFGGL != null) 
							&& (this.BKMPBAEHAKDGMANDFFLIIIEPMAJMDIALFGGL.Connection != null))) {
					return this.BKMPBAEHAKDGMANDFFLIIIEPMAJMDIALFGGL.Connection;
				}
				if (((this.ALBMOBBILLCNHOCBLPHFCEOOJOPDBDAAPKAF != null) 
							&& (this.ALBMOBBILLCNHOCBLPHFCEOOJOPDBDAAPKAF.Connection != null))) {
					return this.ALBMOBBILLCNHOCBLPHFCEOOJOPDBDAAPKAF.Connection;
				}
				if (((this.MLMNJJNCPIKLGDLDKKFJOOMACLPGKAMADLLM != null) 
							&& (this.MLMNJJNCPIKLGDLDKKFJOOMACLPGKAMADLLM.Connection != null))) {
					return this.MLMNJJNCPIKLGDLDKKFJOOMACLPGKAMADLLM.Connection;
				}
				if (((this.HMLDNLNBHHFBLCNOMEIECLAKLFEANDDBPPNM != null) 
							&& (this.HMLDNLNBHHFBLCNOMEIECLAKLFEANDDBPPNM.Connection != null))) {
					return this.HMLDNLNBHHFBLCNOMEIECLAKLFEANDDBPPNM.Connection;
				}
				// Adapters can be left unassigned in any combination. A gap anywhere in the chain
				// only means that position is skipped; it never stops the search early.
				if (((this.AOJDAOPHFDMFBKIJDDAPCPJIDBBINKIAOPOD != null) 
							&& (this.AOJDAOPHFDMFBKIJDDAPCPJIDBBINKIAOPOD.Connection != null))) {
					return this.AOJDAOPHFDMFBKIJDDAPCPJIDBBINKIAOPOD.Connection;
				}
				if (((this.KKBPLPPKLFLMEDCEJLKLICNBKOMFIHONEJLJ != null) 
							&& (this.KKBPLPPKLFLMEDCEJLKLICNBKOMFIHONEJLJ.Connection != null))) {
					return this.KKBPLPPKLFLMEDCEJLKLICNBKOMFIHONEJLJ.Connection;
				}
				if (((this.OCCEIGPDADLHNGPNFOCHMJDDLKOLPLLAOKMK != null) 
							&& (this.OCCEIGPDADLHNGPNFOCHMJDDLKOLPLLAOKMK.Connection != null))) {
					return this.OCCEIGPDADLHNGPNFOCHMJDDLKOLPLLAOKMK.Connection;
				}
				if (((this.GBLLEHCCJOBKOEJLAHBHJBIKHKGJAINNJOCG != null) 
							&& (this.GBLLEHCCJOBKOEJLAHBHJBIKHKGJAINNJOCG.Connection != null))) {
					return this.GBLLEHCCJOBKOEJLAHBHJBIKHKGJAINNJOCG.Connection;
				}
				if (((this.DPNPGCHBDFOPPKCHGJAMAIGLCBLIENKGMIJE != null) 
							&& (this.DPNPGCHBDFOPPKCHGJAMAIGLCBLIENKGMIJE.Connection != null))) {
					return this.DPNPGCHBDFOPPKCHGJAMAIGLCBLIENKGMIJE.Connection;
				}
				// Precedence in this chain is positional only. Nothing about the adapter or its
				// connection, such as whether the connection is open, influences which one is
				// chosen.
				if (((this.JMKJCGPFNINCJKGDMNPMIHBLOGLOOCJODDDB != null) 
							&& (this.JMKJCGPFNINCJKGDMNPMIHBLOGLOOCJODDDB.Connection != null))) {
					return this.JMKJCGPFNINCJKGDMNPMIHBLOGLOOCJODDDB.Connection;
				}
				if (((this.KANLFOJHGKKPNOMNFBFOECMMIKCHACCEIJPN != null) 
							&& (this.KANLFOJHGKKPNOMNFBFOECMMIKCHACCEIJPN.Connection != null))) {
					return this.KANLFOJHGKKPNOMNFBFOECMMIKCHACCEIJPN.Connection;
				}
				if (((this.EFCEOMOBCIJPAPOIPJCJAIOBLKJJKPMLCNBN != null) 
							&& (this.EFCEOMOBCIJPAPOIPJCJAIOBLKJJKPMLCNBN.Connection != null))) {
					return this.EFCEOMOBCIJPAPOIPJCJAIOBLKJJKPMLCNBN.Connection;
				}
				if (((this.CJAINNKEDLJNHGIEIHFOALMPIGCHJHAAEEBB != null) 
							&& (this.CJAINNKEDLJNHGIEIHFOALMPIGCHJHAAEEBB.Connection != null))) {
					return this.CJAINNKEDLJNHGIEIHFOALMPIGCHJHAAEEBB.Connection;
				}
				if (((this.BLOOKANCLGGDOFBKJHHNLELMANPEGBIDPFAP != null) 
							&& (this.BLOOKANCLGGDOFBKJHHNLELMANPEGBIDPFAP.Connection != null))) {
					return this.BLOOKANCLGGDOFBKJHHNLELMANPEGBIDPFAP.Connection;
				}
				// A connection found here is returned as is. The getter does not store it back
				// into the explicit field, so later reads rescan rather than reusing this result.
				if (((this.ECJDGHAIFIEOMDKEMLPILMNIJHGFPCFFHNKL != null) 
							&& (this.ECJDGHAIFIEOMDKEMLPILMNIJHGFPCFFHNKL.Connection != null))) {
					return this.ECJDGHAIFIEOMDKEMLPILMNIJHGFPCFFHNKL.Connection;
				}
				if (((this.KAKPDMBIFHBIHNFPKDMPMJNEHFNIHBIJAPOF != null) 
							&& (this.KAKPDMBIFHBIHNFPKDMPMJNEHFNIHBIJAPOF.Connection != null))) {
					return this.KAKPDMBIFHBIHNFPKDMPMJNEHFNIHBIJAPOF.Connection;
				}
				if (((this.CDJMMMPMJKOFPFCEIBGPKFPJDPNMFJAKAJJJ != null) 
							&& (this.CDJMMMPMJKOFPFCEIBGPKFPJDPNMFJAKAJJJ.Connection != null))) {
					return this.CDJMMMPMJKOFPFCEIBGPKFPJDPNMFJAKAJJJ.Connection;
				}
				if (((this.AMMAALDAHHNBJPNMNCNAENAEGLAHFHAMGGNL != null) 
							&& (this.AMMAALDAHHNBJPNMNCNAENAEGLAHFHAMGGNL.Connection != null))) {
					return this.AMMAALDAHHNBJPNMNCNAENAEGLAHFHAMGGNL.Connection;
				}
				if (((this.JDGILCNIMHFEAOMGLKFOIEMADGCKGGHDOBHB != null) 
							&& (this.JDGILCNIMHFEAOMGLKFOIEMADGCKGGHDOBHB.Connection != null))) {
					return this.JDGILCNIMHFEAOMGLKFOIEMADGCKGGHDOBHB.Connection;
				}
				// Reaching this point still requires every earlier check in the chain to have
				// failed. A connection set on any preceding adapter shadows this one.
				if (((this.ODBHLJDMFOOKLBEDHDPFHLPKBNNGHJHPIAIM != null) 
							&& (this.ODBHLJDMFOOKLBEDHDPFHLPKBNNGHJHPIAIM.Connection != null))) {
					return this.ODBHLJDMFOOKLBEDHDPFHLPKBNNGHJHPIAIM.Connection;
				}
				if (((this.FLCCHEMOELIPKHGGHGLKGPMDGBICKHLKPGJB != null) 
							&& (this.FLCCHEMOELIPKHGGHGLKGPMDGBICKHLKPGJB.Connection != null))) {
					return this.FLCCHEMOELIPKHGGHGLKGPMDGBICKHLKPGJB.Connection;
				}
				if (((this.MLBGKMDAHBLAENCFFHBDHFMAHBDMJJCIGEMD != null) 
							&& (this.MLBGKMDAHBLAENCFFHBDHFMAHBDMJJCIGEMD.Connection != null))) {
					return this.MLBGKMDAHBLAENCFFHBDHFMAHBDMJJCIGEMD.Connection;
				}
				if (((this.JMJKKDJBNHINDIMKPBMGAGOGGMGPHBGJOHMP != null) 
							&& (this.JMJKKDJBNHINDIMKPBMGAGOGGMGPHBGJOHMP.Connection != null))) {
					return this.JMJKKDJBNHINDIMKPBMGAGOGGMGPHBGJOHMP.Connection;
				}
				if (((this.HNBOGGDEFHKLDNIALJGEMPCAOAJDJCOAEKCJ != null) 
							&& (this.HNBOGGDEFHKLDNIALJGEMPCAOAJDJCOAEKCJ.Connection != null))) {
					return this.HNBOGGDEFHKLDNIALJGEMPCAOAJDJCOAEKCJ.Connection;
				}
				// Repeated null tests on the same field would be harmless, but each condition here
				// names a different field. Copying a block without renaming both references would
				// make two positions test one adapter.
				if (((this.NOJBNDKGJOMNBLNDEIJBKKGCCLHFHHPFEDJA != null) 
							&& (this.NOJBNDKGJOMNBLNDEIJBKKGCCLHFHHPFEDJA.Connection != null))) {
					return this.NOJBNDKGJOMNBLNDEIJBKKGCCLHFHHPFEDJA.Connection;
				}
				if (((this.MGKAILNHDLAEJDPHBEGKLMJOPHCAABHLBDFD != null) 
							&& (this.MGKAILNHDLAEJDPHBEGKLMJOPHCAABHLBDFD.Connection != null))) {
					return this.MGKAILNHDLAEJDPHBEGKLMJOPHCAABHLBDFD.Connection;
				}
				if (((this.MEKCHLONEMGPPAMKHKLPMEPOMKLPELBDJMLI != null) 
							&& (this.MEKCHLONEMGPPAMKHKLPMEPOMKLPELBDJMLI.Connection != null))) {
					return this.MEKCHLONEMGPPAMKHKLPMEPOMKLPELBDJMLI.Connection;
				}
				if (((this.BGOGANAGHCGLGHPLAEAHNCNPIGMAPCHNHLBE != null) 
							&& (this.BGOGANAGHCGLGHPLAEAHNCNPIGMAPCHNHLBE.Connection != null))) {
					return this.BGOGANAGHCGLGHPLAEAHNCNPIGMAPCHNHLBE.Connection;
				}
				if (((this.NLHCDPANLHBPCMBMNAKLJOCKAODIKAAKILOF != null) 
							&& (this.NLHCDPANLHBPCMBMNAKLJOCKAODIKAAKILOF.Connection != null))) {
					return this.NLHCDPANLHBPCMBMNAKLJOCKAODIKAAKILOF.Connection;
				}
				// Near the end of the chain, the adapters here act as late fallbacks. They supply
				// the connection only in configurations where nearly all other adapters are absent
				// or unconnected.
				if (((this.KJNLEOKKKPIHDLJKGFCEKACAAFMJJJGPHIMP != null) 
							&& (this.KJNLEOKKKPIHDLJKGFCEKACAAFMJJJGPHIMP.Connection != null))) {
					return this.KJNLEOKKKPIHDLJKGFCEKACAAFMJJJGPHIMP.Connection;
				}
				if (((this.NHLLHAEPLIKMKAGFGHCMOHMCLPOCOCMBDFGE != null) 
							&& (this.NHLLHAEPLIKMKAGFGHCMOHMCLPOCOCMBDFGE.Connection != null))) {
					return this.NHLLHAEPLIKMKAGFGHCMOHMCLPOCOCMBDFGE.Connection;
				}
				if (((this.FEBCELNGCMJHJLMMDFCDOJPDFJHDCDBEIMHO != null) 
							&& (this.FEBCELNGCMJHJLMMDFCDOJPDFJHDCDBEIMHO.Connection != null))) {
					return this.FEBCELNGCMJHJLMMDFCDOJPDFJHDCDBEIMHO.Connection;
				}
				if (((this.CGLPOODDPKPNOEKPNDFHLOLHABOBDIKCFGMP != null) 
							&& (this.CGLPOODDPKPNOEKPNDFHLOLHABOBDIKCFGMP.Connection != null))) {
					return this.CGLPOODDPKPNOEKPNDFHLOLHABOBDIKCFGMP.Connection;
				}
				if (((this.CPAIDAKHJJBIFGHJJLIPCCJODMDPDICLDIEC != null) 
							&& (this.CPAIDAKHJJBIFGHJJLIPCCJODMDPDICLDIEC.Connection != null))) {
					return this.CPAIDAKHJJBIFGHJJLIPCCJODMDPDICLDIEC.Connection;
				}
				// Same rule as above: a missing adapter or a missing connection both count as "no
				// answer", and control continues with the next field.
				if (((this.ELHBOICKHLHIDPBGPHFFBJJDKGBAIJIALJEB != null) 
							&& (this.ELHBOICKHLHIDPBGPHFFBJJDKGBAIJIALJEB.Connection != null))) {
					return this.ELHBOICKHLHIDPBGPHFFBJJDKGBAIJIALJEB.Connection;
				}
				if (((this.AFGLLMPNHEIOBOJCKNALFJHAABHFEMLODJPE != null) 
							&& (this.AFGLLMPNHEIOBOJCKNALFJHAABHFEMLODJPE.Connection != null))) {
					return this.AFGLLMPNHEIOBOJCKNALFJHAABHFEMLODJPE.Connection;
				}
				if (((this.APHJMJCGCCBFJDKFGKNBAKIEEAMMKBNGHDDF != null) 
							&& (this.APHJMJCGCCBFJDKFGKNBAKIEEAMMKBNGHDDF.Connection != null))) {
					return this.APHJMJCGCCBFJDKFGKNBAKIEEAMMKBNGHDDF.Connection;
				}
				if (((this.JIJCDGDCKPGGEFOEADGNAGAICHFIPMOGMOFG != null) 
							&& (this.JIJCDGDCKPGGEFOEADGNAGAICHFIPMOGMOFG.Connection != null))) {
					return this.JIJCDGDCKPGGEFOEADGNAGAICHFIPMOGMOFG.Connection;
				}
				// This is the final candidate. If it is null or has no connection, control drops
				// to the null return below.
				if (((this.BKLAAFBFMEFPPCKMCGIMIFBJEDAHICAFECME != null) 
							&& (this.BKLAAFBFMEFPPCKMCGIMIFBJEDAHICAFECME.Connection != null))) {
					return this.BKLAAFBFMEFPPCKMCGIMIFBJEDAHICAFECME.Connection;
				}
				// Null comes back when the explicit field is null and no adapter offers a
				// connection, including the case where no adapter is assigned at all. Callers that
				// use the result must test for null first.
				return null;
			}
			// The setter touches no adapter field, so each adapter keeps whatever connection it
			// already had. Only this getter's first check sees the new value.
			set {
				// Assigning a non-null connection makes it the answer for every later read until
				// it is changed. Assigning null clears that override, so reads fall back to the
				// adapter scan again.
				this.PHIELECKILLHKHPAJLJFOBFMDPFJHOKGKDIF = value;
			}
		}
    }
}
#pragma warning restore 1591
