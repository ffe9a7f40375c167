/*
 * Declares the P/Invoke entry points into the native PoolLicenseManager library: memory
 * allocation, construction and destruction of licenses and license lists, license field accessors,
 * a list size query and a license manager getter. Objects and strings cross only as raw pointers,
 * so callers handle lifetime and conversion.
 */
using System.Runtime.InteropServices;

namespace Vector.PoolLicenseManagerDotNet
{
  /// <summary>
  /// The entry points of the native PoolLicenseManager library that the wrappers call.
  /// </summary>
  internal static unsafe class NativeMethods
  {
    /// <summary>
    /// The name has no extension, so DllImport probing adds the platform's library prefix and
    /// suffix when loading.
    /// </summary>
    const string Library = "PoolLicenseManager";

    [DllImport(Library)]
    public static extern void* operator_new(ulong size);

    [DllImport(Library)]
    public static extern void operator_delete(void* memory);

    /// <summary>
    /// Each construct, destruct and accessor call takes the object pointer as its first argument.
    /// </summary>
    [DllImport(Library)]
    public static extern SoftwareLicense* SoftwareLicense__construct(SoftwareLicense* license);

    [DllImport(Library)]
    public static extern void SoftwareLicense__destruct(SoftwareLicense* license);

    /// <summary>
    /// Strings pass as raw sbyte pointers with no marshalling attribute, so the caller converts to
    /// and from .NET strings and keeps the buffer alive during the call.
    /// </summary>
    [DllImport(Library)]
    public static extern void SoftwareLicense__setLicenseName(SoftwareLicense* license, sbyte* name);

    [DllImport(Library)]
    public static extern sbyte* SoftwareLicense__getLicenseName(SoftwareLicense* license);

    [DllImport(Library)]
    public static extern void SoftwareLicense__setDisplayName(SoftwareLicense* license, sbyte* name);

    [DllImport(Library)]
    public static extern sbyte* SoftwareLicense__getDisplayName(SoftwareLicense* license);

    [DllImport(Library)]
    public static extern void SoftwareLicense__setVersion(SoftwareLicense* license, sbyte* version);

    [DllImport(Library)]
    public static extern sbyte* SoftwareLicense__getVersion(SoftwareLicense* license);

    /// <summary>
    /// U1 marshals the bool as one byte rather than the default four-byte Win32 BOOL, here and on
    /// each flag accessor below.
    /// </summary>
    [DllImport(Library)]
    public static extern void SoftwareLicense__setIsMainLicense(SoftwareLicense* license, [MarshalAs(UnmanagedType.U1)] bool flag);

    [DllImport(Library)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool SoftwareLicense__isMainLicense(SoftwareLicense* license);

    [DllImport(Library)]
    public static extern void SoftwareLicense__setIsVersionLicense(SoftwareLicense* license, [MarshalAs(UnmanagedType.U1)] bool flag);

    [DllImport(Library)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool SoftwareLicense__isVersionLicense(SoftwareLicense* license);

    [DllImport(Library)]
    public static extern void SoftwareLicense__setLicenseAvailable(SoftwareLicense* license, [MarshalAs(UnmanagedType.U1)] bool flag);

    [DllImport(Library)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool SoftwareLicense__isLicenseAvailable(SoftwareLicense* license);

    [DllImport(Library)]
    public static extern SoftwareLicenseList* SoftwareLicenseList__construct(SoftwareLicenseList* list);

    /// <summary>
    /// EntryPoint binds this copy overload to its own export; without it, both overloads would
    /// resolve to SoftwareLicenseList__construct.
    /// </summary>
    [DllImport(Library, EntryPoint = "SoftwareLicenseList__constructCopy")]
    public static extern SoftwareLicenseList* SoftwareLicenseList__construct(SoftwareLicenseList* list, SoftwareLicenseList* otherList);

    [DllImport(Library)]
    public static extern void SoftwareLicenseList__destruct(SoftwareLicenseList* list);

    [DllImport(Library)]
    public static extern int SoftwareLicenseList__size(SoftwareLicenseList* list);

    [DllImport(Library)]
    public static extern ILicenseManager* GetLicenseManager();
  }
}
