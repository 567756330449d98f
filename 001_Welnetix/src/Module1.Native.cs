// Opaque stand-ins for the native types of the original mixed-mode library (the C++ runtime, STL, Xerces,
// the XSD-generated environment classes and the dl runtime) that Module1, its decompiled <Module> class, names.
// They are declared empty only so that Module1 compiles: no field of them is ever read, and Module1 is never
// called at run time (its P/Invokes bind to nothing here).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
internal unsafe partial struct __std_exception_data { }
internal unsafe partial struct _Cvtvec { }
internal unsafe partial struct _EXCEPTION_POINTERS { }
internal unsafe partial struct _iobuf { }
internal unsafe partial struct _Mbstatet { }
internal unsafe partial struct _s__ThrowInfo { }
internal unsafe partial struct oastatus { }
namespace b
{
	internal unsafe partial struct Progress { }
}
namespace dl
{
	internal unsafe partial struct FflOpts { }
	internal unsafe partial struct ofstream { }
	internal unsafe partial struct Status { }
	internal unsafe partial struct TdfOpts { }
	internal unsafe partial struct TxtOpts { }
	internal unsafe partial struct Xml { }
}
namespace e
{
	internal unsafe partial struct __clr_placement_new_t { }
}
namespace std
{
	internal unsafe partial struct _Container_base0 { }
	internal unsafe partial struct _Facet_base { }
	internal unsafe partial struct _Fake_allocator { }
	internal unsafe partial struct _Fake_proxy_ptr_impl { }
	internal unsafe partial struct _Iterator_base0 { }
	internal unsafe partial struct _Iterator_base12 { }
	internal unsafe partial struct _Locinfo { }
	internal unsafe partial struct _Lockit { }
	internal unsafe partial struct _One_then_variadic_args_t { }
	internal unsafe partial struct _Zero_then_variadic_args_t { }
	internal unsafe partial struct codecvt_base { }
	internal unsafe partial struct cx { }
	internal unsafe partial struct de { }
	internal unsafe partial struct dn { }
	internal unsafe partial struct exception { }
	internal unsafe partial struct exception_ptr { }
	internal unsafe partial struct fo { }
	internal unsafe partial struct fp { }
	internal unsafe partial struct gc { }
	internal unsafe partial struct gd { }
	internal unsafe partial struct gi { }
	internal unsafe partial struct gk { }
	internal unsafe partial struct gn { }
	internal unsafe partial struct go { }
	internal unsafe partial struct gq { }
	internal unsafe partial struct gr { }
	internal unsafe partial struct gv { }
	internal unsafe partial struct gx { }
	internal unsafe partial struct gy { }
	internal unsafe partial struct ha { }
	internal unsafe partial struct hb { }
	internal unsafe partial struct hd { }
	internal unsafe partial struct he { }
	internal unsafe partial struct hg { }
	internal unsafe partial struct hh { }
	internal unsafe partial struct hj { }
	internal unsafe partial struct hk { }
	internal unsafe partial struct hm { }
	internal unsafe partial struct hn { }
	internal unsafe partial struct hp { }
	internal unsafe partial struct hq { }
	internal unsafe partial struct hs { }
	internal unsafe partial struct ht { }
	internal unsafe partial struct hv { }
	internal unsafe partial struct hw { }
	internal unsafe partial struct hy { }
	internal unsafe partial struct hz { }
	internal unsafe partial struct ia { }
	internal unsafe partial struct ib { }
	internal unsafe partial struct ie { }
	internal unsafe partial struct ig { }
	internal unsafe partial struct ii { }
	internal unsafe partial struct ij { }
	internal unsafe partial struct jd { }
	internal unsafe partial struct je { }
	internal unsafe partial struct jg { }
	internal unsafe partial struct la { }
	internal unsafe partial struct lc { }
	internal unsafe partial struct ld { }
	internal unsafe partial struct le { }
	internal unsafe partial struct lf { }
	internal unsafe partial struct lg { }
	internal unsafe partial struct lh { }
	internal unsafe partial struct li { }
	internal unsafe partial struct locale
	{
		internal unsafe partial struct _Locimp { }
		internal unsafe partial struct facet { }
		internal unsafe partial struct id { }
	}
	internal unsafe partial struct lr { }
	internal unsafe partial struct ls { }
	internal unsafe partial struct mo { }
	internal unsafe partial struct mq { }
	internal unsafe partial struct ms { }
	internal unsafe partial struct mu { }
	internal unsafe partial struct nc { }
	internal unsafe partial struct np { }
	internal unsafe partial struct nq { }
	internal unsafe partial struct nx
	{
		internal unsafe partial struct _Bxty { }
	}
	internal unsafe partial struct ny
	{
		internal unsafe partial struct _Bxty { }
	}
	internal unsafe partial struct og { }
	internal unsafe partial struct oh { }
	internal unsafe partial struct oi { }
	internal unsafe partial struct oj { }
	internal unsafe partial struct ok { }
	internal unsafe partial struct ol { }
	internal unsafe partial struct om { }
	internal unsafe partial struct oo { }
	internal unsafe partial struct op { }
	internal unsafe partial struct oq { }
	internal unsafe partial struct os { }
	internal unsafe partial struct ot { }
	internal unsafe partial struct ou { }
	internal unsafe partial struct ov { }
	internal unsafe partial struct ow { }
	internal unsafe partial struct ox { }
	internal unsafe partial struct oy { }
	internal unsafe partial struct oz { }
	internal unsafe partial struct pa { }
	internal unsafe partial struct pb { }
	internal unsafe partial struct pc { }
	internal unsafe partial struct pd { }
	internal unsafe partial struct pe { }
	internal unsafe partial struct pf { }
	internal unsafe partial struct pg { }
	internal unsafe partial struct ph { }
	internal unsafe partial struct pi { }
	internal unsafe partial struct pj { }
	internal unsafe partial struct pk { }
	internal unsafe partial struct pl { }
	internal unsafe partial struct pm { }
	internal unsafe partial struct pn { }
	internal unsafe partial struct po { }
	internal unsafe partial struct pp { }
	internal unsafe partial struct pq { }
	internal unsafe partial struct pr { }
	internal unsafe partial struct ps { }
	internal unsafe partial struct pt { }
	internal unsafe partial struct pu { }
	internal unsafe partial struct pv { }
	internal unsafe partial struct pw { }
	internal unsafe partial struct px { }
	internal unsafe partial struct py { }
	internal unsafe partial struct pz { }
	internal unsafe partial struct qa { }
	internal unsafe partial struct qb { }
	internal unsafe partial struct qc { }
	internal unsafe partial struct qd { }
	internal unsafe partial struct qe { }
	internal unsafe partial struct qf { }
	internal unsafe partial struct qg { }
	internal unsafe partial struct qh { }
	internal unsafe partial struct qi { }
	internal unsafe partial struct qj { }
	internal unsafe partial struct qk { }
	internal unsafe partial struct ql { }
	internal unsafe partial struct qm { }
	internal unsafe partial struct qn { }
	internal unsafe partial struct qo { }
	internal unsafe partial struct qp { }
	internal unsafe partial struct qq { }
	internal unsafe partial struct qr { }
	internal unsafe partial struct qs { }
	internal unsafe partial struct qu { }
	internal unsafe partial struct qv { }
	internal unsafe partial struct qw { }
	internal unsafe partial struct qx { }
	internal unsafe partial struct qy { }
	internal unsafe partial struct qz { }
	internal unsafe partial struct rb { }
	internal unsafe partial struct rc { }
	internal unsafe partial struct rd { }
	internal unsafe partial struct re { }
	internal unsafe partial struct rf { }
	internal unsafe partial struct rg { }
	internal unsafe partial struct rh { }
	internal unsafe partial struct rp { }
	internal unsafe partial struct rq { }
	internal unsafe partial struct rw { }
	internal unsafe partial struct ry { }
	internal unsafe partial struct rz { }
	internal unsafe partial struct si { }
	internal unsafe partial struct sv { }
	internal unsafe partial struct sy { }
	internal unsafe partial struct sz { }
	internal unsafe partial struct tb { }
	internal unsafe partial struct tg { }
	internal unsafe partial struct tk { }
	internal unsafe partial struct tn { }
	internal unsafe partial struct tp { }
	internal unsafe partial struct tq { }
	internal unsafe partial struct ud { }
	internal unsafe partial struct ug { }
	internal unsafe partial struct uk { }
	internal unsafe partial struct ul { }
	internal unsafe partial struct un { }
}
namespace Welnetix
{
	internal unsafe partial struct column { }
	internal unsafe partial struct columnCardinalityTypeType { }
	internal unsafe partial struct columnDefaultType { }
	internal unsafe partial struct columnFormatType
	{
		/// <summary>
		/// An enum with no members: its underlying type is int and default(value) is 0, so any
		/// other value can only come from an explicit cast. A switch over it has no named case to
		/// match, and only the default branch can run.
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct columnNodesType { }
	internal unsafe partial struct columnsType { }
	internal unsafe partial struct columnTypeType
	{
		/// <summary>
		/// Each of these nested enums is named value but is a separate type, since it sits inside
		/// its own struct. columnTypeType.value and columnFormatType.value therefore don't convert
		/// into each other without going through an integer cast.
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct constraint { }
	internal unsafe partial struct constraintColumn { }
	internal unsafe partial struct constraintColumns { }
	internal unsafe partial struct constraintsType { }
	internal unsafe partial struct controller { }
	internal unsafe partial struct database { }
	internal unsafe partial struct databaseNodesType { }
	internal unsafe partial struct databasesType { }
	internal unsafe partial struct databaseSubtypeType
	{
		/// <summary>
		/// With no members, Enum.IsDefined returns false for every value of this type, including 0,
		/// and ToString prints the bare number. For example, (databaseSubtypeType.value)3 formats
		/// as "3".
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct databaseTypeType
	{
		/// <summary>
		/// An empty enum still has int as its storage and size. A pointer or field of this type
		/// takes four bytes and accepts any int bit pattern the caller casts in.
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct dataclassType
	{
		/// <summary>
		/// No named constants exist here, so any code that compares a dataclassType.value must
		/// compare against cast integers such as (dataclassType.value)0.
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct datatypeType
	{
		/// <summary>
		/// Has the same shape as the other nested value enums: no members and int underlying type.
		/// default(datatypeType.value) and (datatypeType.value)0 are equal.
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct environmentNodesType { }
	internal unsafe partial struct environmentNodeTypeType
	{
		/// <summary>
		/// Enum.GetValues on this type returns an empty array, so a loop over its values runs zero
		/// times.
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct environmentType { }
	internal unsafe partial struct index { }
	internal unsafe partial struct indexComponent { }
	internal unsafe partial struct indexComponentsType { }
	internal unsafe partial struct indexesType { }
	internal unsafe partial struct indexGroup { }
	internal unsafe partial struct indexGroupIndex { }
	internal unsafe partial struct indexGroupIndexes { }
	internal unsafe partial struct indexGroupsType { }
	internal unsafe partial struct indexMaintenanceType
	{
		/// <summary>
		/// A [Flags] attribute is absent, so the runtime treats combined bits as a plain number.
		/// Even (indexMaintenanceType.value)5 only formats as "5".
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct indexNodesType { }
	internal unsafe partial struct indexOptionsEnum
	{
		/// <summary>
		/// Being an empty enum nested in indexOptionsEnum, this type is referred to as
		/// indexOptionsEnum.value. Casting to int and back keeps the value unchanged.
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct indexOptionsType { }
	internal unsafe partial struct indexStateType { }
	internal unsafe partial struct indexTypeType
	{
		/// <summary>
		/// Like its siblings, this enum has no members, so parsing any name with Enum.Parse throws
		/// ArgumentException. Only numeric strings such as "2" parse.
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct nameType { }
	internal unsafe partial struct node { }
	internal unsafe partial struct node1 { }
	internal unsafe partial struct node2 { }
	internal unsafe partial struct node3 { }
	internal unsafe partial struct node4 { }
	internal unsafe partial struct optionsType { }
	internal unsafe partial struct partition { }
	internal unsafe partial struct partitionsType { }
	internal unsafe partial struct physicalType { }
	internal unsafe partial struct prejoinedTable { }
	internal unsafe partial struct prejoinedTables { }
	internal unsafe partial struct statistics { }
	internal unsafe partial struct statistics1 { }
	internal unsafe partial struct statistics2 { }
	internal unsafe partial struct statistics3 { }
	internal unsafe partial struct statistics4 { }
	internal unsafe partial struct statistics5 { }
	internal unsafe partial struct table { }
	internal unsafe partial struct tableCachingTypeType
	{
		/// <summary>
		/// Has no members and int storage. Equality between two tableCachingTypeType.value
		/// instances compares the underlying integers.
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct tableConstraintType
	{
		/// <summary>
		/// An empty enum: its default value is 0, and any value can only be produced by casting
		/// from int.
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct tableNodesType { }
	internal unsafe partial struct tablesType { }
	internal unsafe partial struct tableTypeType
	{
		/// <summary>
		/// Has no named members, so the compiler reports no unhandled case in a switch over it.
		/// Every branch but default needs a cast constant.
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct tokenType { }
	internal unsafe partial struct welnetixDomainType
	{
		/// <summary>
		/// Nested like the others, so welnetixDomainType.value is distinct from every other value
		/// enum here. Its underlying type is int.
		/// </summary>
		internal enum value { }
	}
	internal unsafe partial struct welnetixSettings { }
	namespace Library
	{
		internal unsafe partial struct ManagedString { }
	}
}
namespace xercesc_3_1
{
	internal unsafe partial struct DOMDocument { }
	internal unsafe partial struct DOMException { }
	internal unsafe partial struct SAXException { }
	internal unsafe partial struct XMLException { }
}
namespace xsd
{
	namespace cxx
	{
		namespace tree
		{
			internal unsafe partial struct _type
			{
				internal unsafe partial struct content_type { }
				internal unsafe partial struct dom_info { }
				internal unsafe partial struct identity_comparator { }
			}
			internal unsafe partial struct element_sequence
			{
				internal unsafe partial struct ptr { }
			}
			internal unsafe partial struct flags { }
			internal unsafe partial struct gf { }
			internal unsafe partial struct gl { }
			internal unsafe partial struct gm { }
			internal unsafe partial struct gp { }
			internal unsafe partial struct gs { }
			internal unsafe partial struct gw { }
			internal unsafe partial struct gz { }
			internal unsafe partial struct hc { }
			internal unsafe partial struct hf { }
			internal unsafe partial struct hi { }
			internal unsafe partial struct hl { }
			internal unsafe partial struct ho { }
			internal unsafe partial struct hr { }
			internal unsafe partial struct hu { }
			internal unsafe partial struct hx { }
			internal unsafe partial struct ic { }
			internal unsafe partial struct identity { }
			internal unsafe partial struct ih { }
			internal unsafe partial struct ik { }
			internal unsafe partial struct il { }
			internal unsafe partial struct im { }
			internal unsafe partial struct io { }
			internal unsafe partial struct ip { }
			internal unsafe partial struct iq { }
			internal unsafe partial struct ir { }
			internal unsafe partial struct it { }
			internal unsafe partial struct iu { }
			internal unsafe partial struct iv { }
			internal unsafe partial struct iw { }
			internal unsafe partial struct ix { }
			internal unsafe partial struct iy { }
			internal unsafe partial struct iz { }
			internal unsafe partial struct ja { }
			internal unsafe partial struct jb { }
			internal unsafe partial struct jc { }
			internal unsafe partial struct jh { }
			internal unsafe partial struct ji { }
			internal unsafe partial struct jj { }
			internal unsafe partial struct jk { }
			internal unsafe partial struct jl { }
			internal unsafe partial struct jm { }
			internal unsafe partial struct jn { }
			internal unsafe partial struct jo { }
			internal unsafe partial struct jp { }
			internal unsafe partial struct jq { }
			internal unsafe partial struct jr { }
			internal unsafe partial struct js { }
			internal unsafe partial struct jt { }
			internal unsafe partial struct ju { }
			internal unsafe partial struct jv { }
			internal unsafe partial struct jw { }
			internal unsafe partial struct jx { }
			internal unsafe partial struct jy { }
			internal unsafe partial struct jz { }
			internal unsafe partial struct ka { }
			internal unsafe partial struct kb { }
			internal unsafe partial struct kc { }
			internal unsafe partial struct kd { }
			internal unsafe partial struct ke { }
			internal unsafe partial struct kf { }
			internal unsafe partial struct kg { }
			internal unsafe partial struct kh { }
			internal unsafe partial struct ki { }
			internal unsafe partial struct kj { }
			internal unsafe partial struct kk { }
			internal unsafe partial struct kl { }
			internal unsafe partial struct km { }
			internal unsafe partial struct kn { }
			internal unsafe partial struct ko { }
			internal unsafe partial struct kp { }
			internal unsafe partial struct kq { }
			internal unsafe partial struct ks { }
			internal unsafe partial struct kt { }
			internal unsafe partial struct ku { }
			internal unsafe partial struct kv { }
			internal unsafe partial struct kw { }
			internal unsafe partial struct kx { }
			internal unsafe partial struct ky { }
			internal unsafe partial struct kz { }
			internal unsafe partial struct sequence_common
			{
				internal unsafe partial struct ptr { }
			}
			internal unsafe partial struct ve { }
		}
		namespace xml
		{
			internal unsafe partial struct invalid_utf8_string { }
			namespace dom
			{
				internal unsafe partial struct gh { }
				internal unsafe partial struct ri { }
			}
		}
	}
}

/// <summary>
/// Native routines that Module1 calls but whose declarations the decompiled part lacks; declared like their
/// neighbours in Module1.cs, with signatures taken from the call sites.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// The three _type pointers are passed to the native entry point unchanged, with no pinning or
	/// conversion, so the caller must keep what they point to alive for the call. flags is passed
	/// by value, so the callee gets a copy. Unmanaged marks the body as native, and Cdecl makes the
	/// caller clean the stack, which matters on x86.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cyp", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe xsd.cxx.tree._type* cyp(xsd.cxx.tree._type* param0, xsd.cxx.tree._type* param1, xsd.cxx.tree.flags param2, xsd.cxx.tree._type* param3);

	/// <summary>
	/// SetLastError makes the runtime save the native last-error code right after this call
	/// returns, for Marshal.GetLastWin32Error to read. Since nothing is returned, that code and
	/// native exceptions are the only signal of failure.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cyb", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void cyb(xsd.cxx.tree._type* param0);

	/// <summary>
	/// The ManagedString argument is a raw pointer handed over as is. If the caller passes null,
	/// the native code receives a null pointer, because the marshaller does no null check on
	/// pointer arguments.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "czo", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void czo(Welnetix.Library.ManagedString* param0);

	/// <summary>
	/// Takes no arguments and returns nothing, so any effect it has lies wholly inside the native
	/// library. The DLL is loaded on the first call to any of these imports, and
	/// DllNotFoundException is thrown if it can't be found.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "cwc", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void cwc();

	/// <summary>
	/// An entry point missing from the DLL raises EntryPointNotFoundException only when this method
	/// is first called, not when Module1 is loaded.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dsz", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void dsz(std.ld* param0);

	/// <summary>
	/// SuppressUnmanagedCodeSecurity drops the per-call security stack walk that would otherwise
	/// happen on each transition into native code, where the runtime still does that check.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "dvx", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void dvx(std.dn* param0);

	/// <summary>
	/// The two pointers are pushed in declaration order under cdecl, so swapping them at a call
	/// site changes which argument the native side sees as first.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ebn", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ebn(std.qw* param0, std.qx* param1);

	/// <summary>
	/// Like its neighbours, this passes two untyped-at-runtime pointers. The marshaller doesn't
	/// check their target types, so a wrong pointer compiles only if it has been cast to std.nq* or
	/// std.ry*.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "edm", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void edm(std.nq* param0, std.ry* param1);

	/// <summary>
	/// param1 is a 32-bit unsigned value. A negative int needs an explicit cast and then arrives as
	/// a large number: for example, -1 becomes 4294967295.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eem", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void eem(xsd.cxx.tree.sequence_common.ptr* param0, uint param1);

	/// <summary>
	/// Returns nothing and takes one pointer, so whatever it does is seen by the caller only
	/// through the memory that pointer reaches.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eih", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void eih(std.tg* param0);

	/// <summary>
	/// Takes a 64-bit unsigned argument and returns an untyped pointer that the caller must cast
	/// before use. A null result comes back as a null pointer with no managed exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eob", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* eob(ulong param0);

	/// <summary>
	/// Declared with the same attributes as every import here, so the native last error is captured
	/// after each call as well.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eqb", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void eqb(std.ug* param0);

	/// <summary>
	/// A single raw pointer goes in and nothing comes back. Passing a pointer to memory already
	/// released is not detected on the managed side.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eqs", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void eqs(std.ul* param0);

	/// <summary>
	/// MarshalAs U1 reads the return as one byte, so 0 is false and any other value is true.
	/// Without it, bool is marshalled as a four-byte Win32 BOOL, which would read three extra bytes
	/// past a one-byte native result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("Welnetix.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "eup", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool eup(std.fp* param0, std.fp* param1);
}
