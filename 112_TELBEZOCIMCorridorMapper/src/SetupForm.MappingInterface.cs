/*
 * Prepares the mapping part of the setup form. It turns the user's saved defaults into checked
 * boxes and a collection of object types to map, and builds the columns of two data grids that
 * show SubassemblyTargetData rows. Each grid is bound through its own BindingSource typed to
 * SubassemblyTargetData, with automatic column generation off, so only the columns added here
 * appear, each tied to a property by DataPropertyName. The first grid is entirely read-only. The
 * second repeats the same six read-only columns and adds an editable corridor choice, a
 * target-option choice, a button column, a hidden enable flag and a preview link. Each grid method
 * reports any exception through Common.ProcessUnExpectedErrorMessage instead of letting it reach
 * the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.CorridorMapper.Classes;
using TELBEZO.General.Shared.Authentication;
using System.Resources;
using System.Xml.XPath;
using Timer = System.Windows.Forms.Timer;
using TELBEZO.General.Shared.FormSettings;

namespace TELBEZO.CIM.CorridorMapper{
    public partial class SetupForm : Form{
        /// <summary>
        /// Syncs six check boxes with the user's default inclusion settings and, for each setting
        /// that is on, adds the matching MapperStatics type constant to
        /// MBBDLABICLBOKJLLNBOGBPMBCHGCMAICOFPC. A setting that is off only clears its box and
        /// removes nothing from the collection, so anything it held before the call stays.
        /// UserSettings.Current() is read again for every setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillMappingOptions() {
            if (UserSettings.Current().DefaultPolylinesIncluded) {
                JEBDOMJAIAHGDJOGIAEDAHPEIHKLMBJONCNM.Checked = true;
                // Checking the box and adding the type together keeps the collection in step with
                // what the user sees. For example, with polylines and alignments on and the rest
                // off, the collection gains PolylineType and then AlignmentType, in that order.
                MBBDLABICLBOKJLLNBOGBPMBCHGCMAICOFPC.Add(MapperStatics.PolylineType);
            } else JEBDOMJAIAHGDJOGIAEDAHPEIHKLMBJONCNM.Checked = false;

            if (UserSettings.Current().DefaultSurveyFiguresIncluded) {
                HFOBGLNJGGENCGFEJGNCJCNBKMFEKJLHFJDL.Checked = true;
                MBBDLABICLBOKJLLNBOGBPMBCHGCMAICOFPC.Add(MapperStatics.SurveyFigureType);
            } else HFOBGLNJGGENCGFEJGNCJCNBKMFEKJLHFJDL.Checked = false;

            if (UserSettings.Current().DefaultProfilesIncluded) {
                OCNFIBBNJCPGMGCIJPOCHKLANJBKHHPLOLIP.Checked = true;
                MBBDLABICLBOKJLLNBOGBPMBCHGCMAICOFPC.Add(MapperStatics.ProfileType);
            } else OCNFIBBNJCPGMGCIJPOCHKLANJBKHHPLOLIP.Checked = false;

            if (UserSettings.Current().DefaultFeatureLinesIncluded) {
                CEGNGPDCICJLACGHGGCGJJLDHCMGFPLCANPH.Checked = true;
                MBBDLABICLBOKJLLNBOGBPMBCHGCMAICOFPC.Add(MapperStatics.FeatureLineType);
            } else CEGNGPDCICJLACGHGGCGJJLDHCMGFPLCANPH.Checked = false;

            if (UserSettings.Current().DefaultAlignmentsIncluded) {
                JCIMDFJOBECNADKPIFIIHOFEBNEPPHLOBPFJ.Checked = true;
                MBBDLABICLBOKJLLNBOGBPMBCHGCMAICOFPC.Add(MapperStatics.AlignmentType);
            } else JCIMDFJOBECNADKPIFIIHOFEBNEPPHLOBPFJ.Checked = false;
            // 3D polylines have their own setting, box and Polyline3DType, separate from the 2D
            // polyline setting handled first.
            if (UserSettings.Current().Default3DPolylinesIncluded) {
                PEPNCKLDHJJDIMCHMHELJNHLOADNIOCKPOCB.Checked = true;
                MBBDLABICLBOKJLLNBOGBPMBCHGCMAICOFPC.Add(MapperStatics.Polyline3DType);
            } else PEPNCKLDHJJDIMCHMHELJNHLOADNIOCKPOCB.Checked = false;
        }

        /// <summary>
        /// Sets the interface properties for any subassembly corridor mapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeCorridorSubassemblyMappingInterface() {
            try {
                #region corridorsubassembly

                // With automatic generation off, only the columns added below appear, and
                // properties of SubassemblyTargetData without a column stay hidden.
                GHMFHNLMPMPDNEJDEBKGOLHHDNAIPPDHGAOO.AutoGenerateColumns = false;
                // A BindingSource whose DataSource is a type exposes that type's property list but
                // holds no rows, so the grid has a schema to bind columns against before any data
                // is supplied.
                LHIKOPNACPKBLIIKIANFJLLLMKCPPBMHDIHA = new BindingSource {DataSource = typeof(SubassemblyTargetData) };
                GHMFHNLMPMPDNEJDEBKGOLHHDNAIPPDHGAOO.DataSource = LHIKOPNACPKBLIIKIANFJLLLMKCPPBMHDIHA;

                // Every column in this grid is read-only and uses programmatic sorting, so
                // clicking a header does not reorder rows by itself and any sort must be applied
                // by code. Name equals the property name, so code can look up cells with
                // nameof(...).
                var codeTableColumn = new DataGridViewTextBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.Code),
                    Name = nameof(SubassemblyTargetData.Code),
                    HeaderText = @"SubAssembly Code(s)",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    ReadOnly = true, SortMode = DataGridViewColumnSortMode.Programmatic
                };
                GHMFHNLMPMPDNEJDEBKGOLHHDNAIPPDHGAOO.Columns.Add(codeTableColumn);

                var featureColumn = new DataGridViewTextBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.Description),
                    Name = nameof(SubassemblyTargetData.Description),
                    HeaderText = @"Description",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Programmatic
                };
                GHMFHNLMPMPDNEJDEBKGOLHHDNAIPPDHGAOO.Columns.Add(featureColumn);

                var layerColumn = new DataGridViewTextBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.TargetLayer),
                    Name = nameof(SubassemblyTargetData.TargetLayer),
                    HeaderText = @"Layer",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    ReadOnly = true, SortMode = DataGridViewColumnSortMode.Programmatic
                };
                GHMFHNLMPMPDNEJDEBKGOLHHDNAIPPDHGAOO.Columns.Add(layerColumn);

                var colorColumn = new DataGridViewTextBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.TargetColor),
                    Name = nameof(SubassemblyTargetData.TargetColor),
                    HeaderText = @"Color",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    ReadOnly = true, SortMode = DataGridViewColumnSortMode.Programmatic
                };
                GHMFHNLMPMPDNEJDEBKGOLHHDNAIPPDHGAOO.Columns.Add(colorColumn);

                var styleColumn = new DataGridViewTextBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.TargetType),
                    Name = nameof(SubassemblyTargetData.TargetType),
                    HeaderText = @"Type",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Programmatic
                };
                GHMFHNLMPMPDNEJDEBKGOLHHDNAIPPDHGAOO.Columns.Add(styleColumn);

                // The Mapped column sizes to its displayed cells and cannot be resized. It stays
                // as wide as its centred contents, while the Fill columns share the remaining
                // width.
                var mappedColumn = new DataGridViewTextBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.PurposeMapped),
                    Name = nameof(SubassemblyTargetData.PurposeMapped),
                    HeaderText = @"Mapped",
                    Resizable = DataGridViewTriState.False,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                    ReadOnly = true, SortMode = DataGridViewColumnSortMode.Programmatic
                };
                mappedColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                mappedColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GHMFHNLMPMPDNEJDEBKGOLHHDNAIPPDHGAOO.Columns.Add(mappedColumn);

                #endregion
            } catch (Exception ex) {
                // A failure while building columns is reported through the common handler with
                // this caption, and columns added before the failure remain in the grid.
                Common.ProcessUnExpectedErrorMessage(ex, @"Comparison Options", this);
            }
        }

        /// <summary>
        /// Sets the interface properties for any styles corridor mapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeCorridorStylesInterface() {
            try {
                #region corridorstyles

                // Uses the same binding setup as the subassembly grid but with its own
                // BindingSource, so the two grids keep separate row lists and current positions.
                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.AutoGenerateColumns = false;
                NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC = new BindingSource { DataSource = typeof(SubassemblyTargetData) };


                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.DataSource = NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC;

                var codeTableColumn = new DataGridViewTextBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.Code),
                    Name = nameof(SubassemblyTargetData.Code),
                    HeaderText = @"SubAssembly Code(s)",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Programmatic
                };
                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns.Add(codeTableColumn);

                var featureColumn = new DataGridViewTextBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.Description),
                    Name = nameof(SubassemblyTargetData.Description),
                    HeaderText = @"Description",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Programmatic
                };
                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns.Add(featureColumn);

                var layerColumn = new DataGridViewTextBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.TargetLayer),
                    Name = nameof(SubassemblyTargetData.TargetLayer),
                    HeaderText = @"Layer",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Programmatic
                };
                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns.Add(layerColumn);

                var colorColumn = new DataGridViewTextBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.TargetColor),
                    Name = nameof(SubassemblyTargetData.TargetColor),
                    HeaderText = @"Color",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Programmatic
                };
                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns.Add(colorColumn);

                var styleColumn = new DataGridViewTextBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.TargetType),
                    Name = nameof(SubassemblyTargetData.TargetType),
                    HeaderText = @"Type",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    ReadOnly = true, SortMode = DataGridViewColumnSortMode.Programmatic
                };
                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns.Add(styleColumn);

                var mappedColumn = new DataGridViewTextBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.PurposeMapped),
                    Name = nameof(SubassemblyTargetData.PurposeMapped),
                    HeaderText = @"Mapped",
                    Resizable = DataGridViewTriState.False,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells, ReadOnly = true,
                    SortMode = DataGridViewColumnSortMode.Programmatic
                };
                mappedColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                mappedColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns.Add(mappedColumn);


                // Unlike the columns above, this combo column is not read-only. It offers every
                // AssignmentMethod value, and ValueType makes the grid store the enum value itself
                // in Corridor rather than its text.
                var activeCorridorComboCell = new DataGridViewComboBoxColumn {
                    HeaderText = @"Corridor",
                    DataPropertyName = nameof(SubassemblyTargetData.Corridor),
                    DataSource = Enum.GetValues(typeof(AssignmentMethod)),
                    ValueType = typeof(AssignmentMethod),
                    Name = nameof(SubassemblyTargetData.Corridor), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    SortMode = DataGridViewColumnSortMode.Programmatic
                };
                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns.Add(activeCorridorComboCell);
                // This button column has no DataPropertyName, so its cells are not bound to a
                // property. Its Name comes from MapperStatics.CorridorStyleOptionsColumnHeader,
                // which gives click-handling code a fixed name to match the column by.
                var updateStyleOptionsCell = new DataGridViewButtonColumn {
                    Name = MapperStatics.CorridorStyleOptionsColumnHeader,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                    Resizable = DataGridViewTriState.False,
                    ReadOnly = true
                };
                updateStyleOptionsCell.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns.Add(updateStyleOptionsCell);
                // Offers every TargetToOption value except Other, so Other cannot be chosen from
                // this list. The filtered array is built once, when the column is created.
                var preview = new DataGridViewComboBoxColumn {
                    DataSource = Enum.GetValues(typeof(TargetToOption)).Cast<TargetToOption>().Where(s=>s!=TargetToOption.Other).ToArray(),
                    DataPropertyName = nameof(SubassemblyTargetData.TargetToOption),
                    Name = nameof(SubassemblyTargetData.TargetToOption), ValueType = typeof(TargetToOption),
                    HeaderText = @"Advanced Target Options", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    SortMode = DataGridViewColumnSortMode.Programmatic
                };
                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns.Add(preview);
                // This column is hidden but still binds Enable, so each row carries the value in a
                // cell other code can reach by name without showing it.
                var enableColumn = new DataGridViewCheckBoxColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.Enable),
                    Name = nameof(SubassemblyTargetData.Enable), Visible = false
                };
                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns.Add(enableColumn);
                // Link column showing PreviewStatus, with its width passed through FormScale(45).
                // TrackVisitedState false keeps a clicked link in LinkColor instead of switching
                // it to a visited color.
                var previewColumn = new DataGridViewLinkColumn {
                    DataPropertyName = nameof(SubassemblyTargetData.PreviewStatus),
                    Name = nameof(SubassemblyTargetData.PreviewStatus),
                    HeaderText = @"Preview", ActiveLinkColor = Color.White, LinkBehavior = LinkBehavior.SystemDefault,
                    LinkColor = Color.DarkSlateGray, Width = FormScale(45),
                    TrackVisitedState = false, Resizable = DataGridViewTriState.False, 
                    SortMode = DataGridViewColumnSortMode.Programmatic
                };
                previewColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                previewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // White selection text on the cell template keeps preview links readable on a
                // selected row and matches the white ActiveLinkColor.
                previewColumn.CellTemplate.Style.SelectionForeColor = Color.White;
                GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns.Add(previewColumn);

            #endregion
            } catch (Exception ex) {
                // A failure while building this grid is reported with the Style Options caption,
                // and columns added before the failure remain.
                Common.ProcessUnExpectedErrorMessage(ex, "Style Options", this);
            }
        }
    }
}
