using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator;

/// <summary>
/// This control is meant to be dragged on a form to provide a visual for
/// navigating between multiple pages.
/// </summary>
partial class WizardControl : TabControl
{
    #region Properties

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Bindable(true)]
    public Button BackButton { get; set; }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Bindable(true)]
    public Button ForwardButton { get; set; }

    /// <summary>
    /// With no pages, TabCount - 1 is -1 and SelectedIndex is also -1, so an empty wizard counts as
    /// being in its final step.
    /// </summary>
    public bool IsInFinalStep { get => this.SelectedIndex == this.TabCount - 1; }

    #endregion

    #region Events

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [Bindable(true)]
    public event EventHandler WizardCompleteRequested;

    protected virtual void OnWizardCompleteRequested(EventArgs e)
    {
        // Nothing happens when no handler is attached.
        WizardCompleteRequested?.Invoke(this, e);
    }

    #endregion

    #region Construction

    public WizardControl()
    {
        this.SelectedIndexChanged += WizardControl_SelectedIndexChanged;
        this.HandleCreated += WizardControl_HandleCreated;
    }

    #endregion

    #region Methods

    /// <summary>
    /// This trickery is TabControl's way of hiding tabs at run-time. The goal
    /// here is to offer a custom wizard navigation experience. This takes
    /// advantage of a bug in the control class to setup a custom user
    /// experience.
    /// <para><a href="https://www.codeproject.com/questions/283321/hiding-tab-in-tabcontrol-runtime-net">Tabs Hide</a></para>
    /// </summary>
    /// <param name="m">
    /// The monitored window message.
    /// </param>
    /// <seealso cref="!:https://www.codeproject.com/questions/283321/hiding-tab-in-tabcontrol-runtime-net"/>
    protected override void WndProc(ref Message m)
    {
        // TCM_ADJUSTRECT = 0x1328 (4904 decimal)
        if (m.Msg is 0x1328 && !this.DesignMode)
        {
            // hide the tab header row by answering the adjust-rectangle request ourselves.
            m.Result = (IntPtr) 1;
        }
        else
        {
            // Every message other than TCM_ADJUSTRECT, and that message in design mode, takes the
            // normal path, so tabs stay visible and selectable in the designer.
            base.WndProc(ref m);
        }
    }

    #endregion

    #region Event Handlers

    private void WizardControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        // if back button is defined toggle its visibility
        if (this.BackButton is not null)
        {
            this.BackButton.Visible = this.SelectedIndex > 0;
        }

        // if next and/or forward button is defined ...
        if (this.ForwardButton is not null)
        {
            this.ForwardButton.Text = this.IsInFinalStep ? "Finish" : "Next";
        }
    }

    private void WizardControl_HandleCreated(object sender, EventArgs e)
    {
        // Runs the visibility and text update once because no SelectedIndexChanged fires for the
        // initial page; without it the back button would keep its designer visibility until the
        // first page change.
        WizardControl_SelectedIndexChanged(sender, e);

        // if back button is defined ...
        if (this.BackButton is not null)
        {
            // Handlers are attached when the handle is created, so buttons assigned after that
            // point never get wired. A recreated handle detaches them first, so each click fires
            // once.
            this.BackButton.Click -= BackButton_Click;
            this.BackButton.Click += BackButton_Click;
        }

        // if forward button is defined ...
        if (this.ForwardButton is not null)
        {
            this.ForwardButton.Click -= ForwardButton_Click;
            this.ForwardButton.Click += ForwardButton_Click;
        }
    }

    private void ForwardButton_Click(object sender, EventArgs e)
    {
        // On the last page forward raises completion instead of advancing, and the page stays
        // where it is.
        if (this.IsInFinalStep)
        {
            this.OnWizardCompleteRequested(new());
        }
        else
        {
            this.SelectedIndex += 1;
        }
    }

    private void BackButton_Click(object sender, EventArgs e)
    {
        // Guards page zero, since the back button only hides there and could still be clicked by
        // code.
        if (this.SelectedIndex > 0)
        {
            this.SelectedIndex -= 1;
        }
    }

    #endregion
}
