/*
 * Holds a name paired with two integer values, and every accessor is marked NoInlining so each get
 * or set stays a separate call.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.Shared
{
    public class ChartNameTwoIntObj
    {
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
            
        public int Value1 { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
            
        public int Value2 { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
