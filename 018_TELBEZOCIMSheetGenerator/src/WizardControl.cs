/*
 * Turns a TabControl into a wizard: the tab headers are hidden at run time, and optional Back and
 * Next buttons step through the pages. On the last page Next becomes Finish and raises FinishClick
 * instead of moving on. Button visibility and text are refreshed on every page change and once
 * when the handle is created. The click handlers are also attached at handle creation, so both
 * buttons must be assigned before the control's handle exists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{
    class WizardControl : TabControl
    {
        /// <summary>
        /// Win32 tab-control message that asks the control to convert between its window rectangle
        /// and its page display rectangle.
        /// </summary>
        const int TCM_ADJUSTRECT = 0x1328;

        [EditorBrowsable(EditorBrowsableState.Always), Bindable(true), Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event EventHandler FinishClick;

        Button backButton;
        
        [Bindable(true), EditorBrowsable(EditorBrowsableState.Always), Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Button BackButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return backButton;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                backButton = value;
            }
        }
             

        Button nextButton;
        
        [EditorBrowsable(EditorBrowsableState.Always), Bindable(true), Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Button NextButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return nextButton;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                nextButton = value;
            }
        }
             
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLastPage()
        {
            // With 3 tabs, only index 2 counts as the last page. With no tabs, SelectedIndex -1
            // equals TabCount - 1 (also -1), so this reports true.
            return this.SelectedIndex == this.TabCount - 1;
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnFinishClick(EventArgs e)
        {
            if (FinishClick != null)
                FinishClick(this, e);
        }

        //Override Message processing to capture Windows messages
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            //Handle TCM_ADJUSTRECT at run time so that the Tabs are hidden
            if (m.Msg == TCM_ADJUSTRECT && !this.DesignMode)
            {
                // Returning 1 without calling the base handler reserves no space for the tab
                // strip, so the pages fill the control. In the designer the message passes
                // through, so the tabs stay visible and clickable.
                m.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WizardControl()
        {
            this.SelectedIndexChanged += new EventHandler(WizardControl_SelectedIndexChanged);
            this.HandleCreated += new EventHandler(WizardControl_HandleCreated);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void WizardControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (BackButton != null)
                BackButton.Visible = (SelectedIndex > 0);

            if (NextButton != null)
                NextButton.Text = (IsLastPage()) ? "&Finish" : "&Next";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void WizardControl_HandleCreated(object sender, EventArgs e)
        {
            // Applies the first page's button state, because SelectedIndexChanged does not fire
            // for the page that is shown first.
            this.WizardControl_SelectedIndexChanged(sender, e);

            // A button assigned after this point is never wired. If the handle is re-created, this
            // runs again and adds a second handler to each button.
            if (BackButton != null)
                BackButton.Click += new EventHandler(BackButton_Click);

            if (NextButton != null)
                NextButton.Click += new EventHandler(NextButton_Click);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void NextButton_Click(object sender, EventArgs e)
        {
            if (IsLastPage())
                OnFinishClick(new EventArgs());
            else
                this.SelectedIndex += 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void BackButton_Click(object sender, EventArgs e)
        {
            // Index 0 has no earlier page, so the guard keeps the index from going below 0.
            if (this.SelectedIndex > 0)
                this.SelectedIndex -= 1;
        }
    }
}
