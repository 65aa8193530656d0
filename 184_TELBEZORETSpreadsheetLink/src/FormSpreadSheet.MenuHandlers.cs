using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

using System;
using System.Windows.Forms;

using TELBEZO;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FormSpreadSheet : System.Windows.Forms.Form
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void MANNOHGOGCLAMDLFJEPIDNHHCCKHMJAGMKMA ( object sender , EventArgs e )
        {
        	// Each action here is reachable from two handlers, a menu item and a toolbar button.
        	// Both must keep calling the same method so the two stay in step.
        	JLKOJGKFHFHKGKOJFLMOIFCFIFBFKDHHKCOC () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void HDBDFMAJHBBCGNHKEIPCCLJJCGBKFBAGEGEF ( object sender , EventArgs e )
        {
        	GIELOONHGKEEAGMNAMDOHHIDFGBKBECPNAIH () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void BIIOHLCNDLNHAEIBKMINMLPOCHCCAPNDOLEA ( object sender , EventArgs e )
        {
        	OBMHFMEDEAHBCPLAHAEIJOKFGCEGKDJODNBD () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void LDMKNPCJFNNMFOIPBOAPPFEDDEBMMEPIHKBG ( object sender , EventArgs e )
        {
        	LEIBEGKJDGKKJADJPMCIFHHNECNBMMILCHIP () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void MHMBDACOMHOLGPLKJODAGABJCBDNOCHPDMAN ( object sender , EventArgs e )
        {
        	// Both handlers bound to this action pass the shared user settings. Changing the
        	// settings source here without changing the other leaves menu and toolbar acting
        	// differently.
        	NKDIKIHIEPGGHFDOMAKNJCNPOADLBNHMMIGC ( Common.UserSettings2DS ) ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ADMOFPJDMFGGCPGOHNPPAFOFEEADMILBMAKG ( object sender , EventArgs e )
        {
        	JMHEMCOCCJLEICDEHCONIIEDDAEIDJOJGIOF () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void PCCDJKIOFPFNMGDEPFCIJGDPAGAPDHFIMENP ( object sender , EventArgs e )
        {
        	DCELLLGHPMNOGOKFFAIOLNKGOGDPOBDINCOB () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ACACGIIFLOCNMONJPPMJMPBINHKIJMAIHFJD ( object sender , EventArgs e )
        {
        	CAMBCFGLBEGGINJGJCEMIIHAAEKKGBIKENJA () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void OHCCGFKNBFCICCGNCPBNHBAOJMDDNLCGGMKM ( object sender , EventArgs e )
        {
        	CPDAEPHOGNLBDKAKMFCMMNMPOIOAODMPDEGF () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void LKBNDBHEDFEBOODJLPPDNBPGDAADCDHEDEFG ( object sender , EventArgs e )
        {
        	JAEKNJMBEPGMHHGFBDKMFEHHPAFPHNAGPJDK () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ICOBILDPPDNIINKAHMEGHFCDGKFOJFDGCIAF ( object sender , EventArgs e )
        {
        	KCHMKKFKMNJIOFPIDMFLMACHHAKLCEBGPMNG () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DIDAHFJMPIOHMJKBKHCCCIIBALKEGGMOFEBE ( object sender , EventArgs e )
        {
        	OBMHFMEDEAHBCPLAHAEIJOKFGCEGKDJODNBD () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ILLLNJGDPCPDCEAPIFEFIPDDBFHFPOMAFLKC ( object sender , EventArgs e )
        {
        	IJALGCJBPKIHBKNGMKNEDFCAICANGMNIGGHI () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DAAPEODKHFNJELMDEPHGMFIFEODDHEHDFLKC ( object sender , EventArgs e )
        {
        	NKGOGKAALLEDNHJDONIGNFLFMBOCNPLLFDJF () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void EGLGGKILAMLDGABDACMLJMPLELCLKILFJDKA ( object sender , EventArgs e )
        {
        	// Same action and settings as the handler above; keep the two in step.
        	NKDIKIHIEPGGHFDOMAKNJCNPOADLBNHMMIGC ( Common.UserSettings2DS ) ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void JAFPAPKIINMIKKIDCKEDBLDPGLHODDGJBKGE ( object sender , EventArgs e )
        {
        	NKGOGKAALLEDNHJDONIGNFLFMBOCNPLLFDJF () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void EICAEHPDGMAFFIOJMACHPDEAMBFHCCAKADKL ( object sender , EventArgs e )
        {
        	LEIBEGKJDGKKJADJPMCIFHHNECNBMMILCHIP () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void MCHBHMOHJCCOGJBAPLOLAHKGJOLECJBKLKEE ( object sender , EventArgs e )
        {
        	CAMBCFGLBEGGINJGJCEMIIHAAEKKGBIKENJA () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DMODKNIKACFNGAPMCIOGOBFEPFJGIPMAAPPA ( object sender , EventArgs e )
        {
        	CPDAEPHOGNLBDKAKMFCMMNMPOIOAODMPDEGF () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void LKGNJOAJPHIMEGBOHBGPHMJKEMMAMPMELMEE ( object sender , EventArgs e )
        {
        	JAEKNJMBEPGMHHGFBDKMFEHHPAFPHNAGPJDK () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void FHCNDPGBIOLIGPFIKCNNENAFONDNHOPIOIAD ( object sender , EventArgs e )
        {
        	KCHMKKFKMNJIOFPIDMFLMACHHAKLCEBGPMNG () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ONKHKJHAAFBNLLIKENBEKDGCOCAHCLKJEOKC ( object sender , EventArgs e )
        {
        	IJALGCJBPKIHBKNGMKNEDFCAICANGMNIGGHI () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DBOJHANFAHHADFLACCGAPBHAJHAPJLHPHMAA ( object sender , EventArgs e )
        {
        	GKBEFFHNCALHMFJGIMHPJJBBMCBJHKHNOGPM () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void GFCCHBLMDPIHHNMMKCDDDNHCEMJPNNBANMPB ( object sender , EventArgs e )
        {
        	EGHFFNONJPJPHNCLMDEDILBDKPOJIKIKGIIG () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void JCIMKDAENKAIFBJNPKHHOINBAOKOJFJHJDFO ( object sender , EventArgs e )
        {
        	JLKOJGKFHFHKGKOJFLMOIFCFIFBFKDHHKCOC () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void LDOKBIGNOGBCIFLLDOPEDOJPPAALLHBHGIPP ( object sender , EventArgs e )
        {
        	LIFPOEPEKGEBLJCKJDADCNDAGDLGBOAMPBDK () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void BNHEEOLIJNAHACLFLJDNJCLBFHPMLMJGLEMC ( object sender , EventArgs e )
        {
        	ODDCLPAEHHJJDPBPDDPBBCCCNMNPKBIBEBLN () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void IKOKEPMCPFDMCHGIFOOIDKMIIIMDLIPDLAPN ( object sender , EventArgs e )
        {
        	KJHGOOPEPGDLLHOOPNBNPDIFMJCILGODDCOB () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void EJABGPLBDLNJBMEEMEBFNAKCECAMMGOBMDFG ( object sender , EventArgs e )
        {
        	GLOEAIPKLGAGCABAGHJMOCABIEAOBMIOAEJP () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DEGFIMOIDHACGGECBDNGEMOBDNDPMBHEEKDF ( object sender , EventArgs e )
        {
        	NEKMCOFNOGDCIDNELACAMFMPAALDAHMICHBH () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DDGMDHDCOPCPHNHIOJAFOJLDOFKILKAAONKO ( object sender , EventArgs e )
        {
        	NKCOMNLDIMBPLINGPKOEAIJEDPMCLADIBBDF () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void CPFKOKKNKCLEOJGEPGCPGCCOHOBFDBMPFLKI ( object sender , EventArgs e )
        {
        	ODDCLPAEHHJJDPBPDDPBBCCCNMNPKBIBEBLN () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void OBJJEEHIGCIIBADKFBBBMCAOPJHGCHFDFPJH ( object sender , EventArgs e )
        {
        	KJHGOOPEPGDLLHOOPNBNPDIFMJCILGODDCOB () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void HNOGFOOCDLIIBFOFKAPHJIOOAOBGBELECMNB ( object sender , EventArgs e )
        {
        	GLOEAIPKLGAGCABAGHJMOCABIEAOBMIOAEJP () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void MCCDHOMMDAPKKJPHOHPHGHOAGFCJNLKIKFLC ( object sender , EventArgs e )
        {
        	NEKMCOFNOGDCIDNELACAMFMPAALDAHMICHBH () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void HNIAFGNCGNLHGIPIBOCLJDPOMBHDCPICNBIK ( object sender , EventArgs e )
        {
        	OLAGGBLKGCHGFKKFBNCHPKMIJAINEDHFNGEK () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void FJKMDKFANHLALNEPFNGIEOPGDENOHIGDLNHD ( object sender , EventArgs e )
        {
        	LPICJDGLDNDEEJNCFABHHMCDELJDONPKBAKH () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DLLJIDJPLCIAEIIFPDOHBAJCFAOJODKJKCBD ( object sender , EventArgs e )
        {
        	DLNAHDNAHGJBAEOHDFHIMKPJLMHNPPMNCMHI () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void HFAFGNHGFHFBGBPNJOAMIJOLOEBKMBHCJJHG ( object sender , EventArgs e )
        {
        	JDKEIGDDEIFOKHIINAIDIFNJOADBBKFHHDBN () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void FAFCNIDKKMKLOBGBBNLDPNKBDGMNAMHBACHP ( object sender , EventArgs e )
        {
        	// Differs from the next handler only in the first flag, false here and true there. The
        	// second flag is false in both.
        	LLCKNFGNDNEFAOCGPJGMKGKLMCPCMAGFLJIC ( false , false ) ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void IINKHLPGPDAIKABLMNCKNMEFENDKOMHHOAGL ( object sender , EventArgs e )
        {
        	// Same call as above with the first flag set to true.
        	LLCKNFGNDNEFAOCGPJGMKGKLMCPCMAGFLJIC ( true , false ) ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ANJFMFBDDIDMDEBKHEBLGICLGGCEJLIDENFK ( object sender , EventArgs e )
        {
        	NKCOMNLDIMBPLINGPKOEAIJEDPMCLADIBBDF () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void GIHDIFKENOPMBHGMHGJJEBPMENAAKIEBIKNB ( object sender , EventArgs e )
        {
        	// Three handlers lead to this one action. A change in behavior must be made in the
        	// method itself, not in only one handler.
        	ILNPODINPALKPECAECJEGPNDLBLJELAMMFMD () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void APDEPGNLBKMILINGJPGEOFHCDPEIKMKMFBKP ( object sender , EventArgs e )
        {
        	ILNPODINPALKPECAECJEGPNDLBLJELAMMFMD () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void EKJPGMHJLHEGKOPMLHGPMGKAAJJFOJHMFOLH ( object sender , EventArgs e )
        {
        	ILNPODINPALKPECAECJEGPNDLBLJELAMMFMD () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void HEABIKEAEANAOBIMEBBFNGPANAHNMIKIDPPI ( object sender , EventArgs e )
        {
        	GIELOONHGKEEAGMNAMDOHHIDFGBKBECPNAIH () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void BKDHLKBGEFBAMPHFIBJBGOANHMBCDHFFLLOG ( object sender , SpreadsheetGear.Windows.Forms.CellEndEditEventArgs e )
        {
            try
            {
                // Runs before the entry is read, so it happens for every finished edit, including
                // ones rejected below.
                BPNMPHNEHCLDBAMFGGDMNEOJDIIALADPCGAG () ;
                
                IRange activeCell = e.ActiveCell ;
                String s = e.Entry ;
                // Blank or whitespace-only entries are dropped before validation, so clearing a
                // cell never writes to the model. The check gets the same user settings as the
                // write below, so an entry is judged by the rules it will be written under.
                if ( ! String.IsNullOrWhiteSpace ( s ) && SpreadsheetFunctions.JGFFDMKBOOEAHHGPCDMBOJDCJECNMFAFJMHL ( activeCell , s , Common.UserSettings2DS ) )
                {
                    // The model is written first and the cell is queued only after that. If the
                    // write throws, the catch skips the enqueue and timer start, so no refresh is
                    // scheduled for a value that never reached the model.
                    ParameterTableFunctions.APECFIAMKEDBGMMHHFPDDNNNDAOLFGDMPHHJ ( activeCell , s , Common.UserSettings2DS ) ;
                    // Cells are queued, not refreshed here, so several quick edits can share one
                    // timer tick. The same cell can be queued more than once if it is edited again
                    // before the tick.
                    LKIGHBAEAELHAPKKCGIJBFJOLLLHHJLOONMK.Enqueue ( activeCell ) ;
                    // Starting a timer that is already running leaves it running, so later edits
                    // join the pending batch.
                    OOFONOBIKJHINMNCBFBPNFFGJOIMACEIIDHO.Start () ;
                }
            }
            catch ( Exception except )
            {
                // Errors while editing are reported with the form as owner instead of being
                // rethrown, so one bad entry does not end the session.
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI ( except , "LMNLPGEFAOMEHMMNDOOHJLFNHMJOBBBNLABJ" , this ) ;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void BJGJEAMGBPIEADPPMNCALHLFEKKINJAJKLBD ( object sender , EventArgs e )
        {
            try
            {
                // Close raises FormClosing, so this command follows the same hide-or-close rule as
                // the window's own close button.
                Close () ;
            }
            catch ( Exception except )
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI ( except , "LGHLINADPFDNAOBFLJPDLEHOBPBBLHNCANOI" , this ) ;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void JDKLIFMNPDJLLLCPNKFFJDLBLMEBINANLNHJ ( object sender , FormClosingEventArgs e )
        {
            try
            {
                // Runs on every close attempt, before the decision below, so it happens whether
                // the window ends up hidden or really closed.
                HPJHGKAGNEBBDAHGDNJIFBIOMPKJCPIFEBMP () ;
                // Unless this check allows a real close, the close is cancelled and the window is
                // only hidden. Its state, and any pending refresh queue, stay for the next time it
                // is shown.
                if ( ! KCJPPHLNDKPDCPAIHOPHEOJGEAMCPEOJPAKG () )
                {
                    // Cancel must be set inside the FormClosing handler. Setting it later would
                    // not stop the form from being destroyed.
                    e.Cancel = true ;
                    Hide () ;
                }
            }
            catch ( Exception except )
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI ( except , "EFDCINCEGMPIGENLEAKMGFGGJLGIADCEANKN" , this ) ;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void EAEHKPBHCHDCMHDDCBGGBNKOOPFAGIHKJDAC ( object sender , EventArgs e )
        {
            try
            {
                // With an empty queue this only clears and stops the timer. A stray tick after the
                // queue has been drained does nothing harmful.
                if ( LKIGHBAEAELHAPKKCGIJBFJOLLLHHJLOONMK.Count > 0 )
                {
                    // The queue is only enumerated here, not dequeued. Items stay in it until the
                    // Clear below.
                    foreach ( IRange range in LKIGHBAEAELHAPKKCGIJBFJOLLLHHJLOONMK )
                    {
                        // Each queued cell is refreshed in the order it was edited. A cell queued
                        // twice is refreshed twice.
                        SpreadsheetFunctions.DPLBKCPOIPBCKLBDFGODIFKKALNIJHEIKPHM ( range ) ;
                    }
                }
                // Clear and Stop run only after every range refreshed. If a refresh throws, the
                // catch is reached with the queue intact and the timer still running, so the whole
                // batch is tried again on the next tick.
                LKIGHBAEAELHAPKKCGIJBFJOLLLHHJLOONMK.Clear () ;
                // Stopping here means the timer runs only while edits are pending. The next
                // accepted edit starts it again.
                OOFONOBIKJHINMNCBFBPNFFGJOIMACEIIDHO.Stop () ;
            }
            catch ( Exception except )
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI ( except , "JIJKAMFIEIAOGJEELOABNDIKNNAFBCFHGALL" , this ) ;
            }
        }
        
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose ( bool disposing )
        {
            // This owned object is released only on an explicit Dispose, not from the finalizer
            // path. The null check covers a form disposed before it was created.
            if ( disposing && this.OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null )
            {
                this.OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose ( ) ;
            }
            // The base call must always run so the designer components and window handle are
            // released too.
            base.Dispose ( disposing ) ;
        }
    }
}
