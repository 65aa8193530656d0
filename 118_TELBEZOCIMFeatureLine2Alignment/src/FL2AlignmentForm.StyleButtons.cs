/*
 * Turns clicks on five split buttons into a close status for the form: alignment style, site,
 * alignment label set, profile style and profile label set. Each drop-down handler copies the
 * clicked item's Image onto its split button, sets the button's tooltip, closes the form through
 * CloseWithStatus with that item's status, and checks only that item. The matching button-click
 * handler has no other record of the last choice, so it reads the button's current Image back and
 * compares it with each item's Image to repeat that action. When no image matches, it falls back
 * to the create-new status for that button. So the Image on each split button is the only state
 * shared between its two handlers, and a drop-down pick must come first for a click on the button
 * face to mean anything other than create-new.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using CivilApplication = Autodesk.Civil.ApplicationServices.CivilApplication;

namespace TELBEZO.CIM.FeatureLine2Alignment
{
    partial class FL2AlignmentForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs when the face of the alignment-style split button is clicked. It picks the action
        /// the button currently shows, refreshes the tooltip with that action's string and closes
        /// the form with the matching status. NoInlining stops the JIT from inlining this handler,
        /// so it keeps its own stack frame; the same attribute is on every handler here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AlignmentStyleButtonClick(object o, System.EventArgs p)
        {
            // Image does not overload ==, so this is a reference comparison. It matches only when
            // the button holds the very same Image object as the menu item, which is what copying
            // ClickedItem.Image gives. If two items shared one Image instance, the earlier branch
            // would always win.
            if (this.createSplitButton.Image == this.createAlignmentStyleMenuItem.Image)
            {
                this.profileToolTip.SetToolTip(this.createSplitButton, StringTable.StringTable.GetString(3028));
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewAlignmentStyle);
            }
            else if (this.createSplitButton.Image == this.copyAlignmentStyleMenuItem.Image)
            {
                this.profileToolTip.SetToolTip(this.createSplitButton, StringTable.StringTable.GetString(3554));
                this.CloseWithStatus(FL2AlignmentForm.status.CopyCurrentAlignmentStyle);
            }
            else if (this.createSplitButton.Image == this.createMenuItem3.Image)
            {
                this.profileToolTip.SetToolTip(this.createSplitButton, StringTable.StringTable.GetString(3614));
                this.CloseWithStatus(FL2AlignmentForm.status.EditCurrentAlignmentStyle);
            }
            else if (this.createSplitButton.Image == this.createMenuItem4.Image)
            {
                this.profileToolTip.SetToolTip(this.createSplitButton, StringTable.StringTable.GetString(3674));
                this.CloseWithStatus(FL2AlignmentForm.status.PickAlignmentStyleFromDrawing);
            }
            else
            {
                // Reached when the button's image matches none of the four items, for example the
                // image it starts with before any menu pick. It acts exactly like the create-new
                // branch above.
                this.profileToolTip.SetToolTip(this.createSplitButton, StringTable.StringTable.GetString(3028));
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewAlignmentStyle);
            }
        }
        /// <summary>
        /// Handles a pick from the site button's menu, which has two items. Storing the clicked
        /// item's image on the button is what lets SiteButtonClick repeat this choice on a later
        /// plain click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SiteDropDownItemClicked(object o, System.Windows.Forms.ToolStripItemClickedEventArgs p)
        {
            // This runs before the branch tests, so a clicked item that matches neither branch
            // still replaces the button's image and nothing else happens. A later button click
            // would then fall through to the CreateNewSite default.
            this.browseSplitButton.Image = p.ClickedItem.Image;
            if (p.ClickedItem == this.browseMenuItem1)
            {
                this.alignmentToolTip.SetToolTip(this.browseSplitButton, StringTable.StringTable.GetString(2994));
                // The form is closed with the status first, and only then are the check marks
                // moved. Afterwards exactly one of the two items is checked, matching the image
                // now on the button.
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewSite);
                this.browseMenuItem1.Checked = true;
                this.browseMenuItem2.Checked = false;
            }
            else if (p.ClickedItem == this.browseMenuItem2)
            {
                this.alignmentToolTip.SetToolTip(this.browseSplitButton, StringTable.StringTable.GetString(3744));
                this.CloseWithStatus(FL2AlignmentForm.status.PickSiteFromDrawing);
                this.browseMenuItem1.Checked = false;
                this.browseMenuItem2.Checked = true;
            }
        }
        /// <summary>
        /// Repeats the site choice shown on the button by comparing its image with each menu item's
        /// image. Both a match on browseMenuItem1 and no match at all lead to CreateNewSite.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SiteButtonClick(object o, System.EventArgs p)
        {
            if (this.browseSplitButton.Image == this.browseMenuItem1.Image)
            {
                this.alignmentToolTip.SetToolTip(this.browseSplitButton, StringTable.StringTable.GetString(2994));
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewSite);
            }
            else if (this.browseSplitButton.Image == this.browseMenuItem2.Image)
            {
                this.alignmentToolTip.SetToolTip(this.browseSplitButton, StringTable.StringTable.GetString(3744));
                this.CloseWithStatus(FL2AlignmentForm.status.PickSiteFromDrawing);
            }
            else
            {
                this.alignmentToolTip.SetToolTip(this.browseSplitButton, StringTable.StringTable.GetString(2994));
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewSite);
            }
        }
        /// <summary>
        /// Does for the alignment label set what the site handler does, but with three items. It
        /// uses the same tooltip string ids (3028, 3554, 3614) as the create, copy and edit options
        /// of the alignment style button.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LabelSetDropDownItemClicked(object o, System.Windows.Forms.ToolStripItemClickedEventArgs p)
        {
            this.profileSplitButton.Image = p.ClickedItem.Image;
            if (p.ClickedItem == this.profileMenuItem1)
            {
                this.stationToolTip.SetToolTip(this.profileSplitButton, StringTable.StringTable.GetString(3028));
                // Traced example: picking profileMenuItem2 copies its image, sets tooltip 3554,
                // closes with CopyCurrentAlignmentLabelSet and leaves only item 2 checked. A later
                // click on the button face matches the second branch of LabelSetButtonClick and
                // repeats the copy.
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewAlignmentLabelSet);
                this.profileMenuItem1.Checked = true;
                this.profileMenuItem2.Checked = false;
                this.profileMenuItem3.Checked = false;
            }
            else if (p.ClickedItem == this.profileMenuItem2)
            {
                this.stationToolTip.SetToolTip(this.profileSplitButton, StringTable.StringTable.GetString(3554));
                this.CloseWithStatus(FL2AlignmentForm.status.CopyCurrentAlignmentLabelSet);
                this.profileMenuItem1.Checked = false;
                this.profileMenuItem2.Checked = true;
                this.profileMenuItem3.Checked = false;
            }
            else if (p.ClickedItem == this.profileMenuItem3)
            {
                this.stationToolTip.SetToolTip(this.profileSplitButton, StringTable.StringTable.GetString(3614));
                this.CloseWithStatus(FL2AlignmentForm.status.EditCurrentAlignmentLabelSet);
                this.profileMenuItem1.Checked = false;
                this.profileMenuItem2.Checked = false;
                this.profileMenuItem3.Checked = true;
            }
        }
        /// <summary>
        /// Resolves the alignment label set action from the button's image in the order
        /// profileMenuItem1, 2, 3. It falls back to CreateNewAlignmentLabelSet when none of them
        /// match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LabelSetButtonClick(object o, System.EventArgs p)
        {
            if (this.profileSplitButton.Image == this.profileMenuItem1.Image)
            {
                this.stationToolTip.SetToolTip(this.profileSplitButton, StringTable.StringTable.GetString(3028));
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewAlignmentLabelSet);
            }
            else if (this.profileSplitButton.Image == this.profileMenuItem2.Image)
            {
                this.stationToolTip.SetToolTip(this.profileSplitButton, StringTable.StringTable.GetString(3554));
                this.CloseWithStatus(FL2AlignmentForm.status.CopyCurrentAlignmentLabelSet);
            }
            else if (this.profileSplitButton.Image == this.profileMenuItem3.Image)
            {
                this.stationToolTip.SetToolTip(this.profileSplitButton, StringTable.StringTable.GetString(3614));
                this.CloseWithStatus(FL2AlignmentForm.status.EditCurrentAlignmentLabelSet);
            }
            else
            {
                this.stationToolTip.SetToolTip(this.profileSplitButton, StringTable.StringTable.GetString(3028));
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewAlignmentLabelSet);
            }
        }
        /// <summary>
        /// Profile style menu with four items. The item numbers do not follow the action order:
        /// styleMenuItem3 is copy and styleMenuItem2 is edit, so each status is keyed by the item
        /// object, not by its number. All four Checked flags are written in every branch, so
        /// exactly one stays checked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProfileStyleDropDownItemClicked(object o, System.Windows.Forms.ToolStripItemClickedEventArgs p)
        {
            this.profileStyleSplitButton.Image = p.ClickedItem.Image;
            if (p.ClickedItem == this.styleMenuItem1)
            {
                this.styleToolTip.SetToolTip(this.profileStyleSplitButton, StringTable.StringTable.GetString(3148));
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewProfileStyle);
                this.styleMenuItem1.Checked = true;
                this.styleMenuItem3.Checked = false;
                this.styleMenuItem2.Checked = false;
                this.styleMenuItem4.Checked = false;
            }
            else if (p.ClickedItem == this.styleMenuItem3)
            {
                this.styleToolTip.SetToolTip(this.profileStyleSplitButton, StringTable.StringTable.GetString(3792));
                this.CloseWithStatus(FL2AlignmentForm.status.CopyCurrentProfileStyle);
                this.styleMenuItem1.Checked = false;
                this.styleMenuItem3.Checked = true;
                this.styleMenuItem2.Checked = false;
                this.styleMenuItem4.Checked = false;
            }
            else if (p.ClickedItem == this.styleMenuItem2)
            {
                this.styleToolTip.SetToolTip(this.profileStyleSplitButton, StringTable.StringTable.GetString(3848));
                this.CloseWithStatus(FL2AlignmentForm.status.EditCurrentProfileStyle);
                this.styleMenuItem1.Checked = false;
                this.styleMenuItem3.Checked = false;
                this.styleMenuItem2.Checked = true;
                this.styleMenuItem4.Checked = false;
            }
            else if (p.ClickedItem == this.styleMenuItem4)
            {
                this.styleToolTip.SetToolTip(this.profileStyleSplitButton, StringTable.StringTable.GetString(3904));
                this.CloseWithStatus(FL2AlignmentForm.status.PickProfileStyleFromDrawing);
                this.styleMenuItem1.Checked = false;
                this.styleMenuItem3.Checked = false;
                this.styleMenuItem2.Checked = false;
                this.styleMenuItem4.Checked = true;
            }
        }
        /// <summary>
        /// Tests the items in the same order as the drop-down handler (1, 3, 2, 4), so each image
        /// maps back to the status it was stored with. An unmatched image gives
        /// CreateNewProfileStyle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProfileStyleButtonClick(object o, System.EventArgs p)
        {
            if (this.profileStyleSplitButton.Image == this.styleMenuItem1.Image)
            {
                this.styleToolTip.SetToolTip(this.profileStyleSplitButton, StringTable.StringTable.GetString(3148));
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewProfileStyle);
            }
            else if (this.profileStyleSplitButton.Image == this.styleMenuItem3.Image)
            {
                this.styleToolTip.SetToolTip(this.profileStyleSplitButton, StringTable.StringTable.GetString(3792));
                this.CloseWithStatus(FL2AlignmentForm.status.CopyCurrentProfileStyle);
            }
            else if (this.profileStyleSplitButton.Image == this.styleMenuItem2.Image)
            {
                this.styleToolTip.SetToolTip(this.profileStyleSplitButton, StringTable.StringTable.GetString(3848));
                this.CloseWithStatus(FL2AlignmentForm.status.EditCurrentProfileStyle);
            }
            else if (this.profileStyleSplitButton.Image == this.styleMenuItem4.Image)
            {
                this.styleToolTip.SetToolTip(this.profileStyleSplitButton, StringTable.StringTable.GetString(3904));
                this.CloseWithStatus(FL2AlignmentForm.status.PickProfileStyleFromDrawing);
            }
            else
            {
                // Default branch: it uses the same tooltip string and status as styleMenuItem1.
                this.styleToolTip.SetToolTip(this.profileStyleSplitButton, StringTable.StringTable.GetString(3148));
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewProfileStyle);
            }
        }
        /// <summary>
        /// Profile label set menu with three items: create, copy and edit the current set. It
        /// copies the image, sets the tooltip, closes and sets the check marks in the same order as
        /// the other drop-down handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProfileLabelSetDropDownItemClicked(object o, System.Windows.Forms.ToolStripItemClickedEventArgs p)
        {
            this.labelSplitButton.Image = p.ClickedItem.Image;
            if (p.ClickedItem == this.labelMenuItem1)
            {
                this.labelToolTip.SetToolTip(this.labelSplitButton, StringTable.StringTable.GetString(3200));
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewProfileLabelSet);
                this.labelMenuItem1.Checked = true;
                this.labelMenuItem2.Checked = false;
                this.labelMenuItem3.Checked = false;
            }
            else if (p.ClickedItem == this.labelMenuItem2)
            {
                this.labelToolTip.SetToolTip(this.labelSplitButton, StringTable.StringTable.GetString(3970));
                this.CloseWithStatus(FL2AlignmentForm.status.CopyCurrentProfileLabelSet);
                this.labelMenuItem1.Checked = false;
                this.labelMenuItem2.Checked = true;
                this.labelMenuItem3.Checked = false;
            }
            else if (p.ClickedItem == this.labelMenuItem3)
            {
                this.labelToolTip.SetToolTip(this.labelSplitButton, StringTable.StringTable.GetString(4034));
                this.CloseWithStatus(FL2AlignmentForm.status.EditCurrentProfileLabelSet);
                this.labelMenuItem1.Checked = false;
                this.labelMenuItem2.Checked = false;
                this.labelMenuItem3.Checked = true;
            }
        }
        /// <summary>
        /// Reads labelSplitButton's image back to repeat the last profile label set choice. Each
        /// branch must use the same string id and status as the matching branch of
        /// ProfileLabelSetDropDownItemClicked, or a click on the button face would act differently
        /// from the menu pick that set its image.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ProfileLabelSetButtonClick(object o, System.EventArgs p)
        {
            if (this.labelSplitButton.Image == this.labelMenuItem1.Image)
            {
                this.labelToolTip.SetToolTip(this.labelSplitButton, StringTable.StringTable.GetString(3200));
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewProfileLabelSet);
            }
            else if (this.labelSplitButton.Image == this.labelMenuItem2.Image)
            {
                this.labelToolTip.SetToolTip(this.labelSplitButton, StringTable.StringTable.GetString(3970));
                this.CloseWithStatus(FL2AlignmentForm.status.CopyCurrentProfileLabelSet);
            }
            else if (this.labelSplitButton.Image == this.labelMenuItem3.Image)
            {
                this.labelToolTip.SetToolTip(this.labelSplitButton, StringTable.StringTable.GetString(4034));
                this.CloseWithStatus(FL2AlignmentForm.status.EditCurrentProfileLabelSet);
            }
            else
            {
                // Reached when no labelMenuItem image matches, for example before any menu pick.
                // It closes with CreateNewProfileLabelSet and tooltip 3200, like labelMenuItem1.
                this.labelToolTip.SetToolTip(this.labelSplitButton, StringTable.StringTable.GetString(3200));
                this.CloseWithStatus(FL2AlignmentForm.status.CreateNewProfileLabelSet);
            }
        }
    }
}
