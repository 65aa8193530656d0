// The obfuscator's start-up call that its classes make first; nothing is left for it to do here.
namespace XI7o9RRkw1I6Plj98o
{
    internal static class aiaawKLbNOQOxRpMCf
    {
        internal static void IEIPMMKIFKEGGNDGLEBGCEEMFCEPDPCIBFDH() { }
    }
}
