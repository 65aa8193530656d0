/*
 * Holds no state; its constructor makes one static call before returning.
 */
using XI7o9RRkw1I6Plj98o;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
    public class KeepOriginal
    {
        public KeepOriginal() => aiaawKLbNOQOxRpMCf.OCKACOMEINEINALPLMNIMGLPGBEAOHPNEPJF();
    }
}
