/*
 * Handles the button, drop-down and tab events of the layout-creation wizard, passing each user
 * action to ControlsHelpers, SheetGenerator, Layouts or TemplateEditorForm. Most handlers wrap one
 * helper call in try/catch and send any exception to Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI
 * with a message id and this form as owner, while the close, row-check, list-check and enable
 * handlers drop exceptions silently. The tab-selection handler acts as the gate into page 1: it
 * reads the current settings, checks the alignment and the needed print-area blocks, collects
 * polylines into the grid, and cancels the page change on any failure. The grid it fills is the
 * one the row-check buttons later tick and untick.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using AutoCADApplication = Autodesk.AutoCAD.ApplicationServices.Application;
using AutoCADException = Autodesk.AutoCAD.Runtime.Exception;
using Civil3DApplication = Autodesk.Civil.ApplicationServices.CivilApplication;
using TELBEZO.Licensing.Client;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.CIM.SheetGenerator;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class CreateLayoutsForm : Form, ISheetGeneratorForm
    {
        /// <summary>
        /// Opens help through ControlsHelpers; an exception is reported through Common with this
        /// form as owner, so the wizard stays open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HelpButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.IAGDAILGFONLEKKFBMKFLICIPGFNGPNJHBLN();
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20514), this);
            }
        }

        /// <summary>
        /// Closes the wizard; an exception raised while closing is dropped and the form is left as
        /// it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseButton_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Finishing takes two steps: the check on FJINHDOGFKOHCCFPAPABEKHAEGPGHONLKODG must return
        /// true before LPJGLPHIFCMJOJEKEMFOGNPLBNHEKMHKNNND runs, so a false result leaves the
        /// wizard open and does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FinishButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (FJINHDOGFKOHCCFPAPABEKHAEGPGHONLKODG.NEADGHCDOFADJJMPELMIGHHGHLPKALJJFIKP())
                {
                    LPJGLPHIFCMJOJEKEMFOGNPLBNHEKMHKNNND();
                }
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27156), this);
            }
        }

        /// <summary>
        /// Passes this form and MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL to the helper in one call,
        /// with failures reported under their own message id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectObjectButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.BBPHONDMHPJILHDFPMGCHIBDDFHCHBBHEBBE(this, MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL);
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27224), this);
            }
        }

        /// <summary>
        /// One click handler serves two pick buttons and uses the sender's identity to choose the
        /// target combo: BJGFMEGFJKDHLDKNGOHLLCIGDHCIBONGFJEL fills
        /// FKLLCODDJPKMKNBBOONICKCECJAEPFGGGLJM and GNNHJELGABIGLLCPOKPMILIHPDPHHDNMAFPP fills
        /// JKLHJOAKOBCPKMEGAFDBPHLEANLONNBCJNNL. Any other sender does nothing. Both calls pass
        /// true, while PickLayerButton_Click passes false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PickBlockButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (Object.ReferenceEquals(sender, BJGFMEGFJKDHLDKNGOHLLCIGDHCIBONGFJEL))
                {
                    ControlsHelpers.CECEBMGLGECOAFFMMHOFAGEJBPONIGOAFMEP(this, FKLLCODDJPKMKNBBOONICKCECJAEPFGGGLJM, true);
                }
                else if (Object.ReferenceEquals(sender, GNNHJELGABIGLLCPOKPMILIHPDPHHDNMAFPP))
                {
                    ControlsHelpers.CECEBMGLGECOAFFMMHOFAGEJBPONIGOAFMEP(this, JKLHJOAKOBCPKMEGAFDBPHLEANLONNBCJNNL, true);
                }
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27268), this);
            }
        }

        /// <summary>
        /// Refills its combo through the helper just before the list opens, so the items match the
        /// drawing at that moment; the next two handlers and TitleBlockComboBox_DropDown do the
        /// same for their own combos and report failures under the same message id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FirstBlockComboBox_DropDown(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.EDFAPKMMLHBIECGJBPBFOANDAEBNABIONLCJ(this, GNLLNEOJMLMFENICNGOGIOIPDEAJKPFJNBJB, true);
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27334), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SecondBlockComboBox_DropDown(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.EDFAPKMMLHBIECGJBPBFOANDAEBNABIONLCJ(this, BNHGPBMADOINNPDHNDNIALBJAFHOKOBGCHNG, true);
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27334), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThirdBlockComboBox_DropDown(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.EDFAPKMMLHBIECGJBPBFOANDAEBNABIONLCJ(this, EKFJFAHCBGEPBMDCNBMLMJAOIBNKGLOHHMOK, true);
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27334), this);
            }
        }

        /// <summary>
        /// Does its work only when the target tab index is 1; moves to any other page pass through
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WizardTabs_Selecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                if (e.TabPageIndex == 1)
                {
                    // The label text depends only on whether ABIKFMFGCACIIHJPPKPPEOFJNOKKJAJJCLHA
                    // is checked.
                    NDMIDEBKPLCHDGOGPDAPKJMHMDMHJGINMOGI.Text = (ABIKFMFGCACIIHJPPKPPEOFJNOKKJAJJCLHA.Checked) ? (fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27456)) : (fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27372));
                    // The grid is emptied before any check runs, so a cancelled move leaves it
                    // empty rather than holding rows from an earlier visit.
                    LPHFFCOGNEHAAMFLIBHLCJEAAIKINFFECPLJ.Rows.Clear();
                    GeneralSettings generalSettings;
                    // Reads the settings from the form; the out value carries the plan and profile
                    // print-area block names used by the layout lookup and block checks below.
                    CreateLayoutsSettings settings = GJCIFOPLKCOFDDHGMNFPPKAEFJOFHGNNHGOM(out generalSettings);
                    Civil3DAlignment alignment = SheetGenerator.OIAKFBGKLJIAHACMDGDPELLHCOMGEPPHPDJP(Document.Database, settings.AlignmentName);
                    // Fills DOMBJGMLGCDKHPJHGKGPDDOLLMCFOELHLJFO with the
                    // PMKIDPEGEJFMODLAJJHALFNAKJEEHMIBHBMF value of each layout found for the two
                    // block names. This runs before the alignment check, so the combo is refilled
                    // even when the move is later cancelled.
                    ControlsHelpers.BLOHBNOMEFLJLLPIKJNEPGCAPDEFEOPAKDBJ(DOMBJGMLGCDKHPJHGKGPDDOLLMCFOELHLJFO, Layouts.GOHDLPPHMJMCILOPPLJOHEGOCPOOFKACPMFE(Document.Database, generalSettings.PlanPrintAreaBlockName, generalSettings.ProfilePrintAreaBlockName).Select(layout => layout.PMKIDPEGEJFMODLAJJHALFNAKJEEHMIBHBMF).ToList(), false);
                    // A missing alignment stops here: the message is shown and e.Cancel keeps the
                    // user on the current page.
                    if (alignment == null)
                    {
                        Common.PKBCDEGBBDALIKJHFIFEAOFPACMNGOBKPNJE(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(18044), true);
                        e.Cancel = true;
                        return;
                    }
                    // Both blocks are looked up by name even when the sheet kind needs only one.
                    // Example: with PlanOnly set and no plan block, the first clause is true and
                    // the move is cancelled. With PlanOnly set and no profile block, the second
                    // clause is false because PlanOnly is set, so the move goes on.
                    AutoCADBlockDefinition planBlock = SheetGenerator.ENCPGIHGAAEKOPBJEOBBOCPDOCADBGDNNNDE(Document.Database, generalSettings.PlanPrintAreaBlockName);
                    AutoCADBlockDefinition profileBlock = SheetGenerator.ENCPGIHGAAEKOPBJEOBBOCPDOCADBGDNNNDE(Document.Database, generalSettings.ProfilePrintAreaBlockName);
                    // Each print-area block the sheet kind uses must exist. A missing one blocks
                    // the page change.
                    if ((planBlock == null && !settings.ProfileAndProfile && !settings.ProfileOnly) ||
                        (profileBlock == null && !settings.PlanAndPlan && !settings.PlanOnly))
                    {
                        Common.PKBCDEGBBDALIKJHFIFEAOFPACMNGOBKPNJE(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27534), true);
                        e.Cancel = true;
                        return;
                    }
                    // Polylines are collected from the database using both setting objects; an
                    // empty list cancels the move with a two-part message separated by a blank
                    // line.
                    List<SheetGeneratorPolyline> polylines = SheetGenerator.LILGCPOENFKCCBNMGJJMEHEHEJAAKPGNFOIC(Document.Database, generalSettings, settings);
                    if (polylines.Count == 0)
                    {
                        Common.PKBCDEGBBDALIKJHFIFEAOFPACMNGOBKPNJE(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27602) + Environment.NewLine + Environment.NewLine + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27754), true);
                        e.Cancel = true;
                        return;
                    }
                    foreach (SheetGeneratorPolyline polyline in polylines)
                    {
                        // Each row holds the polyline object itself in the first cell and true in
                        // the second, so every new row starts ticked, followed by the two values
                        // read from the polyline.
                        LPHFFCOGNEHAAMFLIBHLCJEAAIKINFFECPLJ.Rows.Add(new object[]
                        {

                            polyline, true, polyline.PBLLINBPCBDPHDGEHPKPEMOKHHJBBHIECLBP(), polyline.GLEEKAGCINDAGNMNNPOPJPKGNODJGHNPDCML().AAFEADLBHAPJINOHCCLIFPOPMLJJGMOMBAJA
                        });
                    }
                    // Rows are ordered ascending by the CGHOIAOMGHJAHGBFMJJBDHEECLHLBIBCGEBN
                    // column after all polylines are added.
                    LPHFFCOGNEHAAMFLIBHLCJEAAIKINFFECPLJ.Sort(CGHOIAOMGHJAHGBFMJJBDHEECLHLBIBCGEBN, ListSortDirection.Ascending);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception also cancels the move. Only ex.Message is shown here, while the
                // other handlers pass the whole exception to
                // Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI.
                e.Cancel = true;
                Common.PKBCDEGBBDALIKJHFIFEAOFPACMNGOBKPNJE(ex.Message, true);
            }
        }

        /// <summary>
        /// The tick and untick buttons share this handler: EOEDOMPDOMNOACBPJABPKOMKAIEMEHEJILIA as
        /// sender sets the cells to true, and any other sender sets them to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckRowsButton_Click(object sender, EventArgs e)
        {
            try
            {
                bool check = Object.ReferenceEquals(sender, EOEDOMPDOMNOACBPJABPKOMKAIEMEHEJILIA);
                // Only a selection of two or more rows narrows the change. Example: with 3 of 10
                // rows selected, 3 cells change; with 1 or 0 selected, all 10 change. The cell is
                // found by the name of column KNCJOJHOBMIJKMLGGGOGDMPGADJGNGBCEFNN.
                if (LPHFFCOGNEHAAMFLIBHLCJEAAIKINFFECPLJ.SelectedRows.Count > 1)
                {
                    foreach (var row in LPHFFCOGNEHAAMFLIBHLCJEAAIKINFFECPLJ.SelectedRows)
                    {
                        (row as DataGridViewRow).Cells[KNCJOJHOBMIJKMLGGGOGDMPGADJGNGBCEFNN.Name].Value = check;
                    }
                }
                else
                {
                    foreach (var row in LPHFFCOGNEHAAMFLIBHLCJEAAIKINFFECPLJ.Rows)
                    {
                        (row as DataGridViewRow).Cells[KNCJOJHOBMIJKMLGGGOGDMPGADJGNGBCEFNN.Name].Value = check;
                    }
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSettingsButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The file filter comes from a stored string; only an OK result passes the chosen
                // path to OPIMFFAGNJJEPMMNNJBIIIPJCGDNGNJNBDAG, so cancelling the dialog changes
                // nothing.
                OpenFileDialog dialog = new OpenFileDialog()
                {

                    Filter = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28336)
                };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    OPIMFFAGNJJEPMMNNJBIIIPJCGDNGNJNBDAG(dialog.FileName);
                }
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28398), this);
            }
        }

        /// <summary>
        /// Calls EnableControls(true) on whatever event it is attached to, so the enabled state of
        /// the controls is worked out again after that change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnableControlsHandler(object sender, EventArgs e)
        {
            try
            {
                EnableControls(true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The editor is seeded with the current text of KGMFJAMDMBKDNOGDMPEOELFLGGHBABGECEOL and
        /// shown with this form as owner. The text is replaced with the editor's result only on OK;
        /// any other result leaves it unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditFirstTemplateButton_Click(object sender, EventArgs e)
        {
            try
            {
                TemplateEditorForm editor = new TemplateEditorForm();
                editor.ENEPEEKPAPMKHMBIOMGKMLECPNEILKGOFAFC(KGMFJAMDMBKDNOGDMPEOELFLGGHBABGECEOL.Text);
                if (editor.ShowDialog(this) == DialogResult.OK)
                {
                    KGMFJAMDMBKDNOGDMPEOELFLGGHBABGECEOL.Text = editor.FBDADNGDJJENKGMIIKNMHCBGNIHDCALHKMOD();
                }
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28450), this);
            }
        }

        /// <summary>
        /// Works like the first template button but for LPLODNPKECEEGNBOMBEAANPFGLEPMOMICPNN, and
        /// uses the same message id on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditSecondTemplateButton_Click(object sender, EventArgs e)
        {
            try
            {
                TemplateEditorForm editor = new TemplateEditorForm();
                editor.ENEPEEKPAPMKHMBIOMGKMLECPNEILKGOFAFC(LPLODNPKECEEGNBOMBEAANPFGLEPMOMICPNN.Text);
                if (editor.ShowDialog(this) == DialogResult.OK)
                {
                    LPLODNPKECEEGNBOMBEAANPFGLEPMOMICPNN.Text = editor.FBDADNGDJJENKGMIIKNMHCBGNIHDCALHKMOD();
                }
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28450), this);
            }
        }

        /// <summary>
        /// Refills the title-block combo just before its list opens, as the block drop-downs do.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TitleBlockComboBox_DropDown(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.EDFAPKMMLHBIECGJBPBFOANDAEBNABIONLCJ(this, EKKJJCOCFDMDDKAHLNPLAOCAPPBJJIBBJGPP, true);
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(27334), this);
            }
        }

        /// <summary>
        /// On a new title-block choice, the block definition is found by the combo text. The list
        /// built from its LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO fills three combos with the same
        /// items, and a fourth combo is filled from a second SheetGenerator call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TitleBlockComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                AutoCADBlockDefinition blockDefinition = SheetGenerator.ENCPGIHGAAEKOPBJEOBBOCPDOCADBGDNNNDE(Document.Database, EKKJJCOCFDMDDKAHLNPLAOCAPPBJJIBBJGPP.Text);
                List<string> attributes = SheetGenerator.INBPFPNFIDJJBLEDMJFOGCBMGCKMAPNMAIJJ(Document, blockDefinition.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO);
                ControlsHelpers.BLOHBNOMEFLJLLPIKJNEPGCAPDEFEOPAKDBJ(MBPINDJMLHDGHHFGOFOHNLFFKAIMDLKLEINC, attributes, true);
                ControlsHelpers.BLOHBNOMEFLJLLPIKJNEPGCAPDEFEOPAKDBJ(LIANBACMIKAEMKBBPECBIELLNLAOGFPDDLAN, attributes, true);
                ControlsHelpers.BLOHBNOMEFLJLLPIKJNEPGCAPDEFEOPAKDBJ(CFBECBINNDPNLLNMAMDOBCBLAINIBHFIBPDF, attributes, true);
                // The document lock covers only the ACDHPNAOHGBELJBMCFOJHJKFLBCMEJDGDPON call; the
                // using block releases it even if that call throws.
                using (Document.LockDocument())
                {
                    ControlsHelpers.BLOHBNOMEFLJLLPIKJNEPGCAPDEFEOPAKDBJ(HAIDOJNECBCMOLAKOBILLBAEGEHANFDOHLJE, SheetGenerator.ACDHPNAOHGBELJBMCFOJHJKFLBCMEJDGDPON(Document, blockDefinition.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, null), true);
                }
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28494), this);
            }
        }

        /// <summary>
        /// Ticks every item of the first checked list. Items.Count is read on each pass, and an
        /// empty list runs the loop zero times.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckAllFirstListButton_Click(object sender, EventArgs e)
        {
            try
            {
                for (int index = 0; index < FMNCJMIHLHNIGKABKHHMHCMIDGNMGMBILPKC.Items.Count; index+=1)
                {
                    FMNCJMIHLHNIGKABKHHMHCMIDGNMGMBILPKC.SetItemChecked(index, true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unticks every item of the first checked list with the same loop shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UncheckAllFirstListButton_Click(object sender, EventArgs e)
        {
            try
            {
                for (int index = 0; index < FMNCJMIHLHNIGKABKHHMHCMIDGNMGMBILPKC.Items.Count; index+=1)
                {
                    FMNCJMIHLHNIGKABKHHMHCMIDGNMGMBILPKC.SetItemChecked(index, false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ticks every item of the second checked list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckAllSecondListButton_Click(object sender, EventArgs e)
        {
            try
            {
                for (int index = 0; index < DNGJNHMIPGJIEJKPBIPFLNNGPKKPACEFCONN.Items.Count; index+=1)
                {
                    DNGJNHMIPGJIEJKPBIPFLNNGPKKPACEFCONN.SetItemChecked(index, true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unticks every item of the second checked list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UncheckAllSecondListButton_Click(object sender, EventArgs e)
        {
            try
            {
                for (int index = 0; index < DNGJNHMIPGJIEJKPBIPFLNNGPKKPACEFCONN.Items.Count; index+=1)
                {
                    DNGJNHMIPGJIEJKPBIPFLNNGPKKPACEFCONN.SetItemChecked(index, false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills CIFLPCKJAELKBGNAKKEMPEHCPFPFGAJABNAC through the same helper the block pick
        /// buttons use, but passes false where they pass true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PickLayerButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.CECEBMGLGECOAFFMMHOFAGEJBPONIGOAFMEP(this, CIFLPCKJAELKBGNAKKEMPEHCPFPFGAJABNAC, false);
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28564), this);
            }
        }

        /// <summary>
        /// Refreshes in one helper call the three combos the pick buttons fill:
        /// CIFLPCKJAELKBGNAKKEMPEHCPFPFGAJABNAC and the two block combos, passing true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshComboBoxes_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.PMINEGGEDFEMNMNJBLMGDFBODBAIHBBAEAPD(this, new List<ComboBox>()
                {

                    CIFLPCKJAELKBGNAKKEMPEHCPFPFGAJABNAC, FKLLCODDJPKMKNBBOONICKCECJAEPFGGGLJM, JKLHJOAKOBCPKMEGAFDBPHLEANLONNBCJNNL
                }

                , true);
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(28630), this);
            }
        }

        /// <summary>
        /// Disposes OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC only when called with disposing true and
        /// the field is set. base.Dispose runs on every path, so the Form's own cleanup always
        /// happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null))
            {
                OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
