/*
 * Routes a flat set of static licensing calls to one of two classes, RLMWrapper64 or RLMWrapper32,
 * chosen by the pointer size of the running process. Initialize must run first. It records that
 * choice in one shared nullable flag, makes sure a working directory exists, and writes two
 * embedded resources into it. Every other member except GetStringFromPointer reads the flag and
 * forwards its arguments unchanged, returning whatever the chosen class returns. The IntPtr values
 * handed back are opaque to this class: it never reads them, it only passes them on.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TELBEZO.Licensing.Client
{
  /// <summary>
  /// Has no instance state; all members are static and share only the flag below, so the class acts
  /// as a single process-wide dispatcher.
  /// </summary>
  internal class RLMWrapper
  {
    /// <summary>
    /// Null until Initialize runs, then true when pointers are 8 bytes and false otherwise, for
    /// example 4 bytes in a 32-bit process. Each forwarding method reads .Value, which throws
    /// InvalidOperationException while the flag is still null, so calling any of them before
    /// Initialize fails instead of defaulting to one bitness.
    /// </summary>
    private static bool? is64BitProcess;

    /// <summary>
    /// NoInlining, applied to every member here, keeps each wrapper as its own call frame rather
    /// than letting the JIT fold it into its callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Initialize(string directory)
    {
      // The flag is set before the directory argument is checked. A call that throws for a blank
      // directory still leaves the dispatch choice recorded, so later forwarding calls work.
      // Repeated calls simply write the same value again.
      RLMWrapper.is64BitProcess = new bool?(IntPtr.Size == 8);
      // A null directory is caught by the first test before Trim runs. Whitespace-only input such
      // as "   " trims to "" and is rejected the same way as null or empty.
      if (string.IsNullOrEmpty(directory) || string.IsNullOrEmpty(directory.Trim()))
        throw new ArgumentNullException(nameof(directory));
      // An existing directory is used as it is; only a missing one is created.
      if (!Directory.Exists(directory))
      {
        try
        {
          // CreateDirectory also creates any missing parent directories along the path.
          Directory.CreateDirectory(directory);
        }
        catch (Exception ex)
        {
          // Any creation failure is rethrown as DirectoryNotFoundException with the original
          // exception kept as the inner one. The message is a StringTable format string filled
          // with the directory.
          throw new DirectoryNotFoundException(string.Format(StringTable.Get(49456), directory), ex);
        }
      }
      // Both locals are reused for the two resources. Each time, str1 holds a name that serves as
      // the resource key and also as the file name under directory.
      string str1 = string.Empty;
      string destinationPath = string.Empty;
      // Each extraction has its own try with an empty catch. A failure looking up the name,
      // combining the path or writing the first resource is swallowed, does not stop the second,
      // and never reaches the caller of Initialize.
      try
      {
        str1 = StringTable.Get(49548);
        // Path.Combine joins the directory and the looked-up name. An absolute name would replace
        // the directory part entirely, as Path.Combine does with a rooted second argument.
        destinationPath = Path.Combine(directory, str1);
        ResourceManager.resourceFileToDisk(str1, destinationPath);
      }
      catch
      {
      }
      // Same three steps for the second resource, run whether or not the first one succeeded.
      try
      {
        str1 = StringTable.Get(49570);
        destinationPath = Path.Combine(directory, str1);
        ResourceManager.resourceFileToDisk(str1, destinationPath);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Forwards value to StringQuery on the chosen class and returns that int unchanged; no other
    /// processing happens here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int RLM_SetFeatureStatus(string value)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.StringQuery(value) : RLMWrapper32.StringQuery(value);
    }

    /// <summary>
    /// Passes the three strings through in the same order. The returned IntPtr is not inspected, so
    /// a zero result reaches the caller as is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr RLM_Init(
      string licensePath,
      string programName,
      string license)
    {
      // Methods returning IntPtr negate the flag and swap the branches, while the int-returning
      // ones test it directly. Both forms pick RLMWrapper64 when the flag is true and RLMWrapper32
      // when it is false.
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.RlmInit(licensePath, programName, license) : RLMWrapper64.RlmInit(licensePath, programName, license);
    }

    /// <summary>
    /// Forwards handle to RlmStat and returns its int untouched; any meaning of the number is
    /// decided by the called class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int RLM_GetValue(IntPtr handle)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.RlmStat(handle) : RLMWrapper32.RlmStat(handle);
    }

    /// <summary>
    /// Forwards handle, product, version and count in that order. Count is not range-checked here,
    /// so zero or negative values pass straight through.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr RLM_CheckoutLicense(
      IntPtr handle,
      string product,
      string version,
      int count)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.RlmCheckout(handle, product, version, count) : RLMWrapper64.RlmCheckout(handle, product, version, count);
    }

    /// <summary>
    /// Forwards to RlmLicenseStat on the chosen class; no counting happens in this method, and the
    /// int comes back as returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int RLM_GetCheckedOutLicenseCount(IntPtr license)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.RlmLicenseStat(license) : RLMWrapper32.RlmLicenseStat(license);
    }

    /// <summary>
    /// Returns nothing, so any outcome of RlmCheckin is not visible to callers through this
    /// wrapper.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RlmCheckin(IntPtr license)
    {
      if (RLMWrapper.is64BitProcess.Value)
        RLMWrapper64.RlmCheckin(license);
      else
        RLMWrapper32.RlmCheckin(license);
    }

    /// <summary>
    /// Forwards to RlmClose. Nothing here clears the flag, so forwarding calls still dispatch
    /// normally after this method returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void TerminateLicensing(IntPtr handle)
    {
      if (RLMWrapper.is64BitProcess.Value)
        RLMWrapper64.RlmClose(handle);
      else
        RLMWrapper32.RlmClose(handle);
    }

    /// <summary>
    /// Both IntPtrs and the caller-allocated buffer go to RlmErrorString in that order. This layer
    /// neither sizes nor reads the buffer, so its length is whatever the caller allocates. The
    /// returned IntPtr can be turned into text with GetStringFromPointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr RLM_GetError(
      IntPtr license,
      IntPtr handle,
      byte[] buffer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.RlmErrorString(license, handle, buffer) : RLMWrapper64.RlmErrorString(license, handle, buffer);
    }

    /// <summary>
    /// Takes a plain error number instead of handles and otherwise follows the same
    /// buffer-and-pointer pattern as RLM_GetError.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr RlmErrorStringNumber(int error, byte[] buffer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.RlmErrorStringNumber(error, buffer) : RLMWrapper64.RlmErrorStringNumber(error, buffer);
    }

    /// <summary>
    /// Action01 through Action05 all take one pointer and return nothing, forwarding to the
    /// same-named method on the chosen class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Action01(IntPtr pointer)
    {
      if (RLMWrapper.is64BitProcess.Value)
        RLMWrapper64.Action01(pointer);
      else
        RLMWrapper32.Action01(pointer);
    }

    /// <summary>
    /// The numbered IntQuery and PointerQuery members each forward one pointer to the same-named,
    /// same-numbered method on the chosen class. The exceptions are IntQuery03, IntQuery16 and
    /// PointerQuery04, which are reached only through the named wrappers further down.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery01(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery01(pointer) : RLMWrapper32.IntQuery01(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery01(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery01(pointer) : RLMWrapper64.PointerQuery01(pointer);
    }

    /// <summary>
    /// The int type and the buffer are forwarded with the handle unchanged. As with the error
    /// calls, the buffer is allocated by the caller and never touched here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr RlmHostId(
      IntPtr handle,
      int type,
      byte[] buffer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.RlmHostId(handle, type, buffer) : RLMWrapper64.RlmHostId(handle, type, buffer);
    }

    /// <summary>
    /// The string is forwarded without a null or empty check; whatever the caller passes reaches
    /// TextIntQuery01 as is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int TextIntQuery01(IntPtr pointer, string value)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.TextIntQuery01(pointer, value) : RLMWrapper32.TextIntQuery01(pointer, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int TextIntQuery02(
      IntPtr pointer,
      string value)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.TextIntQuery02(pointer, value) : RLMWrapper32.TextIntQuery02(pointer, value);
    }

    /// <summary>
    /// Argument order is kept exactly: the pointer, then number, then value. Swapping the last two
    /// here would change what the called method receives.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int TextIntQuery03(
      IntPtr pointer,
      int number,
      string value)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.TextIntQuery03(pointer, number, value) : RLMWrapper32.TextIntQuery03(pointer, number, value);
    }

    /// <summary>
    /// Forwards first and second in their given order; both are passed unchecked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int TextIntQuery04(
      IntPtr pointer,
      string first,
      string second)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.TextIntQuery04(pointer, first, second) : RLMWrapper32.TextIntQuery04(pointer, first, second);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Action02(IntPtr pointer)
    {
      if (RLMWrapper.is64BitProcess.Value)
        RLMWrapper64.Action02(pointer);
      else
        RLMWrapper32.Action02(pointer);
    }

    /// <summary>
    /// Returns the IntPtr from PointerQuery02 without checking it for zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery02(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery02(pointer) : RLMWrapper64.PointerQuery02(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery02(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery02(pointer) : RLMWrapper32.IntQuery02(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery03(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery03(pointer) : RLMWrapper64.PointerQuery03(pointer);
    }

    /// <summary>
    /// This is the only path to PointerQuery04 in this class. The pointer it returns can be read
    /// with GetStringFromPointer; a zero result would come back from that method as null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr GetRlmExpirationString(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery04(pointer) : RLMWrapper64.PointerQuery04(pointer);
    }

    /// <summary>
    /// Maps to IntQuery03 on the chosen class, which has no same-named wrapper here. The int is
    /// returned exactly as produced, including any negative value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetLicenseExpiryDaysRemaining(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery03(pointer) : RLMWrapper32.IntQuery03(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery04(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery04(pointer) : RLMWrapper32.IntQuery04(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery05(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery05(pointer) : RLMWrapper32.IntQuery05(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery05(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery05(pointer) : RLMWrapper64.PointerQuery05(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery06(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery06(pointer) : RLMWrapper64.PointerQuery06(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery07(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery07(pointer) : RLMWrapper64.PointerQuery07(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery08(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery08(pointer) : RLMWrapper64.PointerQuery08(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery09(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery09(pointer) : RLMWrapper64.PointerQuery09(pointer);
    }

    /// <summary>
    /// IntQuery06 to IntQuery15 follow the same single-pointer, int-returning pattern, each tied to
    /// its own number.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery06(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery06(pointer) : RLMWrapper32.IntQuery06(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery07(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery07(pointer) : RLMWrapper32.IntQuery07(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery08(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery08(pointer) : RLMWrapper32.IntQuery08(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery09(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery09(pointer) : RLMWrapper32.IntQuery09(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery10(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery10(pointer) : RLMWrapper32.IntQuery10(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery11(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery11(pointer) : RLMWrapper32.IntQuery11(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery12(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery12(pointer) : RLMWrapper32.IntQuery12(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery13(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery13(pointer) : RLMWrapper32.IntQuery13(pointer);
    }

    /// <summary>
    /// PointerQuery10 through PointerQuery12 are consecutive pointer-returning forwards with no
    /// extra logic.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery10(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery10(pointer) : RLMWrapper64.PointerQuery10(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery11(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery11(pointer) : RLMWrapper64.PointerQuery11(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery12(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery12(pointer) : RLMWrapper64.PointerQuery12(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery14(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery14(pointer) : RLMWrapper32.IntQuery14(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery13(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery13(pointer) : RLMWrapper64.PointerQuery13(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery15(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery15(pointer) : RLMWrapper32.IntQuery15(pointer);
    }

    /// <summary>
    /// Maps to IntQuery16 on the chosen class, which is why the numbered IntQuery wrappers skip
    /// from 15 to 17.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetRlmLicenseKeysRemaining(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery16(pointer) : RLMWrapper32.IntQuery16(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery14(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery14(pointer) : RLMWrapper64.PointerQuery14(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery17(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery17(pointer) : RLMWrapper32.IntQuery17(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery18(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery18(pointer) : RLMWrapper32.IntQuery18(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery15(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery15(pointer) : RLMWrapper64.PointerQuery15(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery16(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery16(pointer) : RLMWrapper64.PointerQuery16(pointer);
    }

    /// <summary>
    /// Forwards the pointer and two strings to TextPointerQuery01, keeping their order; the result
    /// is an opaque IntPtr.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr TextPointerQuery01(
      IntPtr pointer,
      string first,
      string second)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.TextPointerQuery01(pointer, first, second) : RLMWrapper64.TextPointerQuery01(pointer, first, second);
    }

    /// <summary>
    /// Action03 and Action04 below are void forwards with identical structure; any effect lies
    /// entirely in the called class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Action03(IntPtr pointer)
    {
      if (RLMWrapper.is64BitProcess.Value)
        RLMWrapper64.Action03(pointer);
      else
        RLMWrapper32.Action03(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Action04(IntPtr pointer)
    {
      if (RLMWrapper.is64BitProcess.Value)
        RLMWrapper64.Action04(pointer);
      else
        RLMWrapper32.Action04(pointer);
    }

    /// <summary>
    /// IntQuery19 sits between actions and pointer queries but behaves like every other numbered
    /// int query.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery19(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery19(pointer) : RLMWrapper32.IntQuery19(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery17(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery17(pointer) : RLMWrapper64.PointerQuery17(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery18(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery18(pointer) : RLMWrapper64.PointerQuery18(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery19(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery19(pointer) : RLMWrapper64.PointerQuery19(pointer);
    }

    /// <summary>
    /// IntQuery20 through IntQuery32 form an unbroken run of single-pointer int forwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery20(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery20(pointer) : RLMWrapper32.IntQuery20(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery21(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery21(pointer) : RLMWrapper32.IntQuery21(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery22(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery22(pointer) : RLMWrapper32.IntQuery22(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery23(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery23(pointer) : RLMWrapper32.IntQuery23(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery24(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery24(pointer) : RLMWrapper32.IntQuery24(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery25(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery25(pointer) : RLMWrapper32.IntQuery25(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery26(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery26(pointer) : RLMWrapper32.IntQuery26(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery27(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery27(pointer) : RLMWrapper32.IntQuery27(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery28(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery28(pointer) : RLMWrapper32.IntQuery28(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery29(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery29(pointer) : RLMWrapper32.IntQuery29(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery30(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery30(pointer) : RLMWrapper32.IntQuery30(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery31(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery31(pointer) : RLMWrapper32.IntQuery31(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery32(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery32(pointer) : RLMWrapper32.IntQuery32(pointer);
    }

    /// <summary>
    /// PointerQuery20 interrupts the int run; its result, like every IntPtr here, goes back to the
    /// caller unread.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery20(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery20(pointer) : RLMWrapper64.PointerQuery20(pointer);
    }

    /// <summary>
    /// IntQuery33 to IntQuery41 continue the int-query pattern with no special cases.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery33(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery33(pointer) : RLMWrapper32.IntQuery33(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery34(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery34(pointer) : RLMWrapper32.IntQuery34(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery35(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery35(pointer) : RLMWrapper32.IntQuery35(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery36(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery36(pointer) : RLMWrapper32.IntQuery36(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery37(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery37(pointer) : RLMWrapper32.IntQuery37(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery38(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery38(pointer) : RLMWrapper32.IntQuery38(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery39(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery39(pointer) : RLMWrapper32.IntQuery39(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery40(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery40(pointer) : RLMWrapper32.IntQuery40(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int IntQuery41(IntPtr pointer)
    {
      return RLMWrapper.is64BitProcess.Value ? RLMWrapper64.IntQuery41(pointer) : RLMWrapper32.IntQuery41(pointer);
    }

    /// <summary>
    /// Action05 is the last of the single-pointer void forwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Action05(IntPtr pointer)
    {
      if (RLMWrapper.is64BitProcess.Value)
        RLMWrapper64.Action05(pointer);
      else
        RLMWrapper32.Action05(pointer);
    }

    /// <summary>
    /// The int value is forwarded alongside the pointer without any bounds check.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void IntAction01(
      IntPtr pointer,
      int value)
    {
      if (RLMWrapper.is64BitProcess.Value)
        RLMWrapper64.IntAction01(pointer, value);
      else
        RLMWrapper32.IntAction01(pointer, value);
    }

    /// <summary>
    /// Same shape as IntAction01 but tied to IntAction02 on the chosen class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void IntAction02(
      IntPtr pointer,
      int value)
    {
      if (RLMWrapper.is64BitProcess.Value)
        RLMWrapper64.IntAction02(pointer, value);
      else
        RLMWrapper32.IntAction02(pointer, value);
    }

    /// <summary>
    /// The string goes through unchanged, so null or empty values are left for TextAction01 to
    /// handle.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void TextAction01(
      IntPtr pointer,
      string value)
    {
      if (RLMWrapper.is64BitProcess.Value)
        RLMWrapper64.TextAction01(pointer, value);
      else
        RLMWrapper32.TextAction01(pointer, value);
    }

    /// <summary>
    /// The three strings are forwarded in the order user, host, isvDefinition. Nothing is returned,
    /// so the outcome cannot be seen through this wrapper.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RlmSetEnviron(
      IntPtr handle,
      string user,
      string host,
      string isvDefinition)
    {
      if (RLMWrapper.is64BitProcess.Value)
        RLMWrapper64.RlmSetEnviron(handle, user, host, isvDefinition);
      else
        RLMWrapper32.RlmSetEnviron(handle, user, host, isvDefinition);
    }

    /// <summary>
    /// All nine arguments are forwarded in declaration order. The license byte array is allocated
    /// by the caller and passed through without a length check. The int result is returned as
    /// produced.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int RlmActivationRequest(
      IntPtr handle,
      string url,
      string isv,
      string activationKey,
      string hostIdList,
      string hostName,
      int count,
      string extra,
      byte[] license)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.RlmActivationRequest(handle, url, isv, activationKey, hostIdList, hostName, count, extra, license) : RLMWrapper64.RlmActivationRequest(handle, url, isv, activationKey, hostIdList, hostName, count, extra, license);
    }

    /// <summary>
    /// Forwards six arguments, mixing strings, an int, a caller-owned byte array and a second
    /// IntPtr, in the same order to CompositeQuery.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int CompositeQuery(
      IntPtr pointer,
      string first,
      string second,
      int number,
      byte[] buffer,
      IntPtr target)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.CompositeQuery(pointer, first, second, number, buffer, target) : RLMWrapper64.CompositeQuery(pointer, first, second, number, buffer, target);
    }

    /// <summary>
    /// PointerQuery21 and PointerQuery22 are the last plain pointer forwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery21(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery21(pointer) : RLMWrapper64.PointerQuery21(pointer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr PointerQuery22(IntPtr pointer)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.PointerQuery22(pointer) : RLMWrapper64.PointerQuery22(pointer);
    }

    /// <summary>
    /// The index and target are forwarded without bounds checks; any index validation is left to
    /// the called method.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr IndexedPointerQuery(
      IntPtr pointer,
      int index,
      IntPtr target)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.IndexedPointerQuery(pointer, index, target) : RLMWrapper64.IndexedPointerQuery(pointer, index, target);
    }

    /// <summary>
    /// Same signature as TextPointerQuery01, but tied to TextPointerQuery02 on the chosen class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static IntPtr TextPointerQuery02(
      IntPtr pointer,
      string first,
      string second)
    {
      return !RLMWrapper.is64BitProcess.Value ? RLMWrapper32.TextPointerQuery02(pointer, first, second) : RLMWrapper64.TextPointerQuery02(pointer, first, second);
    }

    /// <summary>
    /// This is the only public member, and it never reads the flag, so it works even before
    /// Initialize. PtrToStringAnsi copies bytes up to the first zero byte into a new managed
    /// string, returns null for IntPtr.Zero, and leaves the native memory in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetStringFromPointer(IntPtr pointer)
    {
      return Marshal.PtrToStringAnsi(pointer);
    }
  }
}
