/*
 * Declares opaque structs whose Size attributes reserve the byte counts of the native classes, so
 * managed code can hold typed pointers to them without seeing their members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=88)][System.Runtime.CompilerServices.NativeCppClass]
public struct SoftwareLicense
{
	/// <summary>
	/// This field only gives the struct a body; Size sets its length to 88 bytes.
	/// </summary>
	private long _Unused;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)][System.Runtime.CompilerServices.NativeCppClass]
public struct SoftwareLicenseList
{
	private long _Unused;
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=8)][System.Runtime.CompilerServices.NativeCppClass]
internal struct ILicenseManager
{
	private long _Unused;
}
