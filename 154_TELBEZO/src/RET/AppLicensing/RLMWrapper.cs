using System;
using System.Runtime.InteropServices;

namespace TELBEZO.RET.AppLicensing
{
    /// <summary>
    /// The calls this assembly makes into the native RLM licence library, under the names its
    /// callers use, bound to the entry points TELBEZO.Licensing.Client's RLMWrapper64 imports
    /// from the same rlm64.dll (a stand-in that refuses every checkout under Mono, stubs/rlm).
    /// </summary>
    internal static class RLMWrapper
    {
        private const string Dll = "rlm64.dll";

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_init")]
        internal static extern IntPtr rlm_init_Wrapper(string licensePath, string appPath, string license);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "rlm_stat")]
        internal static extern int rlm_errstatus_Wrapper(IntPtr handle);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_checkout")]
        internal static extern IntPtr rlm_checkout_Wrapper(IntPtr handle, string product, string version, int count);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "rlm_license_stat")]
        internal static extern int rlm_status_Wrapper(IntPtr license);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "rlm_license_roaming")]
        internal static extern int rlm_checkout_is_borrowed_Wrapper(IntPtr license);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "rlm_license_exp_days")]
        internal static extern int rlm_checkout_expires_Wrapper(IntPtr license);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "rlm_license_max_share")]
        internal static extern int rlm_avail_count_Wrapper(IntPtr license);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "rlm_license_exp")]
        internal static extern IntPtr rlm_set_password_Wrapper(IntPtr license);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "rlm_get_attr_health")]
        internal static extern int rlm_validate_Wrapper(IntPtr license);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "rlm_errstring")]
        internal static extern IntPtr rlm_errstring_Wrapper(IntPtr license, IntPtr handle, byte[] buffer);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "rlm_checkin")]
        internal static extern void rlm_checkin_Wrapper(IntPtr license);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, EntryPoint = "rlm_close")]
        internal static extern void rlm_close_Wrapper(IntPtr handle);

        /// <summary>Settings such as the server list and borrow days go to the library's environment.</summary>
        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_putenv")]
        internal static extern int rlm_set_filter_Wrapper(string setting);

        [DllImport(Dll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_putenv")]
        internal static extern int rlm_set_lic_file_Wrapper(string licenseFolder);

        internal static string MarshalStringASCIz(IntPtr text) => Marshal.PtrToStringAnsi(text);
    }
}
