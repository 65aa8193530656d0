/*
 * Makes a panel re-raise size changes later through BeginInvoke, after forcing its handle to
 * exist.
 */
using System.Windows.Forms;

public class UserPanel : Panel
{
    protected override void OnSizeChanged(System.EventArgs e)
    {
        _ = this.Handle;
        this.BeginInvoke(new MethodInvoker(() => { base.OnSizeChanged(e); }));
    }
}
