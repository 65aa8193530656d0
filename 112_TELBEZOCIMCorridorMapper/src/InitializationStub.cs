/*
 * Declares a class whose static initializer, instance constructor and static Initialize method all
 * have empty bodies and are marked never to be inlined.
 */
namespace TELBEZO.CIM.CorridorMapper
{
internal class InitializationStub
    {
/// <summary>
/// NoInlining keeps every call to this empty method a real call rather than letting the JIT remove
/// it.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InitializationStub()
        {
        }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static InitializationStub()
        {
        }
    }
}
