/*
 * Steps through sheet set components one at a time over COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ACSMCOMPONENTS24Lib
{
    /// <summary>
    /// 'For internal use only'
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("18509CA0-169A-4554-B954-96179381382E")]
    public interface IAcSmEnumComponent
    {
        /// <summary>
        /// The returned COM pointer is wrapped in a managed object typed as IAcSmComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAcSmComponent Next();
    }

}
