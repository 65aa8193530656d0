using System.Windows.Forms;

namespace TELBEZO.RET.ScheduleXL
{
    internal class frmRename : Form
    {
    }
}
