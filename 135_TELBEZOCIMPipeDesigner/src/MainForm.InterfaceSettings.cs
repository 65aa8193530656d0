/*
 * Restores the main window's placement and its design, rule and cover options from the shared
 * UserSettings object, and later writes them back to it; it also opens the user guide and the
 * About dialog. InitializeUserInterface sets FIHHDANHMLBEBODJHDPFDFJDOMFPNDFIKMNG for the whole
 * restore and clears it in finally, and sets PJCNONEPMCINAABNGPGMBCOKIOFOFJGGMHAD only around the
 * method lists and constant values. The chosen structure, pipe, design and constant methods travel
 * through static fields on MainForm. SaveSettingsToUserConfiguration reads those static fields
 * back rather than the controls, except for the two constant values and the cover text. The save
 * runs between GetLock and ReleaseLock on HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.Util;
using TELBEZO.Products.Data;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Analytics.Client;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipeDesigner
{
    internal partial class MainForm : Form
    {
        
        /// <summary>
        /// Each branch below pairs a control state with a static MainForm field, so the controls
        /// and the statics that the save reads start out matching.
        /// </summary>
        private void InitializeUserInterface()
        {
            try
            {
                // This flag stays true until the finally block, whether the restore completes or
                // falls into the catch.
                FIHHDANHMLBEBODJHDPFDFJDOMFPNDFIKMNG = true;

                // When remembering is off, the saved bounds are ignored and the window opens at
                // (200,200) with its default size.
                if ( UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().RememberLastWindowSizeAndPosition )
                {
                    Point savedPosition = UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().MainFormWindowPosition;
                    Size savedSize      = UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().MainFormWindowSize;

                    // The check only applies on a single monitor. For example, with a working area
                    // 1920 wide, a saved X of 2000 counts as off screen. A saved X of -900 with
                    // width 800 gives -100 < 0, which also counts. With two or more monitors the
                    // bounds are never treated as off screen here.
                    bool isOffScreen = Screen.AllScreens.Length == 1 &&
                                       Screen.PrimaryScreen != null &&
                                       ( savedPosition.X > Screen.PrimaryScreen.WorkingArea.Width ||
                                         savedPosition.X + savedSize.Width < 0 );

                    if ( isOffScreen )
                    {
                        // Only the location is reset here; the saved size is not applied in this
                        // case.
                        this.Location = new Point( 200, 200 );
                    }
                    else
                    {
                        // Save the window position and size.
                        if ( savedPosition.X != 0 || savedPosition.Y != 0 )
                        {
                            // A saved position of exactly (0,0) is treated as "nothing stored" and
                            // leaves the current location. A position such as (0,5) is still
                            // applied.
                            this.Location = savedPosition;
                        }

                        if ( savedSize.Width != 0 || savedSize.Height != 0 )
                        {
                            // A saved size of (0,0) leaves the form's designed size in place.
                            this.Size = savedSize;
                        }
                    }
                }
                else
                {
                    this.Location = new Point( 200, 200 );
                }

                // The rule-checking flag goes to a static field, and the two check boxes follow
                // the structure and pipe rule options.
                MainForm.KJDDMALGBNLKJCAMBFNANJGEKJIDNDLPFABM = UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CheckRuleViolations;
                this.BAGKHALLDOCIAAEHOJJIBIODNKFNIPHOCIGI.Checked = UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ApplyRulesOnStructures;
                this.GJNEOCOPNOADIODIKPPENNFOPDBAOINAILHH.Checked = UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ApplyRulesOnPipes;

                decimal minCover;
                // The stored MinCover is formatted to text and parsed back. If that text does not
                // parse, the stored value is replaced by 4.0, so the text box below shows "4.0".
                if ( !decimal.TryParse( UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.MinCover.ToString(), out minCover ) )
                {
                    UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.MinCover = 4.0m;
                }

                // The save later parses this text back with decimal.Parse, so it must hold a
                // number for that step to succeed.
                this.IKNCHGJBMGIMDKMJCMNCHAKDPJOBLOLOFEGP.Text = UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.MinCover.ToString();

                // This flag is set only while the method lists and constant values are assigned,
                // and it is cleared before the design-method radio buttons are set.
                this.PJCNONEPMCINAABNGPGMBCOKIOFOFJGGMHAD = true;

                // Any stored value other than StructureInvert maps to StructureSump.
                if ( UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedStructureMethod == StructureMethod.StructureInvert )
                {
                    this.FNPJBBICLKJFANIGGEBPIIIFLPAGBPEMHLPL.SelectedItem = "";
                    MainForm.JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE = StructureMethod.StructureInvert;
                }
                else
                {
                    this.FNPJBBICLKJFANIGGEBPIIIFLPAGBPEMHLPL.SelectedItem = "";
                    MainForm.JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE = StructureMethod.StructureSump;
                }

                // Anything other than PipeInvert, PipeCrown or PipeTop falls through to the last
                // branch and is stored as PipeInvert.
                if ( UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedPipeMethod == PipeMethod.PipeInvert )
                {
                    this.IBNFIFPLCCNODNBEDABCIEBAFLPBGDIKHION.SelectedItem = "";
                    MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO = PipeMethod.PipeInvert;
                }
                else if ( UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedPipeMethod == PipeMethod.PipeCrown )
                {
                    this.IBNFIFPLCCNODNBEDABCIEBAFLPBGDIKHION.SelectedItem = "";
                    MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO = PipeMethod.PipeCrown;
                }
                else if ( UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedPipeMethod == PipeMethod.PipeTop )
                {
                    this.IBNFIFPLCCNODNBEDABCIEBAFLPBGDIKHION.SelectedItem = "";
                    MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO = PipeMethod.PipeTop;
                }
                else
                {
                    this.IBNFIFPLCCNODNBEDABCIEBAFLPBGDIKHION.SelectedItem = "";
                    MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO = PipeMethod.PipeInvert;
                }

                // The two check boxes are set as an opposite pair. An unrecognised constant method
                // selects the same pair as DropConstant.
                if ( UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedConstantMethod == ConstantMethod.DropConstant )
                {
                    this.HFOGEBDEKFMOFFGJEPINFIIEEEAINECIONLM.Checked = true;
                    this.GEHCAMAAJMPIPECPMPOLCMBJCNPNGNONHAIG.Checked = false;
                }
                else if ( UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedConstantMethod == ConstantMethod.FactorConstant )
                {
                    this.HFOGEBDEKFMOFFGJEPINFIIEEEAINECIONLM.Checked = false;
                    this.GEHCAMAAJMPIPECPMPOLCMBJCNPNGNONHAIG.Checked = true;
                }
                else
                {
                    this.HFOGEBDEKFMOFFGJEPINFIIEEEAINECIONLM.Checked = true;
                    this.GEHCAMAAJMPIPECPMPOLCMBJCNPNGNONHAIG.Checked = false;
                }

                // If either assignment throws, control passes to the catch, which writes 0.10 and
                // 0.80 instead.
                this.NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Value = UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().DropConstant;
                this.OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Value = UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().FactorConstant;

                this.PJCNONEPMCINAABNGPGMBCOKIOFOFJGGMHAD = false;

                // The initial value of SelectedDesignMethod should be what the user
                // last selected via the radio buttons, as reported by UserSettings.
                if ( UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedDesignMethod == DesignMethod.SlopesMatchCrowns )
                {
                    this.BFFHIFAIBOAPKHLPPFNIOFKGBNDAAFEHLNKE.Checked = true;
                    this.KGIAIBGADKECAJCMBMLDKBCMEANCOGEEIOOE.Checked = false;
                    this.EBDMAAODIGKLCELFLLMNDPKONOBMCAFPKOIO.Checked = false;
                    this.HGBCHMNOIGILKKHCNALKPOGDEJBJCEGIIJCG.Checked = true;
                    // These chained assignments set Enabled on three controls at once, right to
                    // left. This branch and the default branch enable all six controls, and
                    // Elevations disables them.
                    this.BAFFLFJDALMDCMDIFFOFPMBOFNAHPHAAAFOM.Enabled = this.FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB.Enabled = this.HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF.Enabled = true;
                    this.CJIKCCEFHNODAPBHHNICGHGDGPBAKJJHDHCG.Enabled = this.BAGKHALLDOCIAAEHOJJIBIODNKFNIPHOCIGI.Enabled = this.GJNEOCOPNOADIODIKPPENNFOPDBAOINAILHH.Enabled = true;
                }
                else if ( UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedDesignMethod == DesignMethod.Elevations )
                {
                    // Elevations is the only stored design method that disables the six controls,
                    // including the two rule check boxes restored above.
                    this.BFFHIFAIBOAPKHLPPFNIOFKGBNDAAFEHLNKE.Checked = false;
                    this.KGIAIBGADKECAJCMBMLDKBCMEANCOGEEIOOE.Checked = true;
                    this.HGBCHMNOIGILKKHCNALKPOGDEJBJCEGIIJCG.Checked = false;
                    this.EBDMAAODIGKLCELFLLMNDPKONOBMCAFPKOIO.Checked = true;
                    this.BAFFLFJDALMDCMDIFFOFPMBOFNAHPHAAAFOM.Enabled = this.FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB.Enabled = this.HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF.Enabled = false;
                    this.CJIKCCEFHNODAPBHHNICGHGDGPBAKJJHDHCG.Enabled = this.BAGKHALLDOCIAAEHOJJIBIODNKFNIPHOCIGI.Enabled = this.GJNEOCOPNOADIODIKPPENNFOPDBAOINAILHH.Enabled = false;
                }
                else
                {
                    // Reached for any stored design method other than SlopesMatchCrowns and
                    // Elevations; all six controls stay enabled.
                    this.BFFHIFAIBOAPKHLPPFNIOFKGBNDAAFEHLNKE.Checked = true;
                    this.KGIAIBGADKECAJCMBMLDKBCMEANCOGEEIOOE.Checked = false;
                    this.EBDMAAODIGKLCELFLLMNDPKONOBMCAFPKOIO.Checked = false;
                    this.EBDMAAODIGKLCELFLLMNDPKONOBMCAFPKOIO.Checked = true;
                    this.HGBCHMNOIGILKKHCNALKPOGDEJBJCEGIIJCG.Checked = false;
                    this.BAFFLFJDALMDCMDIFFOFPMBOFNAHPHAAAFOM.Enabled = this.FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB.Enabled = this.HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF.Enabled = true;
                    this.CJIKCCEFHNODAPBHHNICGHGDGPBAKJJHDHCG.Enabled = this.BAGKHALLDOCIAAEHOJJIBIODNKFNIPHOCIGI.Enabled = this.GJNEOCOPNOADIODIKPPENNFOPDBAOINAILHH.Enabled = true;
                }
            }

            // If the stored settings cannot be applied, fall back to the defaults.
            catch
            {
                // This writes SlopesMatchInverts into the settings object itself, not only into
                // the controls. The catch does not reassign JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE
                // or KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO, so those keep whatever the try block
                // set before it failed.
                UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedDesignMethod = DesignMethod.SlopesMatchInverts;
                this.BFFHIFAIBOAPKHLPPFNIOFKGBNDAAFEHLNKE.Checked = true;
                this.KGIAIBGADKECAJCMBMLDKBCMEANCOGEEIOOE.Checked = false;
                this.EBDMAAODIGKLCELFLLMNDPKONOBMCAFPKOIO.Checked = false;
                this.EBDMAAODIGKLCELFLLMNDPKONOBMCAFPKOIO.Checked = true;
                this.HGBCHMNOIGILKKHCNALKPOGDEJBJCEGIIJCG.Checked = false;
                this.HFOGEBDEKFMOFFGJEPINFIIEEEAINECIONLM.Checked = true;
                this.GEHCAMAAJMPIPECPMPOLCMBJCNPNGNONHAIG.Checked = false;
                // These are the fallback values: 0.10 for the drop constant and 0.80 for the
                // factor constant. Rule checking is switched on.
                this.NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Value = 0.10m;
                this.OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Value = 0.80m;
                this.FNPJBBICLKJFANIGGEBPIIIFLPAGBPEMHLPL.SelectedItem = "";
                this.IBNFIFPLCCNODNBEDABCIEBAFLPBGDIKHION.SelectedItem = "";
                MainForm.KJDDMALGBNLKJCAMBFNANJGEKJIDNDLPFABM = true;
                this.BAFFLFJDALMDCMDIFFOFPMBOFNAHPHAAAFOM.Enabled = this.FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB.Enabled = this.HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF.Enabled = true;
                this.CJIKCCEFHNODAPBHHNICGHGDGPBAKJJHDHCG.Enabled = this.BAGKHALLDOCIAAEHOJJIBIODNKFNIPHOCIGI.Enabled = this.GJNEOCOPNOADIODIKPPENNFOPDBAOINAILHH.Enabled = true;
            }

            finally
            {
                // Running in finally guarantees the flag is cleared even when the catch block
                // itself throws.
                FIHHDANHMLBEBODJHDPFDFJDOMFPNDFIKMNG = false;
            }
        }

        /// <summary>
        /// Every write sits inside the Normal window-state check. While the form is minimized or
        /// maximized, nothing is saved, neither the bounds nor the design options.
        /// </summary>
        private void SaveSettingsToUserConfiguration()
        {
            try
            {
                // ReleaseLock in the finally block runs on every path out of the try, including
                // when an assignment throws.
                MainForm.HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.GetLock();

                if ( WindowState == FormWindowState.Normal )
                {

                    // Save the window position and size.
                    UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().MainFormWindowPosition = this.Location;
                    // Bounds are taken only in Normal state, so the restored size is never a
                    // maximized or minimized one.
                    UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().MainFormWindowSize = this.Size;


                    // SelectedDesignMethod could be changed in the click event of 
                    // the radio buttons, but we don't want that value to be 
                    // saved to user configuration. In case the user moves the 
                    // window or changes the number in NumericUpDown, we need to 
                    // revert SelectedDesignMethod to what the user selected via the 
                    // radio control.
                    UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedDesignMethod = MainForm.CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM;
                    // Both this and the design-method line read the static fields, not the radio
                    // buttons. The constant and structure/pipe method lines below work the same
                    // way.
                    UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedConstantMethod = MainForm.BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF;
                    UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().DropConstant = this.NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Value;
                    UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().FactorConstant = this.OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Value;
                    UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedStructureMethod = MainForm.JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE;
                    UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().SelectedPipeMethod = MainForm.KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO;
                    UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CheckRuleViolations = MainForm.KJDDMALGBNLKJCAMBFNANJGEKJIDNDLPFABM;
                    // If the cover text is not a number, Parse throws. The empty catch then
                    // swallows the exception, the assignments above stay stored, and the call
                    // below is skipped.
                    UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().CoverSettings.MinCover = decimal.Parse( this.IKNCHGJBMGIMDKMJCMNCHAKDPJOBLOLOFEGP.Text );

                    // KOPIJANCBIKBADJKCGDOPOHDNAELKDKKBEEP is only called when the static flag is
                    // false and every assignment above succeeded.
                    if ( !MainForm.JKLMMMDCEIALOFGFKGDBEPNMNFAFGNCKPAFF )
                    {
                        KOPIJANCBIKBADJKCGDOPOHDNAELKDKKBEEP();
                    }
                }
            }
            catch
            {
            }

            finally
            {
                // Releases the lock taken at the top of the try, on success and failure alike.
                MainForm.HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ReleaseLock();
            }
        }

        /// <summary>
        /// Opens the PipeDesigner help topic.
        /// </summary>
        private void OpenHelpTopic()
        {
            // The same Common call supplies the location passed to the About dialog.
            string userGuideLocation = Common.HFEGEAADEPLBBBODPMNEBLPOCJDHABFIEECH();

            // The form is passed along with the location.
            UserGuideFunctions.ShowUserGuide( userGuideLocation, this );
        }

        /// <summary>
        /// Displays the About dialog box.
        /// </summary>
        private void DisplayAboutForm()
        {
            // The empty default is always overwritten two statements later by the value from the
            // Common object.
            string latestInstallerDownloadUrl = string.Empty;

            // Both URLs come from the object returned by the same Common method, called once for
            // each URL.
            string buyNowUrl = Common.HOINKKAKNEJBBHMDHKPDKJCNCOCEJFAPDJHP().GetBuyNowUrl();

            latestInstallerDownloadUrl = Common.HOINKKAKNEJBBHMDHKPDKJCNCOCEJFAPDJHP().GetLatestInstallerDownloadUrl();


            // The six Common values, the running assembly, the two URLs and the two Language
            // messages are passed in the order of the AboutFormData constructor. ProductFamily is
            // then set to Standard by the object initializer.
            AboutFormData aboutFormData = new AboutFormData( Common.BEEMGJBABEEKNPLLACJJBIJPBPOGHEGPDGHE(), 
                                                             Common.KPGDDHEAPFGNICAIDJEGKKGLFKKENACFPCLA(),
                                                             Common.NDKADGDIGOMODIKHIPJCJDKCIKMHJCCLBPID(),
                                                             Common.IJJHPCBOFCFHOGMJMBHPEIHAACFEMNCAJJOA(),
                                                             Common.GKAHAPAKBFLOMCGDMCPJAJEOFDFGPJLCDNHK(),
                                                             Common.HFEGEAADEPLBBBODPMNEBLPOCJDHABFIEECH(),
                                                             Assembly.GetExecutingAssembly(),
                                                             latestInstallerDownloadUrl,
                                                             buyNowUrl,
                                                             Language.MSG1_PRODUCT_INFORMATION,
                                                             Language.MSG2_IMPORTANT_INFORMATION )
                                                             {
                                                                ProductFamily = ProductFamily.Standard
                                                             };

            // ShowDialog is modal with this form as owner, so the method returns only after the
            // About box is closed.
            new AboutForm( aboutFormData ).ShowDialog( this );
        }
    }
}
