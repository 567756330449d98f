/*
 * Declares Module1's twelve pinned static fields and the native routines it calls through raw
 * pointers: two pointer-encoding imports from KERNEL32.dll, five externs with no DllImport, and
 * cdecl imports from Welnetix.dll for all the rest. The Welnetix.dll imports cover C stdio and
 * memory routines, MSVC runtime exception helpers, and locale conversion and lock routines. They
 * also cover dl_ utility functions and a long run of accessor-shaped pairs over Welnetix schema
 * types such as table, column, index, partition and database, many of which return pointers to
 * xsd.cxx.tree types. Callers own every pointer: nothing here allocates, pins or frees managed
 * memory, so each argument must stay at a fixed address for the length of its call. Many exports
 * are bound by two or more overloads under one entry-point name, and the overload picked only
 * decides which arguments are pushed.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this static int at one address for the life of the app domain,
	/// so a pointer taken as &amp;csa stays valid across garbage collections and can be stored by
	/// unmanaged code. It starts at zero, the default for a static int, and nothing in its
	/// declaration orders concurrent writers.
	/// </summary>
	[FixedAddressValueType]
	internal static int csa;

	/// <summary>
	/// Pinned like csa, but it holds a b.Progress value. csc, cse, csm and cso are four separate
	/// fields of this type, each with its own fixed address, so a pointer to one never aliases
	/// another; until assigned, each holds the type's default value.
	/// </summary>
	[FixedAddressValueType]
	internal static b.Progress csc;

	[FixedAddressValueType]
	internal static b.Progress cse;

	/// <summary>
	/// A second pinned int, zero until it is written. Because its address is fixed, code that
	/// caches &amp;csj keeps reading the live value rather than a stale copy.
	/// </summary>
	[FixedAddressValueType]
	internal static int csj;

	/// <summary>
	/// The runtime stores a bool field in one byte, and this one is false until assigned. Unmanaged
	/// code that reads or writes it through its fixed address has to use a one-byte access, since a
	/// four-byte write would also overwrite the three bytes after it.
	/// </summary>
	[FixedAddressValueType]
	internal static bool csl;

	/// <summary>
	/// Its type, delegate*&lt;void&gt;*, points at a slot holding a function pointer that takes
	/// nothing and returns nothing, so it can address one element of an array of such callbacks; it
	/// is null until assigned. Pointer arithmetic on it counts slots, not bytes: with 8-byte
	/// function pointers, an end 24 bytes past a begin of the same type gives end - begin == 3.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	[FixedAddressValueType]
	internal static b.Progress csm;

	[FixedAddressValueType]
	internal static b.Progress cso;

	/// <summary>
	/// An untyped pinned pointer, null until assigned. The attribute fixes only where the field
	/// itself lives; the memory it points at is neither kept alive nor released by the field, so
	/// whoever stores an address here decides that memory's lifetime.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* cuj;

	[FixedAddressValueType]
	internal static int cuk;

	/// <summary>
	/// Same type as __onexitend_app_domain. Pinning fixes where this pointer field lives, which
	/// matters if native code updates it through its address; the callback slots it points at are
	/// not covered by the attribute.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Declared as a ulong, the width this class uses for native sizes (fread, calloc and memmove
	/// all take ulong counts). Nothing in these declarations links it to the begin and end pointers
	/// above, so code that moves one of the three has to update the others itself.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Bound to KERNEL32.dll instead of Welnetix.dll, with no CallingConvention and no
	/// SetLastError, so the platform default convention applies and the thread's last error is not
	/// captured after the call. ReliabilityContract with Cer.Success and WillNotCorruptState tells
	/// the runtime the call can run inside a constrained execution region without failing or
	/// leaving state half-changed. The Win32 routine reverses EncodePointer within the same
	/// process, and decoding a value that was never encoded yields an unrelated address.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public static extern unsafe void* DecodePointer(void* _Ptr);

	/// <summary>
	/// The Win32 routine returns its argument transformed with a value private to the process. An
	/// encoded function pointer held in a field therefore cannot be called directly; it must go
	/// back through DecodePointer first. Encoded values mean nothing to another process, so they
	/// must not be persisted or shared.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Each Welnetix.dll import uses CallingConvention.Cdecl, where the caller removes its own
	/// arguments from the stack, and SetLastError = true, so the runtime saves the thread's last
	/// error right after the call for Marshal.GetLastWin32Error. MethodImplOptions.Unmanaged marks
	/// the body as native. eyf receives a std._Locinfo address and a _Cvtvec address and returns a
	/// _Cvtvec address; whether the result equals the second argument is decided in native code.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyf", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe _Cvtvec* eyf(std._Locinfo* param0, _Cvtvec* param1);

	/// <summary>
	/// eyg and eyh share one signature over a std._Locinfo address and return a ushort pointer.
	/// ushort is 16 bits, so the result steps in 2-byte units: ptr + 3 lies 6 bytes past ptr. With
	/// identical signatures, a call meant for one compiles just as well against the other.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyg", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ushort* eyg(std._Locinfo* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyh", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ushort* eyh(std._Locinfo* param0);

	/// <summary>
	/// Returns a 64-bit unsigned value from a std.locale.id address. Keeping it as ulong preserves
	/// values above uint.MaxValue, which a cast to int or uint on the managed side would truncate.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyi", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong eyi(std.locale.id* param0);

	/// <summary>
	/// MarshalAs(UnmanagedType.U1) on the return makes the marshaler read one byte, the size of a
	/// native C++ bool. Without it, the default four-byte BOOL rule would read three more bytes
	/// that the native function never set, and a native false could come back as true. Any nonzero
	/// low byte yields true.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyj", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool eyj(std.codecvt_base* param0);

	/// <summary>
	/// Takes a std.mo address and returns nothing. std.mo is also the type eyt returns, so a std.mo
	/// obtained there can be handed to this call while its memory is still valid.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyk", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void eyk(std.mo* param0);

	/// <summary>
	/// The long and int here are 64-bit and 32-bit signed values. Nothing at the boundary checks
	/// them against the native parameters, so the declared widths and order must match the export
	/// exactly, and a negative long reaches native code unchanged.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyl", SetLastError = true)]
	internal static extern unsafe std.mq* eyl(std.mq* param0, long param1, int param2);

	/// <summary>
	/// Passes an 8-bit character pointer with a separate 64-bit length. The pointer is a raw
	/// address: if it points into a managed array or string, the caller has to pin it with a fixed
	/// block for the whole call, because nothing in this declaration does so.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eym", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ms* eym(std.ms* param0, sbyte* param1, long param2);

	/// <summary>
	/// std.ms addresses also go to eym, eyu and the first fft overload. One std.ms block can
	/// therefore travel through several of these calls and must stay at the same address
	/// throughout.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyn", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void eyn(std.ms* param0);

	/// <summary>
	/// Returns a std.mu address for a std.mu address; eyp below takes the same type and returns
	/// nothing. These two are the only declarations here that use std.mu.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyo", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.mu* eyo(std.mu* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyp", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void eyp(std.mu* param0);

	/// <summary>
	/// eyq and eyr have the same parameter and return types, so a call routed to the wrong one
	/// compiles without complaint. The long result is signed, so a negative value from native code
	/// arrives unchanged.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyq", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long eyq(std.ls* param0, sbyte* param1, long param2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyr", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long eyr(std.ls* param0, sbyte* param1, long param2);

	/// <summary>
	/// Takes a std.ls address and returns nothing. Most std.ls routines in this class take that
	/// pointer first, so the std.ls memory has to outlive every call in a sequence made on it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eys", SetLastError = true)]
	internal static extern unsafe void eys(std.ls* param0);

	/// <summary>
	/// Combines a std.mo address, a std.ls address and an int into a std.mo address. It is the only
	/// declaration that returns std.mo, the type eyk consumes.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyt", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.mo* eyt(std.mo* param0, std.ls* param1, int param2);

	/// <summary>
	/// The bool parameter carries MarshalAs U1, so true crosses as the single byte 1 and false as
	/// 0, matching a native one-byte bool rather than a four-byte BOOL.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyu", SetLastError = true)]
	internal static extern unsafe std.ms* eyu(std.ms* param0, std.ls* param1, [MarshalAs(UnmanagedType.U1)] bool param2, int param3);

	/// <summary>
	/// eyv and eyz share this signature: a std.ls address in and a signed 64-bit value out.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyv", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe long eyv(std.ls* param0);

	/// <summary>
	/// Returns the address of 8-bit characters held in native memory. eyw, eza, ezb, ezc, ezf, ezg,
	/// ezh and ezi all have this shape. Reading the text with Marshal.PtrToStringAnsi copies up to
	/// the first zero byte, so the managed string stays intact even if the native buffer later
	/// changes.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyw", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* eyw(std.ls* param0);

	/// <summary>
	/// A second declaration further down binds this same eyx export with one sbyte* fewer. The C#
	/// overload chosen only decides how many arguments are passed; the native code at eyx reads the
	/// parameters it was built for, whichever overload pushed them.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyx", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void eyx(std.ls* param0, sbyte* param1, sbyte* param2, sbyte* param3);

	/// <summary>
	/// eyy and eze share this shape, a std.ls address plus a 32-bit int, and return nothing.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyy", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void eyy(std.ls* param0, int param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyz", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long eyz(std.ls* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eza", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* eza(std.ls* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezb", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* ezb(std.ls* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezc", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* ezc(std.ls* param0);

	/// <summary>
	/// ezd has exactly the parameter list of the four-argument eyx, so the two can be swapped at a
	/// call site without any compile error.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezd", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ezd(std.ls* param0, sbyte* param1, sbyte* param2, sbyte* param3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eze", SetLastError = true)]
	internal static extern unsafe void eze(std.ls* param0, int param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezf", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* ezf(std.ls* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezg", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* ezg(std.ls* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezh", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* ezh(std.ls* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezi", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* ezi(std.ls* param0);

	/// <summary>
	/// ezj and ezk share this eight-argument signature, which follows the std::codecvt in/out
	/// shape. It takes a std.nc address and a conversion state, then a source range as begin and
	/// end plus an sbyte** that receives how far the source was read, then a destination range with
	/// its own sbyte**. Under that contract, consuming 6 of 10 source bytes leaves the first
	/// out-pointer at begin + 6. Both sbyte** slots are written, so they must point at writable
	/// locals.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezj", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ezj(std.nc* param0, _Mbstatet* param1, sbyte* param2, sbyte* param3, sbyte** param4, sbyte* param5, sbyte* param6, sbyte** param7);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezk", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int ezk(std.nc* param0, _Mbstatet* param1, sbyte* param2, sbyte* param3, sbyte** param4, sbyte* param5, sbyte* param6, sbyte** param7);

	/// <summary>
	/// After the std.ls address come two groups of sbyte**, sbyte** and int*, each pointing at a
	/// location the native side may write, so every one must address writable memory of exactly
	/// that width. The one-argument overload below binds the same ezl export and passes none of
	/// them.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezl", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ezl(std.ls* param0, sbyte** param1, sbyte** param2, int* param3, sbyte** param4, sbyte** param5, int* param6);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezl", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ezl(std.ls* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eyx", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void eyx(std.ls* param0, sbyte* param1, sbyte* param2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezm", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.ls* ezm(std.ls* param0);

	/// <summary>
	/// A five-argument form over the same std.nc address and conversion state as ezj and ezk. It
	/// has one destination range and one sbyte** written back, and reads no source range, which
	/// matches the codecvt unshift shape.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezn", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ezn(std.nc* param0, _Mbstatet* param1, sbyte* param2, sbyte* param3, sbyte** param4);

	/// <summary>
	/// Takes the address of a std.locale.facet pointer slot and a std.locale address, and returns a
	/// ulong. The double pointer lets native code store a facet address into the caller's variable,
	/// so that variable may be overwritten by the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezo", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong ezo(std.locale.facet** param0, std.locale* param1);

	/// <summary>
	/// Takes a byte buffer, its length as an unsigned 64-bit count and an 8-bit character pointer,
	/// and returns an 8-bit character pointer. The length cannot be negative: an int of -1
	/// converted to ulong becomes 18446744073709551615, far past any real buffer.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_character_to_string", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* dl_character_to_string(byte* param0, ulong param1, sbyte* param2);

	/// <summary>
	/// Receives a C stream and three out slots: two sbyte*** and one int**. Each slot receives the
	/// address of a field rather than its value, so writing through what comes back changes the
	/// stream's own buffer bookkeeping. The int result is a status.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_get_stream_buffer_pointers", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _get_stream_buffer_pointers(_iobuf* param0, sbyte*** param1, sbyte*** param2, int** param3);

	/// <summary>
	/// Takes no arguments and returns nothing. In the MSVC runtime, the routine of this name
	/// reports an invalid parameter and does not return, so code placed after a call to it should
	/// not be relied on to run.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_invalid_parameter_noinfo_noreturn", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _invalid_parameter_noinfo_noreturn();

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_wassert", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _wassert(char* param0, char* param1, uint param2);

	/// <summary>
	/// Seeks a C stream with a 64-bit offset. The int origin follows C's SEEK_SET, SEEK_CUR and
	/// SEEK_END values 0, 1 and 2, so _fseeki64(f, -16, 2) moves to 16 bytes before the end. It
	/// returns 0 on success and nonzero on failure.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_fseeki64", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _fseeki64(_iobuf* param0, long param1, int param2);

	/// <summary>
	/// Maps one int to another. Taking and returning int rather than a byte leaves room for values
	/// outside 0 to 255, as the C character functions allow for EOF.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_locale_toupper", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int dl_locale_toupper(int param0);

	/// <summary>
	/// Has C fread's shape: buffer, element size, element count, stream. Under that contract the
	/// result counts whole elements, not bytes: asking for 10 elements of 4 bytes reads up to 40
	/// bytes and returns 10, or fewer at end of file or on error. The buffer must hold size times
	/// count bytes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fread", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong fread(void* param0, ulong param1, ulong param2, _iobuf* param3);

	/// <summary>
	/// One of three int-to-int dl_datatype_ routines, with dl_datatype_class and
	/// dl_datatype_needs_syntax_length. None takes a pointer, so they can be called without setting
	/// up any native buffers.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_datatype_default_length", SetLastError = true)]
	internal static extern int dl_datatype_default_length(int param0);

	/// <summary>
	/// Restores a position saved by fgetpos. The position travels as a long through a pointer and
	/// is opaque: it should be the exact value fgetpos wrote, not one computed from byte counts.
	/// Returns 0 on success.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fsetpos", SetLastError = true)]
	internal static extern unsafe int fsetpos(_iobuf* param0, long* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gnw", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* gnw(sbyte* param0, int param1);

	/// <summary>
	/// Takes an 8-bit string, an int and a second 8-bit buffer, and returns an int. The second
	/// buffer travels without a length of its own, so the int argument is the only size information
	/// the native side receives.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_trim_filename", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int dl_trim_filename(sbyte* param0, int param1, sbyte* param2);

	/// <summary>
	/// Has C ungetc's shape: it pushes one character back onto a stream. The character goes as an
	/// int so that EOF (-1) stays distinct from byte 255. Under C rules, pushing EOF fails and
	/// leaves the stream unchanged, and success returns the character pushed.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ungetc", SetLastError = true)]
	internal static extern unsafe int ungetc(int param0, _iobuf* param1);

	/// <summary>
	/// Takes nothing and returns an int. The register and unregister routines below take untyped
	/// buffers, and in the MSVC runtime this call reports the size such a buffer needs.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxQueryExceptionSize", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_mem_ifree", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void dl_mem_ifree(int param0, void* param1, sbyte* param2, int param3);

	/// <summary>
	/// Takes four 8-bit strings and returns the address of 8-bit text. Nothing here frees the
	/// returned text; its release is up to the native side.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_tempnam", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* dl_tempnam(sbyte* param0, sbyte* param1, sbyte* param2, sbyte* param3);

	/// <summary>
	/// Raises a native C++ exception. The first argument is the address of the exception object,
	/// and the second describes its type for matching catch clauses. In the MSVC runtime this call
	/// does not return normally.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_CxxThrowException", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* param0, _s__ThrowInfo* param1);

	/// <summary>
	/// Has C setvbuf's shape: stream, buffer, mode, size. Under C rules it must be called before
	/// any other operation on the stream, and a null buffer lets the library allocate one. A
	/// supplied buffer must outlive its use by the stream, so a managed array would need to stay
	/// pinned until the stream closes. Returns 0 on success.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "setvbuf", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int setvbuf(_iobuf* param0, sbyte* param1, int param2, ulong param3);

	/// <summary>
	/// Writes the stream's current position into the long the pointer addresses; that value should
	/// be kept unchanged for fsetpos. Returns 0 on success and nonzero on failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgetpos", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fgetpos(_iobuf* param0, long* param1);

	/// <summary>
	/// Takes a tableTypeType address and a tableTypeType.value passed by value, and returns a
	/// tableTypeType address. The same enum-wrapping shape recurs for databaseSubtypeType (ezw),
	/// tableConstraintType (fad), welnetixDomainType (fct), indexTypeType (fdg), databaseTypeType
	/// (feo), indexOptionsEnum (ffu), tableCachingTypeType (fgf) and one datatypeType overload of
	/// fgm. It also recurs for dataclassType (fgn), environmentNodeTypeType (fgu), columnFormatType
	/// (fgz), columnTypeType (fha) and indexMaintenanceType (fhd).
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezp", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.tableTypeType* ezp(Welnetix.tableTypeType* param0, Welnetix.tableTypeType.value param1);

	/// <summary>
	/// This is the first setter/getter pair. One overload takes an object address and a value
	/// address and returns nothing; the other takes the object address alone and returns a pointer.
	/// Both bind one export named ezq, so the same native entry point receives either argument
	/// list. Here the getter returns xsd.cxx.tree.hu, the type the setter accepts, but in many
	/// later pairs the two differ: fbf, for example, accepts a nameType and returns an
	/// xsd.cxx.tree.kz.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezq", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ezq(Welnetix.partitionsType* param0, xsd.cxx.tree.hu* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezq", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.hu* ezq(Welnetix.partitionsType* param0);

	/// <summary>
	/// Takes and returns a partitionsType address. The same self-typed shape recurs for many types
	/// below (faf, fah, faq, fbe, fbp, fbv, fch, fcs, fdf and others); the result allows chaining,
	/// but whether it equals the argument is decided in native code.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezr", SetLastError = true)]
	internal static extern unsafe Welnetix.partitionsType* ezr(Welnetix.partitionsType* param0);

	/// <summary>
	/// ezs and goq share this signature exactly, a statistics3 address in and an xsd.cxx.tree.kw
	/// address out, so a call bound to the wrong one compiles unnoticed. kw is returned by about
	/// forty getters in this class.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezs", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* ezs(Welnetix.statistics3* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "goq", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* goq(Welnetix.statistics3* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezt", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.jj* ezt(Welnetix.statistics3* param0);

	/// <summary>
	/// node4 has just two calls, ezu and ezv, both read-only in shape. Each takes the node4 address
	/// and returns a pointer, and neither takes a value to store.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezu", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.kz* ezu(Welnetix.node4* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezv", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.jm* ezv(Welnetix.node4* param0);

	/// <summary>
	/// The databaseSubtypeType addresses this produces are what fhn stores on a node1, whose getter
	/// then hands back xsd.cxx.tree.kk rather than databaseSubtypeType.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezw", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.databaseSubtypeType* ezw(Welnetix.databaseSubtypeType* param0, Welnetix.databaseSubtypeType.value param1);

	/// <summary>
	/// environmentNodesType uses xsd.cxx.tree.gm on both sides of its pair, so the getter's result
	/// has exactly the type the setter accepts and can be passed straight back.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezx", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ezx(Welnetix.environmentNodesType* param0, xsd.cxx.tree.gm* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezx", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.gm* ezx(Welnetix.environmentNodesType* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezy", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.environmentNodesType* ezy(Welnetix.environmentNodesType* param0);

	/// <summary>
	/// ezz and faa carry identical overload pairs over indexGroupIndex and nameType. Exchanging the
	/// two names at a call site compiles without error, so each call has to be checked against the
	/// export it means.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezz", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ezz(Welnetix.indexGroupIndex* param0, Welnetix.nameType* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ezz", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.nameType* ezz(Welnetix.indexGroupIndex* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "faa", SetLastError = true)]
	internal static extern unsafe void faa(Welnetix.indexGroupIndex* param0, Welnetix.nameType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "faa", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.nameType* faa(Welnetix.indexGroupIndex* param0);

	/// <summary>
	/// The setter passes a ulong by address rather than by value: the caller writes the number into
	/// memory and hands over its location, as in ulong n = 5; fab(g, &amp;n). A stack local
	/// satisfies the need for it not to move. Most ulong* setters here pair with a getter returning
	/// xsd.cxx.tree.kw; fau instead returns ulong*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fab", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fab(Welnetix.indexGroupIndex* param0, ulong* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fab", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.kw* fab(Welnetix.indexGroupIndex* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fac", SetLastError = true)]
	internal static extern unsafe Welnetix.indexGroupIndex* fac(Welnetix.indexGroupIndex* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fad", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.tableConstraintType* fad(Welnetix.tableConstraintType* param0, Welnetix.tableConstraintType.value param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fae", SetLastError = true)]
	internal static extern unsafe void fae(Welnetix.databasesType* param0, xsd.cxx.tree.gp* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fae", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.gp* fae(Welnetix.databasesType* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "faf", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.databasesType* faf(Welnetix.databasesType* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fag", SetLastError = true)]
	internal static extern unsafe void fag(Welnetix.constraintsType* param0, xsd.cxx.tree.hr* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fag", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.hr* fag(Welnetix.constraintsType* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fah", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.constraintsType* fah(Welnetix.constraintsType* param0);

	/// <summary>
	/// fai takes a tokenType address and 8-bit text and returns a tokenType address, while faj
	/// takes the tokenType address alone and returns nothing. The same text-in and bare-address
	/// pairing recurs for optionsType (fdc, fdd), physicalType (fem, fen) and nameType (fes, fet).
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fai", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.tokenType* fai(Welnetix.tokenType* param0, sbyte* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "faj", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void faj(Welnetix.tokenType* param0);

	/// <summary>
	/// fak, fam and fan all store a nameType on a constraint. fak reads back nameType itself, while
	/// fam and fan read back xsd.cxx.tree.kz, so their getters' results cannot be passed back to
	/// their own setters.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fak", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fak(Welnetix.constraint* param0, Welnetix.nameType* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fak", SetLastError = true)]
	internal static extern unsafe Welnetix.nameType* fak(Welnetix.constraint* param0);

	/// <summary>
	/// fal's setter takes a std.ij address while its getter returns a constraintColumns address.
	/// Because the types differ, the C# compiler rejects handing the getter's result back to this
	/// setter.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fal", SetLastError = true)]
	internal static extern unsafe void fal(Welnetix.constraint* param0, std.ij* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fal", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.constraintColumns* fal(Welnetix.constraint* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fam", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fam(Welnetix.constraint* param0, Welnetix.nameType* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fam", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kz* fam(Welnetix.constraint* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fan", SetLastError = true)]
	internal static extern unsafe void fan(Welnetix.constraint* param0, Welnetix.nameType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fan", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kz* fan(Welnetix.constraint* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fao", SetLastError = true)]
	internal static extern unsafe void fao(Welnetix.constraint* param0, ulong* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fao", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* fao(Welnetix.constraint* param0);

	/// <summary>
	/// fap is symmetric, using tableConstraintType in both its setter and getter. fad above
	/// produces tableConstraintType addresses from a tableConstraintType.value, so its result fits
	/// this setter directly.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fap", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fap(Welnetix.constraint* param0, Welnetix.tableConstraintType* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fap", SetLastError = true)]
	internal static extern unsafe Welnetix.tableConstraintType* fap(Welnetix.constraint* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "faq", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.constraint* faq(Welnetix.constraint* param0);

	/// <summary>
	/// Column accessors run from far to fbe. Most setters here take a Welnetix type and read back
	/// an xsd.cxx.tree type. The exceptions are far and fat, which read back the same nameType and
	/// datatypeType they accept, and fau, which hands back a bare ulong*.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "far", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void far(Welnetix.column* param0, Welnetix.nameType* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "far", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.nameType* far(Welnetix.column* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fas", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fas(Welnetix.column* param0, Welnetix.physicalType* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fas", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kx* fas(Welnetix.column* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fat", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fat(Welnetix.column* param0, Welnetix.datatypeType* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fat", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.datatypeType* fat(Welnetix.column* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fau", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fau(Welnetix.column* param0, ulong* param1);

	/// <summary>
	/// Unlike the other ulong* pairs, this getter returns a ulong* rather than an xsd.cxx.tree.kw,
	/// so the caller reads the number directly, as in ulong v = *fau(c). The value lives in native
	/// memory, not in the caller's variable.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fau", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe ulong* fau(Welnetix.column* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fav", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fav(Welnetix.column* param0, Welnetix.tokenType* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fav", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kj* fav(Welnetix.column* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "faw", SetLastError = true)]
	internal static extern unsafe void faw(Welnetix.column* param0, Welnetix.columnFormatType* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "faw", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.jv* faw(Welnetix.column* param0);

	/// <summary>
	/// fax takes an xsd.cxx.tree.gl address and reads back an xsd.cxx.tree.ky. The same gl-in,
	/// ky-out pairing recurs for fbg, fbj, fbs, fdu, fdw, fdz, fff, fgq, fhi and fhj.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fax", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fax(Welnetix.column* param0, xsd.cxx.tree.gl* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fax", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.ky* fax(Welnetix.column* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fay", SetLastError = true)]
	internal static extern unsafe void fay(Welnetix.column* param0, Welnetix.columnDefaultType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fay", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.ju* fay(Welnetix.column* param0);

	/// <summary>
	/// faz and fba have only the read form: one column address in, one xsd.cxx.tree address out.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "faz", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.jt* faz(Welnetix.column* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fba", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.js* fba(Welnetix.column* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbb", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fbb(Welnetix.column* param0, ulong* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbb", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fbb(Welnetix.column* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbc", SetLastError = true)]
	internal static extern unsafe void fbc(Welnetix.column* param0, Welnetix.columnTypeType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbc", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.jr* fbc(Welnetix.column* param0);

	/// <summary>
	/// bool* passes the address of a managed bool, which occupies one byte, so native code reading
	/// it must read a single byte; true is stored as 1. The getter returns xsd.cxx.tree.jx, as do
	/// the other bool* pairs fec, fed, feq and fhw.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbd", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fbd(Welnetix.column* param0, bool* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbd", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.jx* fbd(Welnetix.column* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbe", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.column* fbe(Welnetix.column* param0);

	/// <summary>
	/// environmentType accessors run from fbf to fbp. fbh, fbk and fbl have identical overload
	/// pairs over physicalType and xsd.cxx.tree.kx, and fbg and fbj have identical pairs over gl
	/// and ky, so those names can be mixed up at call sites without any compile error.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbf", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fbf(Welnetix.environmentType* param0, Welnetix.nameType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbf", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kz* fbf(Welnetix.environmentType* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbg", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fbg(Welnetix.environmentType* param0, xsd.cxx.tree.gl* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbg", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.ky* fbg(Welnetix.environmentType* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbh", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fbh(Welnetix.environmentType* param0, Welnetix.physicalType* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbh", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kx* fbh(Welnetix.environmentType* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbi", SetLastError = true)]
	internal static extern unsafe void fbi(Welnetix.environmentType* param0, ulong* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbi", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* fbi(Welnetix.environmentType* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbj", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fbj(Welnetix.environmentType* param0, xsd.cxx.tree.gl* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbj", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.ky* fbj(Welnetix.environmentType* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbk", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fbk(Welnetix.environmentType* param0, Welnetix.physicalType* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbk", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kx* fbk(Welnetix.environmentType* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbl", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fbl(Welnetix.environmentType* param0, Welnetix.physicalType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbl", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kx* fbl(Welnetix.environmentType* param0);

	/// <summary>
	/// fbm stores a std.go and reads back xsd.cxx.tree.kv, and fbn stores a std.gr and reads back
	/// xsd.cxx.tree.ku. In both, the type written is not the type read.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbm", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fbm(Welnetix.environmentType* param0, std.go* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbm", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kv* fbm(Welnetix.environmentType* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbn", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fbn(Welnetix.environmentType* param0, std.gr* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbn", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.ku* fbn(Welnetix.environmentType* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbo", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fbo(Welnetix.environmentType* param0, ulong* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbo", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.kw* fbo(Welnetix.environmentType* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbp", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.environmentType* fbp(Welnetix.environmentType* param0);

	/// <summary>
	/// Partition accessors run from fbq to fbv. fbt offers only the read form, returning
	/// xsd.cxx.tree.jw.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbq", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fbq(Welnetix.partition* param0, Welnetix.nameType* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbq", SetLastError = true)]
	internal static extern unsafe Welnetix.nameType* fbq(Welnetix.partition* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbr", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fbr(Welnetix.partition* param0, Welnetix.physicalType* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbr", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kx* fbr(Welnetix.partition* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbs", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fbs(Welnetix.partition* param0, xsd.cxx.tree.gl* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbs", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.ky* fbs(Welnetix.partition* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbt", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.jw* fbt(Welnetix.partition* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbu", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fbu(Welnetix.partition* param0, ulong* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbu", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* fbu(Welnetix.partition* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbv", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.partition* fbv(Welnetix.partition* param0);

	/// <summary>
	/// statistics5 has only read forms, seven in all: fbw, fbx, fby, fbz and fcb return kw, fca
	/// returns jk and fcc returns jh. With five calls of one signature, a swapped name returns a
	/// different value without any compile error.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbw", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* fbw(Welnetix.statistics5* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbx", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fbx(Welnetix.statistics5* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fby", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.kw* fby(Welnetix.statistics5* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fbz", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.kw* fbz(Welnetix.statistics5* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fca", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.jk* fca(Welnetix.statistics5* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcb", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* fcb(Welnetix.statistics5* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcc", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.jh* fcc(Welnetix.statistics5* param0);

	/// <summary>
	/// fcd and fce both store a nameType on an indexGroup, but fcd reads back nameType while fce
	/// reads back xsd.cxx.tree.kz. fcf stores a std.hh and reads back indexGroupIndexes.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcd", SetLastError = true)]
	internal static extern unsafe void fcd(Welnetix.indexGroup* param0, Welnetix.nameType* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcd", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.nameType* fcd(Welnetix.indexGroup* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fce", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fce(Welnetix.indexGroup* param0, Welnetix.nameType* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fce", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kz* fce(Welnetix.indexGroup* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcf", SetLastError = true)]
	internal static extern unsafe void fcf(Welnetix.indexGroup* param0, std.hh* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcf", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.indexGroupIndexes* fcf(Welnetix.indexGroup* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcg", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fcg(Welnetix.indexGroup* param0, ulong* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcg", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fcg(Welnetix.indexGroup* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fch", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.indexGroup* fch(Welnetix.indexGroup* param0);

	/// <summary>
	/// Index accessors run from fci to fcs. fcl and fcm have only the read form. fck stores std.ib
	/// but returns jq, fcn stores std.ig but returns indexComponentsType, and fcr is symmetric over
	/// indexTypeType, which fdg produces from an indexTypeType.value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fci", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fci(Welnetix.index* param0, Welnetix.nameType* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fci", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.nameType* fci(Welnetix.index* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcj", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fcj(Welnetix.index* param0, Welnetix.physicalType* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcj", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.kx* fcj(Welnetix.index* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fck", SetLastError = true)]
	internal static extern unsafe void fck(Welnetix.index* param0, std.ib* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fck", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.jq* fck(Welnetix.index* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcl", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.jp* fcl(Welnetix.index* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcm", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.jo* fcm(Welnetix.index* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcn", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fcn(Welnetix.index* param0, std.ig* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcn", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.indexComponentsType* fcn(Welnetix.index* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fco", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fco(Welnetix.index* param0, Welnetix.dataclassType* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fco", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.jn* fco(Welnetix.index* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcp", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fcp(Welnetix.index* param0, ulong* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcp", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* fcp(Welnetix.index* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcq", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fcq(Welnetix.index* param0, ulong* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcq", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fcq(Welnetix.index* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcr", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fcr(Welnetix.index* param0, Welnetix.indexTypeType* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcr", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.indexTypeType* fcr(Welnetix.index* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcs", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.index* fcs(Welnetix.index* param0);

	/// <summary>
	/// Produces welnetixDomainType addresses from a welnetixDomainType.value. ffp stores such an
	/// address on a table and reads back xsd.cxx.tree.kb rather than welnetixDomainType.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fct", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.welnetixDomainType* fct(Welnetix.welnetixDomainType* param0, Welnetix.welnetixDomainType.value param1);

	/// <summary>
	/// statistics1 has seven read forms. fcu, fcv, fcw, fcy and fcz return kw, and fcx and fda both
	/// return jk, so those two also share one signature.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcu", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fcu(Welnetix.statistics1* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcv", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fcv(Welnetix.statistics1* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcw", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fcw(Welnetix.statistics1* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcx", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.jk* fcx(Welnetix.statistics1* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcy", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.kw* fcy(Welnetix.statistics1* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fcz", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fcz(Welnetix.statistics1* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fda", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.jk* fda(Welnetix.statistics1* param0);

	/// <summary>
	/// Returns a columnDefaultType address from a columnDefaultType address and 8-bit text. fay
	/// stores a columnDefaultType on a column but reads back xsd.cxx.tree.ju, a different type.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdb", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.columnDefaultType* fdb(Welnetix.columnDefaultType* param0, sbyte* param1);

	/// <summary>
	/// fdc and fdd form the text-in and bare-address pair for optionsType. fdv stores optionsType
	/// addresses on a node2 and reads back jz.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdc", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.optionsType* fdc(Welnetix.optionsType* param0, sbyte* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdd", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fdd(Welnetix.optionsType* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fde", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fde(Welnetix.tablesType* param0, xsd.cxx.tree.hc* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fde", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.hc* fde(Welnetix.tablesType* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdf", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.tablesType* fdf(Welnetix.tablesType* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdg", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.indexTypeType* fdg(Welnetix.indexTypeType* param0, Welnetix.indexTypeType.value param1);

	/// <summary>
	/// On a constraintColumn, fdh stores and returns nameType, fdi stores a ulong by address and
	/// returns kw, and fdj returns the type it takes.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdh", SetLastError = true)]
	internal static extern unsafe void fdh(Welnetix.constraintColumn* param0, Welnetix.nameType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdh", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.nameType* fdh(Welnetix.constraintColumn* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdi", SetLastError = true)]
	internal static extern unsafe void fdi(Welnetix.constraintColumn* param0, ulong* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdi", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fdi(Welnetix.constraintColumn* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdj", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.constraintColumn* fdj(Welnetix.constraintColumn* param0);

	/// <summary>
	/// indexNodesType has this single call, a read form returning xsd.cxx.tree.ks.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdk", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.ks* fdk(Welnetix.indexNodesType* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdl", SetLastError = true)]
	internal static extern unsafe void fdl(Welnetix.indexGroupIndexes* param0, xsd.cxx.tree.hf* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdl", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.hf* fdl(Welnetix.indexGroupIndexes* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdm", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.indexGroupIndexes* fdm(Welnetix.indexGroupIndexes* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdn", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fdn(Welnetix.indexGroupsType* param0, xsd.cxx.tree.gz* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdn", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.gz* fdn(Welnetix.indexGroupsType* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdo", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.indexGroupsType* fdo(Welnetix.indexGroupsType* param0);

	/// <summary>
	/// node3 has two read forms: fdp returns kz and fdq returns jt, the same type faz returns for a
	/// column.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdp", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kz* fdp(Welnetix.node3* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdq", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.jt* fdq(Welnetix.node3* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdr", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fdr(Welnetix.indexesType* param0, xsd.cxx.tree.ho* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdr", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.ho* fdr(Welnetix.indexesType* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fds", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.indexesType* fds(Welnetix.indexesType* param0);

	/// <summary>
	/// node2 has the longest accessor run here, from fdt to fee. It includes three gl/ky pairs
	/// (fdu, fdw, fdz) with identical signatures, an optionsType setter whose getter returns jz,
	/// and two bool* pairs (fec, fed) that also share one signature.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdt", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fdt(Welnetix.node2* param0, Welnetix.nameType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdt", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kz* fdt(Welnetix.node2* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdu", SetLastError = true)]
	internal static extern unsafe void fdu(Welnetix.node2* param0, xsd.cxx.tree.gl* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdu", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.ky* fdu(Welnetix.node2* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdv", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fdv(Welnetix.node2* param0, Welnetix.optionsType* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdv", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.jz* fdv(Welnetix.node2* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdw", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fdw(Welnetix.node2* param0, xsd.cxx.tree.gl* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdw", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.ky* fdw(Welnetix.node2* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdx", SetLastError = true)]
	internal static extern unsafe void fdx(Welnetix.node2* param0, Welnetix.indexMaintenanceType* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdx", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kl* fdx(Welnetix.node2* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdy", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fdy(Welnetix.node2* param0, Welnetix.tableCachingTypeType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdy", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.jy* fdy(Welnetix.node2* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdz", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fdz(Welnetix.node2* param0, xsd.cxx.tree.gl* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fdz", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.ky* fdz(Welnetix.node2* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fea", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.ki* fea(Welnetix.node2* param0);

	/// <summary>
	/// feb has only the write form, a ulong passed by address with no result, so nothing comes back
	/// to confirm what was stored.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "feb", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void feb(Welnetix.node2* param0, ulong* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fec", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fec(Welnetix.node2* param0, bool* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fec", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.jx* fec(Welnetix.node2* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fed", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fed(Welnetix.node2* param0, bool* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fed", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.jx* fed(Welnetix.node2* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fee", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.node2* fee(Welnetix.node2* param0);

	/// <summary>
	/// statistics4 repeats statistics5's seven-call mix: fef, feg, feh, fej and fek return kw, fei
	/// returns jk and fel returns jh.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fef", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fef(Welnetix.statistics4* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "feg", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* feg(Welnetix.statistics4* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "feh", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* feh(Welnetix.statistics4* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fei", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.jk* fei(Welnetix.statistics4* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fej", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fej(Welnetix.statistics4* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fek", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.kw* fek(Welnetix.statistics4* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fel", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.jh* fel(Welnetix.statistics4* param0);

	/// <summary>
	/// fem and fen are the text-in and bare-address pair for physicalType. physicalType addresses
	/// are then stored by fas, fbh, fbk, fbl, fbr, fcj, fhf, fhh, fhq and fht, and every one of
	/// those reads back xsd.cxx.tree.kx.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fem", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.physicalType* fem(Welnetix.physicalType* param0, sbyte* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fen", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fen(Welnetix.physicalType* param0);

	/// <summary>
	/// Produces databaseTypeType addresses from the nested value. fhm on a node1 stores and reads
	/// back databaseTypeType directly.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "feo", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.databaseTypeType* feo(Welnetix.databaseTypeType* param0, Welnetix.databaseTypeType.value param1);

	/// <summary>
	/// prejoinedTable has a nameType pair that reads back nameType, a bool* pair that reads back
	/// jx, and fer, which returns the type it takes.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fep", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fep(Welnetix.prejoinedTable* param0, Welnetix.nameType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fep", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.nameType* fep(Welnetix.prejoinedTable* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "feq", SetLastError = true)]
	internal static extern unsafe void feq(Welnetix.prejoinedTable* param0, bool* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "feq", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.jx* feq(Welnetix.prejoinedTable* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fer", SetLastError = true)]
	internal static extern unsafe Welnetix.prejoinedTable* fer(Welnetix.prejoinedTable* param0);

	/// <summary>
	/// fes and fet are the text-in and bare-address pair for nameType, the value type most setters
	/// in this class accept. Whether a setter keeps a nameType address after its call is decided in
	/// native code, so the address has to stay valid at least for that call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fes", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.nameType* fes(Welnetix.nameType* param0, sbyte* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fet", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fet(Welnetix.nameType* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "feu", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void feu(Welnetix.indexComponent* param0, Welnetix.nameType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "feu", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.nameType* feu(Welnetix.indexComponent* param0);

	/// <summary>
	/// indexComponent's three ulong* setters fev, few and fex share one signature, and each of
	/// their getters returns kw. All six overloads can therefore be mistaken for one another
	/// without a compile error.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fev", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fev(Welnetix.indexComponent* param0, ulong* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fev", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fev(Welnetix.indexComponent* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "few", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void few(Welnetix.indexComponent* param0, ulong* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "few", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* few(Welnetix.indexComponent* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fex", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fex(Welnetix.indexComponent* param0, ulong* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fex", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* fex(Welnetix.indexComponent* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fey", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.indexComponent* fey(Welnetix.indexComponent* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fez", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fez(Welnetix.columnsType* param0, xsd.cxx.tree.hx* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fez", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.hx* fez(Welnetix.columnsType* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffa", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.columnsType* ffa(Welnetix.columnsType* param0);

	/// <summary>
	/// ffb is the only call on indexOptionsType, taking and returning that type. It is separate
	/// from indexOptionsEnum, which ffu produces from a nested value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffb", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.indexOptionsType* ffb(Welnetix.indexOptionsType* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffc", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ffc(Welnetix.constraintColumns* param0, xsd.cxx.tree.ih* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffc", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.ih* ffc(Welnetix.constraintColumns* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffd", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.constraintColumns* ffd(Welnetix.constraintColumns* param0);

	/// <summary>
	/// Table accessors run from ffe to ffs. Six setters store std types that read back as other
	/// types: ffh stores std.hk and returns kh, ffi std.hn and kg, ffj std.hq and kf, ffk std.ht
	/// and ke, ffl std.hw and kd, and ffm std.hz and kc.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffe", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ffe(Welnetix.table* param0, Welnetix.nameType* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffe", SetLastError = true)]
	internal static extern unsafe Welnetix.nameType* ffe(Welnetix.table* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fff", SetLastError = true)]
	internal static extern unsafe void fff(Welnetix.table* param0, xsd.cxx.tree.gl* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fff", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.ky* fff(Welnetix.table* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffg", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.ki* ffg(Welnetix.table* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffh", SetLastError = true)]
	internal static extern unsafe void ffh(Welnetix.table* param0, std.hk* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffh", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kh* ffh(Welnetix.table* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffi", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ffi(Welnetix.table* param0, std.hn* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffi", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kg* ffi(Welnetix.table* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffj", SetLastError = true)]
	internal static extern unsafe void ffj(Welnetix.table* param0, std.hq* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffj", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kf* ffj(Welnetix.table* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffk", SetLastError = true)]
	internal static extern unsafe void ffk(Welnetix.table* param0, std.ht* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffk", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.ke* ffk(Welnetix.table* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffl", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ffl(Welnetix.table* param0, std.hw* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffl", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.kd* ffl(Welnetix.table* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffm", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ffm(Welnetix.table* param0, std.hz* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffm", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kc* ffm(Welnetix.table* param0);

	/// <summary>
	/// ffn, ffo and ffq each take a ulong by address and read back kw, with one signature across
	/// all three.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffn", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ffn(Welnetix.table* param0, ulong* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffn", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* ffn(Welnetix.table* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffo", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ffo(Welnetix.table* param0, ulong* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffo", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* ffo(Welnetix.table* param0);

	/// <summary>
	/// ffp stores a welnetixDomainType, such as one made by fct, and returns kb. ffr stores a
	/// tableTypeType, such as one made by ezp, and returns ka.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffp", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ffp(Welnetix.table* param0, Welnetix.welnetixDomainType* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffp", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kb* ffp(Welnetix.table* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffq", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void ffq(Welnetix.table* param0, ulong* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffq", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* ffq(Welnetix.table* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffr", SetLastError = true)]
	internal static extern unsafe void ffr(Welnetix.table* param0, Welnetix.tableTypeType* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffr", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.ka* ffr(Welnetix.table* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffs", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.table* ffs(Welnetix.table* param0);

	/// <summary>
	/// The two fft overloads bind one export with different argument lists. This one passes a
	/// std.ms, an environmentType, an xsd.cxx.xml.dom.gh, a std.fp and a flags value and returns
	/// nothing; the other passes a std.je, a std.gk, flags and an xsd.cxx.tree.gf and returns a
	/// std.je. The flags value goes by value, so its size and layout must equal the native
	/// parameter's.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fft", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fft(std.ms* param0, Welnetix.environmentType* param1, xsd.cxx.xml.dom.gh* param2, std.fp* param3, xsd.cxx.tree.flags param4);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fft", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.je* fft(std.je* param0, std.gk* param1, xsd.cxx.tree.flags param2, xsd.cxx.tree.gf* param3);

	/// <summary>
	/// Produces indexOptionsEnum addresses from an indexOptionsEnum.value; this is the only
	/// declaration that uses indexOptionsEnum.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffu", SetLastError = true)]
	internal static extern unsafe Welnetix.indexOptionsEnum* ffu(Welnetix.indexOptionsEnum* param0, Welnetix.indexOptionsEnum.value param1);

	/// <summary>
	/// Database accessors run from ffv to fgc. ffw, ffy, ffz and fga each store a std type and read
	/// back a different one; ffy, for example, stores a std.gy and reads back a databaseNodesType.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffv", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ffv(Welnetix.database* param0, Welnetix.nameType* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffv", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.nameType* ffv(Welnetix.database* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffw", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ffw(Welnetix.database* param0, std.gv* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffw", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kp* ffw(Welnetix.database* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffx", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.ko* ffx(Welnetix.database* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffy", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ffy(Welnetix.database* param0, std.gy* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffy", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.databaseNodesType* ffy(Welnetix.database* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffz", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ffz(Welnetix.database* param0, std.hb* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ffz", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kn* ffz(Welnetix.database* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fga", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fga(Welnetix.database* param0, std.he* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fga", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.km* fga(Welnetix.database* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgb", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fgb(Welnetix.database* param0, ulong* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgb", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fgb(Welnetix.database* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgc", SetLastError = true)]
	internal static extern unsafe Welnetix.database* fgc(Welnetix.database* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgd", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fgd(Welnetix.databaseNodesType* param0, xsd.cxx.tree.gw* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgd", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.gw* fgd(Welnetix.databaseNodesType* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fge", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.databaseNodesType* fge(Welnetix.databaseNodesType* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgf", SetLastError = true)]
	internal static extern unsafe Welnetix.tableCachingTypeType* fgf(Welnetix.tableCachingTypeType* param0, Welnetix.tableCachingTypeType.value param1);

	/// <summary>
	/// columnNodesType has this single read form, returning xsd.cxx.tree.kt.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgg", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kt* fgg(Welnetix.columnNodesType* param0);

	/// <summary>
	/// statistics has five read forms: fgh, fgi, fgk and fgl return kw, and fgj returns jk.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgh", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fgh(Welnetix.statistics* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgi", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* fgi(Welnetix.statistics* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgj", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.jk* fgj(Welnetix.statistics* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgk", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fgk(Welnetix.statistics* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgl", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fgl(Welnetix.statistics* param0);

	/// <summary>
	/// Three fgm overloads bind one export. This one takes another datatypeType address, a flags
	/// value and an xsd.cxx.tree._type address; the next takes 8-bit text; the last takes a
	/// datatypeType.value. The native entry point receives whichever argument list the chosen
	/// overload pushes.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgm", SetLastError = true)]
	internal static extern unsafe Welnetix.datatypeType* fgm(Welnetix.datatypeType* param0, Welnetix.datatypeType* param1, xsd.cxx.tree.flags param2, xsd.cxx.tree._type* param3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgm", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.datatypeType* fgm(Welnetix.datatypeType* param0, sbyte* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgm", SetLastError = true)]
	internal static extern unsafe Welnetix.datatypeType* fgm(Welnetix.datatypeType* param0, Welnetix.datatypeType.value param1);

	/// <summary>
	/// Produces dataclassType addresses from the nested value. fco stores one on an index and reads
	/// back jn.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgn", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.dataclassType* fgn(Welnetix.dataclassType* param0, Welnetix.dataclassType.value param1);

	/// <summary>
	/// On a node, fgo stores an environmentNodeTypeType (such as one fgu makes) and reads back kq.
	/// fgp stores nameType and reads back kz, fgq is another gl/ky pair, and fgr stores a ulong by
	/// address and reads back kw.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgo", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fgo(Welnetix.node* param0, Welnetix.environmentNodeTypeType* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgo", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kq* fgo(Welnetix.node* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgp", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fgp(Welnetix.node* param0, Welnetix.nameType* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgp", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.kz* fgp(Welnetix.node* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgq", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fgq(Welnetix.node* param0, xsd.cxx.tree.gl* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgq", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.ky* fgq(Welnetix.node* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgr", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fgr(Welnetix.node* param0, ulong* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgr", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.kw* fgr(Welnetix.node* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgs", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.node* fgs(Welnetix.node* param0);

	/// <summary>
	/// statistics2 has this single read form returning kw, matching the kw getters on the other
	/// statistics types.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgt", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kw* fgt(Welnetix.statistics2* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgu", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.environmentNodeTypeType* fgu(Welnetix.environmentNodeTypeType* param0, Welnetix.environmentNodeTypeType.value param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgv", SetLastError = true)]
	internal static extern unsafe void fgv(Welnetix.indexComponentsType* param0, xsd.cxx.tree.ic* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgv", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.ic* fgv(Welnetix.indexComponentsType* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgw", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.indexComponentsType* fgw(Welnetix.indexComponentsType* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgx", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fgx(Welnetix.tableNodesType* param0, xsd.cxx.tree.hl* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgx", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.hl* fgx(Welnetix.tableNodesType* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgy", SetLastError = true)]
	internal static extern unsafe Welnetix.tableNodesType* fgy(Welnetix.tableNodesType* param0);

	/// <summary>
	/// fgz and fha produce columnFormatType and columnTypeType addresses from their nested values.
	/// faw and fbc store those on a column and read back jv and jr.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgz", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.columnFormatType* fgz(Welnetix.columnFormatType* param0, Welnetix.columnFormatType.value param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fha", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.columnTypeType* fha(Welnetix.columnTypeType* param0, Welnetix.columnTypeType.value param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhb", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fhb(Welnetix.prejoinedTables* param0, xsd.cxx.tree.hi* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhb", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.hi* fhb(Welnetix.prejoinedTables* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhc", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.prejoinedTables* fhc(Welnetix.prejoinedTables* param0);

	/// <summary>
	/// Produces indexMaintenanceType addresses. fdx on a node2 and fhg on a node1 store them, and
	/// both read back xsd.cxx.tree.kl.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhd", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.indexMaintenanceType* fhd(Welnetix.indexMaintenanceType* param0, Welnetix.indexMaintenanceType.value param1);

	/// <summary>
	/// node1 accessors run from fhe to fhp. fhf and fhh are identical physicalType/kx pairs and fhi
	/// and fhj identical gl/ky pairs; fhk has only the read form and fhl only the write form.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhe", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fhe(Welnetix.node1* param0, Welnetix.nameType* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhe", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kz* fhe(Welnetix.node1* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhf", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fhf(Welnetix.node1* param0, Welnetix.physicalType* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhf", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kx* fhf(Welnetix.node1* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhg", SetLastError = true)]
	internal static extern unsafe void fhg(Welnetix.node1* param0, Welnetix.indexMaintenanceType* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhg", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.kl* fhg(Welnetix.node1* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhh", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fhh(Welnetix.node1* param0, Welnetix.physicalType* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhh", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kx* fhh(Welnetix.node1* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhi", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fhi(Welnetix.node1* param0, xsd.cxx.tree.gl* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhi", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.ky* fhi(Welnetix.node1* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhj", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fhj(Welnetix.node1* param0, xsd.cxx.tree.gl* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhj", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.ky* fhj(Welnetix.node1* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhk", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.ko* fhk(Welnetix.node1* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhl", SetLastError = true)]
	internal static extern unsafe void fhl(Welnetix.node1* param0, ulong* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhm", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fhm(Welnetix.node1* param0, Welnetix.databaseTypeType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhm", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe Welnetix.databaseTypeType* fhm(Welnetix.node1* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhn", SetLastError = true)]
	internal static extern unsafe void fhn(Welnetix.node1* param0, Welnetix.databaseSubtypeType* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhn", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kk* fhn(Welnetix.node1* param0);

	/// <summary>
	/// fho stores a tokenType, the type fai returns, and reads back xsd.cxx.tree.kj, as fav does
	/// for a column.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fho", SetLastError = true)]
	internal static extern unsafe void fho(Welnetix.node1* param0, Welnetix.tokenType* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fho", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kj* fho(Welnetix.node1* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhp", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.node1* fhp(Welnetix.node1* param0);

	/// <summary>
	/// controller has one accessor pair, physicalType in and kx out, plus fhr, which takes and
	/// returns a controller address.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhq", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fhq(Welnetix.controller* param0, Welnetix.physicalType* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhq", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kx* fhq(Welnetix.controller* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhr", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.controller* fhr(Welnetix.controller* param0);

	/// <summary>
	/// On welnetixSettings, fhs and fhv are identical nameType/kz pairs, so swapping them compiles.
	/// fhu stores a std.ia and reads back ji, and fhw is a bool* pair that reads back jx.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhs", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fhs(Welnetix.welnetixSettings* param0, Welnetix.nameType* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhs", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kz* fhs(Welnetix.welnetixSettings* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fht", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fht(Welnetix.welnetixSettings* param0, Welnetix.physicalType* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fht", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.kx* fht(Welnetix.welnetixSettings* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhu", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fhu(Welnetix.welnetixSettings* param0, std.ia* param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhu", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe xsd.cxx.tree.ji* fhu(Welnetix.welnetixSettings* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhv", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fhv(Welnetix.welnetixSettings* param0, Welnetix.nameType* param1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhv", SetLastError = true)]
	internal static extern unsafe xsd.cxx.tree.kz* fhv(Welnetix.welnetixSettings* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhw", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fhw(Welnetix.welnetixSettings* param0, bool* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhw", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree.jx* fhw(Welnetix.welnetixSettings* param0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhx", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Welnetix.welnetixSettings* fhx(Welnetix.welnetixSettings* param0);

	/// <summary>
	/// Takes two 8-bit strings, a dl.Status address, an int and another 8-bit buffer, and returns
	/// an int. dl.Status addresses also go to dl_remove, dl_license_validate and every dl_xml_catch
	/// overload, and fih takes and returns one, so a dl.Status block passed through several calls
	/// must stay at one fixed address.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_format_sql_statement", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int dl_format_sql_statement(sbyte* param0, sbyte* param1, dl.Status* param2, int param3, sbyte* param4);

	/// <summary>
	/// Takes an untyped address and returns an int. In the MSVC runtime, this routine reports
	/// whether the exception being handled is a rethrow of one already in flight.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxDetectRethrow", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __CxxDetectRethrow(void* param0);

	/// <summary>
	/// Takes an untyped buffer and an int. __CxxRegisterExceptionObject takes an untyped buffer in
	/// the same first position, so the two match in shape and operate on the same kind of storage.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* param0, int param1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxExceptionFilter", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __CxxExceptionFilter(void* param0, void* param1, int param2, void* param3);

	/// <summary>
	/// Has C fwrite's shape and mirrors fread: the result counts whole elements written. Writing 3
	/// elements of 8 bytes returns 3 when all 24 bytes are accepted, and less on error.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fwrite", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ulong fwrite(void* param0, ulong param1, ulong param2, _iobuf* param3);

	/// <summary>
	/// _lock_file and _unlock_file take the same stream and have to be paired on every path. While
	/// the lock is held, other threads calling stream functions on that file wait, so a missed
	/// unlock stalls them.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_lock_file", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void _lock_file(_iobuf* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_unlock_file", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _unlock_file(_iobuf* param0);

	/// <summary>
	/// dl_data_token and dl_data_token_proper both map one int to the address of 8-bit text. The
	/// returned memory belongs to native code, and nothing here frees it.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_data_token", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* dl_data_token(int param0);

	/// <summary>
	/// Takes two ints, an 8-bit buffer and an oastatus address, and returns 8-bit text. This is the
	/// only declaration that uses oastatus.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_get_msg", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* dl_get_msg(int param0, int param1, sbyte* param2, oastatus* param3);

	/// <summary>
	/// In the MSVC runtime, __ExceptionPtrCopy fills its first argument from its second, and
	/// __ExceptionPtrDestroy releases what one storage holds. Each storage copied into must
	/// therefore later be destroyed exactly once.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__ExceptionPtrDestroy", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void __ExceptionPtrDestroy(void* param0);

	/// <summary>
	/// Unlike the imports around it, this extern carries no DllImport, so no library or entry point
	/// is named for it here; PreserveSig keeps the signature exactly as written. It takes an
	/// address and a ulong size, the shape of C++ sized operator delete.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* param0, ulong param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_remove", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int dl_remove(sbyte* param0, sbyte* param1, int param2, dl.Status* param3);

	/// <summary>
	/// Takes three ints and a pointer to a fourth. The pointer must address a writable int, as in
	/// int scope; dl_data_apply_data_scope(a, b, c, &amp;scope).
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_data_apply_data_scope", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int dl_data_apply_data_scope(int param0, int param1, int param2, int* param3);

	/// <summary>
	/// Has C fgetc's shape: it returns the next byte as 0 to 255, or EOF (-1), which is why the
	/// result is an int. Storing the result in a byte before comparing it with -1 would turn byte
	/// 255 into a false end of file.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fgetc", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int fgetc(_iobuf* param0);

	/// <summary>
	/// In the MSVC runtime, this copies a std::exception's message data from the first argument
	/// into the second. The copy owns its own text, so it needs its own call to
	/// __std_exception_destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__std_exception_copy", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void __std_exception_copy(__std_exception_data* param0, __std_exception_data* param1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_datatype_class", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int dl_datatype_class(int param0);

	/// <summary>
	/// Takes no arguments and returns the address of 8-bit text whose storage belongs to native
	/// code.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_config_path", SetLastError = true)]
	internal static extern unsafe sbyte* dl_config_path();

	/// <summary>
	/// Takes two 8-bit strings, two int pointers, a final int, and returns an int. Both int*
	/// arguments must point at writable ints.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_data_syntax_values", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int dl_data_syntax_values(sbyte* param0, sbyte* param1, int* param2, int* param3, int param4);

	/// <summary>
	/// fhy and fhz share one signature: a single 8-bit string in and no result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhy", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fhy(sbyte* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fhz", SetLastError = true)]
	internal static extern unsafe void fhz(sbyte* param0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fia", SetLastError = true)]
	internal static extern void fia();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fib", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe std.locale._Locimp* fib();

	/// <summary>
	/// fic takes a _Lockit address and an int and returns a _Lockit address, and fid takes the same
	/// address alone. In the MSVC library, a std::_Lockit holds a runtime lock for its lifetime. If
	/// these calls are its construction and destruction, every path that runs fic has to reach fid
	/// on the same object, exception paths included.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fic", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std._Lockit* fic(std._Lockit* param0, int param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fid", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void fid(std._Lockit* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_pack", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* dl_pack(sbyte* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__ExceptionPtrCopy", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __ExceptionPtrCopy(void* param0, void* param1);

	/// <summary>
	/// Has C fclose's shape: it returns 0 on success and EOF on failure. Under C rules, the stream
	/// address is invalid after the call either way, so it must not reach any other stream function
	/// afterwards.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fclose", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int fclose(_iobuf* param0);

	/// <summary>
	/// Another extern with no DllImport. It takes a ulong byte count and returns an untyped
	/// address, a shape PreserveSig keeps. In C++ terms, memory from operator new is released
	/// through operator delete, the sized form declared above.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(ulong param0);

	/// <summary>
	/// Has C fflush's shape: it pushes the stream's buffered output to the file and returns 0, or
	/// EOF on failure.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fflush", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fflush(_iobuf* param0);

	/// <summary>
	/// Maps a datatypeType address to an int. datatypeType addresses come from the fgm overloads
	/// and from fat's getter on a column.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ea_xml_datatype", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ea_xml_datatype(Welnetix.datatypeType* param0);

	/// <summary>
	/// fie takes and returns a dl.Xml address, and fif takes the same address alone. Both fig
	/// overloads also read from a dl.Xml, so the object has to stay at a fixed address across all
	/// of these calls.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fie", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe dl.Xml* fie(dl.Xml* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fif", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fif(dl.Xml* param0);

	/// <summary>
	/// The two fig overloads bind one export and differ only in the third argument: a std.mq
	/// address here, 8-bit text in the other. The trailing bool is marshaled as one byte in both,
	/// and both return a std.gk address, the type the second fft overload takes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fig", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.gk* fig(dl.Xml* param0, std.gk* param1, std.mq* param2, sbyte* param3, sbyte* param4, [MarshalAs(UnmanagedType.U1)] bool param5);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fig", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.gk* fig(dl.Xml* param0, std.gk* param1, sbyte* param2, sbyte* param3, sbyte* param4, [MarshalAs(UnmanagedType.U1)] bool param5);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fih", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe dl.Status* fih(dl.Status* param0, int param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fii", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe dl.TdfOpts* fii(dl.TdfOpts* param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fij", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fij(dl.FflOpts* param0);

	/// <summary>
	/// fik takes a dl.ofstream address and two 8-bit strings, each followed by an int; fil takes
	/// the dl.ofstream address alone.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fik", SetLastError = true)]
	internal static extern unsafe void fik(dl.ofstream* param0, sbyte* param1, int param2, sbyte* param3, int param4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fil", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fil(dl.ofstream* param0);

	/// <summary>
	/// dl_delete_option and dl_extract_option both take 8-bit strings. dl_extract_option adds a
	/// third string and returns an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_delete_option", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void dl_delete_option(sbyte* param0, sbyte* param1);

	/// <summary>
	/// Takes two untyped addresses and returns an int. __CxxUnregisterExceptionObject takes an
	/// address in the same first position, and __CxxQueryExceptionSize gives the size such a buffer
	/// needs.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* param0, void* param1);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_data_token_proper", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* dl_data_token_proper(int param0);

	/// <summary>
	/// Returns an untyped address from ints, a ulong byte count and an 8-bit string. The count is
	/// unsigned 64-bit, so a negative int converted to it becomes a huge request:
	/// unchecked((ulong)-8) is 18446744073709551608.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_mem_imalloc", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* dl_mem_imalloc(int param0, ulong param1, int param2, sbyte* param3, int param4);

	/// <summary>
	/// Has C memmove's shape: it copies count bytes and, unlike memcpy, gives the right result when
	/// source and destination overlap, returning the destination address. Moving 4 bytes from p to
	/// p + 1 shifts them one place right without corrupting the copy.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memmove", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* memmove(void* param0, void* param1, ulong param2);

	/// <summary>
	/// Has C calloc's shape: it allocates count times size bytes, all zeroed, so calloc(3, 8) gives
	/// 24 zero bytes. It returns null when the request cannot be met, so the result has to be
	/// checked before use.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "calloc", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* calloc(ulong param0, ulong param1);

	/// <summary>
	/// Has C fputc's shape: it writes one byte and returns it, or EOF (-1) on failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fputc", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int fputc(int param0, _iobuf* param1);

	/// <summary>
	/// Converts one multibyte sequence to a single 16-bit char. The ulong is how many source bytes
	/// may be read, the _Mbstatet carries partial-sequence state between calls, and the _Cvtvec can
	/// be one eyf fills. By the C mbrtowc contract, the result is the number of bytes used, 0 for a
	/// null character, or a negative value for an incomplete or invalid sequence.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_Mbrtowc", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _Mbrtowc(char* param0, sbyte* param1, ulong param2, _Mbstatet* param3, _Cvtvec* param4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_data_syntax_proper", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* dl_data_syntax_proper(int param0, int param1, sbyte* param2);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_datatype_needs_syntax_length", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int dl_datatype_needs_syntax_length(int param0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_license_validate", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int dl_license_validate(sbyte* param0, dl.Status* param1);

	/// <summary>
	/// Eight dl_xml_catch overloads bind one export. Seven share the tail int, int, dl.Status*,
	/// sbyte*, sbyte*, int and differ only in the first pointer's declared type: untyped,
	/// std.exception, xsd.cxx.xml.invalid_utf8_string, xsd.cxx.tree.ve, or the Xerces-C
	/// DOMException, XMLException and SAXException. Each hands over a bare address, so the C# type
	/// chosen does not tell the native side what it points at.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_xml_catch", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int dl_xml_catch(void* param0, int param1, int param2, dl.Status* param3, sbyte* param4, sbyte* param5, int param6);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_xml_catch", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int dl_xml_catch(std.exception* param0, int param1, int param2, dl.Status* param3, sbyte* param4, sbyte* param5, int param6);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_xml_catch", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int dl_xml_catch(xsd.cxx.xml.invalid_utf8_string* param0, int param1, int param2, dl.Status* param3, sbyte* param4, sbyte* param5, int param6);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_xml_catch", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int dl_xml_catch(xsd.cxx.tree.ve* param0, int param1, int param2, dl.Status* param3, sbyte* param4, sbyte* param5, int param6);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_xml_catch", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int dl_xml_catch(xercesc_3_1.DOMException* param0, int param1, int param2, dl.Status* param3, sbyte* param4, sbyte* param5, int param6);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_xml_catch", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int dl_xml_catch(xercesc_3_1.XMLException* param0, int param1, int param2, dl.Status* param3, sbyte* param4, sbyte* param5, int param6);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_xml_catch", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int dl_xml_catch(xercesc_3_1.SAXException* param0, int param1, int param2, dl.Status* param3, sbyte* param4, sbyte* param5, int param6);

	/// <summary>
	/// The only dl_xml_catch form that takes two dl.Status addresses. It drops the trailing sbyte*
	/// and int that the other seven pass.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_xml_catch", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int dl_xml_catch(dl.Status* param0, int param1, int param2, dl.Status* param3, sbyte* param4);

	/// <summary>
	/// Carries no DllImport and has the same shape as delete above, an address and a ulong size;
	/// PreserveSig keeps it exactly as written.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void fim(void* param0, ulong param1);

	/// <summary>
	/// Releases the message data held by a __std_exception_data, such as one __std_exception_copy
	/// filled. Each copy is released once, by its own call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__std_exception_destroy", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __std_exception_destroy(__std_exception_data* param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dl_extract_option", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int dl_extract_option(sbyte* param0, sbyte* param1, sbyte* param2);

	/// <summary>
	/// Receives an _EXCEPTION_POINTERS address, the record and context Windows structured exception
	/// handling gives to filters, and returns an int filter decision.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__FrameUnwindFilter", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* param0);

	/// <summary>
	/// __current_exception and __current_exception_context return the address of a pointer slot
	/// (void**) rather than a value. In the MSVC runtime these are per-thread slots, so a read
	/// through the result sees whatever is current at that moment.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__current_exception_context", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void** __current_exception_context();

	/// <summary>
	/// terminate and abort take nothing and return nothing. Under the C and C++ standards neither
	/// returns to its caller, so statements after them are not reached.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "terminate", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "__current_exception", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void** __current_exception();

	/// <summary>
	/// Has no DllImport; it returns an untyped address and takes no arguments, kept as declared by
	/// PreserveSig.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	/// <summary>
	/// In the C runtime, _cexit runs the exit-time cleanup without ending the process, so control
	/// comes back to the caller afterwards.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_cexit", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	/// <summary>
	/// Bound to Welnetix.dll under the name Sleep, not to KERNEL32, and declared cdecl like the
	/// other Welnetix imports. Under the Win32 Sleep contract the uint is a duration in
	/// milliseconds: Sleep(250) pauses a quarter second, and Sleep(0) only gives up the rest of the
	/// time slice.
	/// </summary>
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Sleep", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint param0);

	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "abort", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void abort();

	/// <summary>
	/// Has no DllImport. In the MSVC runtime this sets up the stack buffer overrun cookie, which
	/// has to happen before any function that checks the cookie runs.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();
}
