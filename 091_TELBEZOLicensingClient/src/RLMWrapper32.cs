using System;
using System.Runtime.InteropServices;

namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// The 32-bit counterpart of RLMWrapper64: the same entry points, bound to the 32-bit build of
	/// the licence library. RLMWrapper calls it only in a 32-bit process.
	/// </summary>
	internal class RLMWrapper32
	{
		private const string Library = "rlm32.dll";
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_putenv")] internal static extern int StringQuery(string setting);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_init")] internal static extern IntPtr RlmInit(string licensePath, string appPath, string license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_stat")] internal static extern int RlmStat(IntPtr handle);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_checkout")] internal static extern IntPtr RlmCheckout(IntPtr handle, string product, string version, int count);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_stat")] internal static extern int RlmLicenseStat(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_checkin")] internal static extern void RlmCheckin(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_close")] internal static extern void RlmClose(IntPtr handle);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_errstring")] internal static extern IntPtr RlmErrorString(IntPtr license, IntPtr handle, byte[] buffer);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_errstring_num")] internal static extern IntPtr RlmErrorStringNumber(int error, byte[] buffer);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_forget_isv_down")] internal static extern void Action01(IntPtr handle);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_get_attr_health")] internal static extern int IntQuery01(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_get_attr_lfpath")] internal static extern IntPtr PointerQuery01(IntPtr handle);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_hostid")] internal static extern IntPtr RlmHostId(IntPtr handle, int type, byte[] buffer);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_log")] internal static extern int TextIntQuery01(IntPtr license, string text);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_dlog")] internal static extern int TextIntQuery02(IntPtr license, string text);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_detached_demo")] internal static extern int TextIntQuery03(IntPtr handle, int days, string license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_detached_demox")] internal static extern int TextIntQuery04(IntPtr handle, string product, string version);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_skip_isv_down")] internal static extern void Action02(IntPtr handle);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_contract")] internal static extern IntPtr PointerQuery02(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_detached_demo")] internal static extern int IntQuery02(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_customer")] internal static extern IntPtr PointerQuery03(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_exp")] internal static extern IntPtr PointerQuery04(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_exp_days")] internal static extern int IntQuery03(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_goodonce")] internal static extern int IntQuery04(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_hold")] internal static extern int IntQuery05(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_host_based")] internal static extern IntPtr PointerQuery05(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_hostid")] internal static extern IntPtr PointerQuery06(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_line_item")] internal static extern IntPtr PointerQuery07(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_issued")] internal static extern IntPtr PointerQuery08(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_issuer")] internal static extern IntPtr PointerQuery09(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_max_roam")] internal static extern int IntQuery06(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_max_roam_count")] internal static extern int IntQuery07(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_max_share")] internal static extern int IntQuery08(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_min_checkout")] internal static extern int IntQuery09(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_min_remove")] internal static extern int IntQuery10(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_min_timeout")] internal static extern int IntQuery11(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_named_user_count")] internal static extern int IntQuery12(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_named_user_min_hours")] internal static extern int IntQuery13(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_options")] internal static extern IntPtr PointerQuery10(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_platforms")] internal static extern IntPtr PointerQuery11(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_product")] internal static extern IntPtr PointerQuery12(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_roaming")] internal static extern int IntQuery14(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_server")] internal static extern IntPtr PointerQuery13(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_share")] internal static extern int IntQuery15(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_soft_limit")] internal static extern int IntQuery16(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_start")] internal static extern IntPtr PointerQuery14(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_type")] internal static extern int IntQuery17(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_tz")] internal static extern int IntQuery18(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_user_based")] internal static extern IntPtr PointerQuery15(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_license_ver")] internal static extern IntPtr PointerQuery16(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_products")] internal static extern IntPtr TextPointerQuery01(IntPtr handle, string product, string version);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_products_free")] internal static extern void Action03(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_first")] internal static extern void Action04(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_next")] internal static extern int IntQuery19(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_name")] internal static extern IntPtr PointerQuery17(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_exp")] internal static extern IntPtr PointerQuery18(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_ver")] internal static extern IntPtr PointerQuery19(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_count")] internal static extern int IntQuery20(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_current_inuse")] internal static extern int IntQuery21(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_current_resuse")] internal static extern int IntQuery22(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_hbased")] internal static extern int IntQuery23(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_hold")] internal static extern int IntQuery24(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_max_roam")] internal static extern int IntQuery25(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_max_share")] internal static extern int IntQuery26(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_max_roam_count")] internal static extern int IntQuery27(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_min_remove")] internal static extern int IntQuery28(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_min_checkout")] internal static extern int IntQuery29(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_min_timeout")] internal static extern int IntQuery30(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_nres")] internal static extern int IntQuery31(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_num_roam_allowed")] internal static extern int IntQuery32(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_options")] internal static extern IntPtr PointerQuery20(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_roaming")] internal static extern int IntQuery33(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_share")] internal static extern int IntQuery34(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_soft_limit")] internal static extern int IntQuery35(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_thisroam")] internal static extern int IntQuery36(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_timeout")] internal static extern int IntQuery37(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_tz")] internal static extern int IntQuery38(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_tokens")] internal static extern int IntQuery39(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_type")] internal static extern int IntQuery40(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_product_ubased")] internal static extern int IntQuery41(IntPtr products);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_set_active")] internal static extern void Action05(IntPtr license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_set_attr_keep_conn")] internal static extern void IntAction01(IntPtr handle, int keepConnection);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_set_attr_logging")] internal static extern void IntAction02(IntPtr handle, int logging);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_set_attr_password")] internal static extern void TextAction01(IntPtr handle, string password);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_set_environ")] internal static extern void RlmSetEnviron(IntPtr handle, string user, string host, string isvData);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_act_request")] internal static extern int RlmActivationRequest(IntPtr handle, string url, string isv, string activationKey, string hostIdList, string hostName, int count, string extra, byte[] license);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_activate")] internal static extern int CompositeQuery(IntPtr handle, string url, string activationKey, int count, byte[] license, IntPtr activationHandle);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_act_new_handle")] internal static extern IntPtr PointerQuery21(IntPtr handle);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_act_destroy_handle")] internal static extern IntPtr PointerQuery22(IntPtr activationHandle);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_act_set_handle")] internal static extern IntPtr IndexedPointerQuery(IntPtr activationHandle, int parameter, IntPtr value);
		[DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "rlm_act_revoke")] internal static extern IntPtr TextPointerQuery02(IntPtr handle, string url, string product);
	}
}
