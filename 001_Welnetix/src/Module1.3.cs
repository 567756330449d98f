/*
 * These static helpers operate on raw pointers, treating the first eight bytes behind a holder
 * pointer as one pointer-sized slot. Most holder types get a store overload that writes a raw
 * pointer into the slot, a same-named overload that moves the slot from another holder and zeroes
 * the source, and a release helper that returns the slot's value and zeroes it. Other helpers
 * return their argument unchanged, reinterpret a pointer as another struct type without touching
 * memory, exchange slot values, or compare two slots. The sizing helpers multiply an element count
 * by a fixed size after an overflow check against ulong.MaxValue. They then send requests of 4096
 * bytes or more to eob and smaller non-zero requests to @new, and yield null for zero.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Returns the holder pointer unchanged and reads or writes nothing.
	/// </summary>
	internal unsafe static std.hk* dzs(std.hk* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the prejoinedTables pointer from _Right into _This. The old value is read first, then
	/// _Right is cleared, then _This is written. Because of that order, a self-move with _This
	/// equal to _Right still ends holding the pointer. Example: _Right holds P and _This holds
	/// null; afterwards _Right holds null and _This holds P. Whatever _This held before is
	/// overwritten without being returned, so retrieve it first with the release helper egh if it
	/// must be kept.
	/// </summary>
	internal unsafe static std.hk* dzp(std.hk* _This, std.hk* _Right)
	{
		Welnetix.prejoinedTables* ofdata = (Welnetix.prejoinedTables*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		// Returning _This lets the caller use the destination directly after the move.
		return _This;
	}

	/// <summary>
	/// Writes _Ptr into the slot of _This and returns _This. The previous slot value is overwritten
	/// without being read, and a null _Ptr leaves an empty holder. The overload taking a second
	/// holder moves from it instead of storing a raw pointer.
	/// </summary>
	internal unsafe static std.hn* dzt(std.hn* _This, Welnetix.tableNodesType* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.hm* dzu(std.hm* _This, Welnetix.node2* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.hm* dzv(std.hm* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// This overload has the same name as the raw-pointer store above. It moves a node2 pointer
	/// between holders with the read, clear, write order of dzp, so the source holder ends empty.
	/// </summary>
	internal unsafe static std.hm* dzu(std.hm* _This, std.hm* _Right)
	{
		Welnetix.node2* ofdata = (Welnetix.node2*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.hn* dzw(std.hn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the tableNodesType slot from _Right into _This and leaves _Right holding null. ege is
	/// the matching release helper.
	/// </summary>
	internal unsafe static std.hn* dzt(std.hn* _This, std.hn* _Right)
	{
		Welnetix.tableNodesType* ofdata = (Welnetix.tableNodesType*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.hq* dzx(std.hq* _This, Welnetix.indexesType* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.hp* dzy(std.hp* _This, Welnetix.index* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.hp* dzz(std.hp* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the index pointer between std.hp holders, with the source zeroed before the
	/// destination is written.
	/// </summary>
	internal unsafe static std.hp* dzy(std.hp* _This, std.hp* _Right)
	{
		Welnetix.index* ofdata = (Welnetix.index*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.hq* eaa(std.hq* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the indexesType slot from _Right into _This and zeroes _Right. egb returns and clears
	/// such a slot.
	/// </summary>
	internal unsafe static std.hq* dzx(std.hq* _This, std.hq* _Right)
	{
		Welnetix.indexesType* ofdata = (Welnetix.indexesType*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.ht* eab(std.ht* _This, Welnetix.constraintsType* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.hs* eac(std.hs* _This, Welnetix.constraint* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.hs* ead(std.hs* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the constraint pointer between std.hs holders and leaves the source null.
	/// </summary>
	internal unsafe static std.hs* eac(std.hs* _This, std.hs* _Right)
	{
		Welnetix.constraint* ofdata = (Welnetix.constraint*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.ht* eae(std.ht* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the constraintsType slot between holders. After the call, the matching release helper
	/// efy on _This yields the pointer taken from _Right.
	/// </summary>
	internal unsafe static std.ht* eab(std.ht* _This, std.ht* _Right)
	{
		Welnetix.constraintsType* ofdata = (Welnetix.constraintsType*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.hw* eaf(std.hw* _This, Welnetix.partitionsType* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.hv* eag(std.hv* _This, Welnetix.partition* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.hv* eah(std.hv* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the partition pointer from _Right into _This, zeroing _Right.
	/// </summary>
	internal unsafe static std.hv* eag(std.hv* _This, std.hv* _Right)
	{
		Welnetix.partition* ofdata = (Welnetix.partition*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.hw* eai(std.hw* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the partitionsType slot between holders. efv is the matching release helper.
	/// </summary>
	internal unsafe static std.hw* eaf(std.hw* _This, std.hw* _Right)
	{
		Welnetix.partitionsType* ofdata = (Welnetix.partitionsType*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.hz* eaj(std.hz* _This, Welnetix.columnsType* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.hy* eak(std.hy* _This, Welnetix.column* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.hy* eal(std.hy* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the column pointer from _Right into _This and leaves _Right empty.
	/// </summary>
	internal unsafe static std.hy* eak(std.hy* _This, std.hy* _Right)
	{
		Welnetix.column* ofdata = (Welnetix.column*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.hz* eam(std.hz* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the columnsType slot from _Right into _This and zeroes _Right. efs releases it later.
	/// </summary>
	internal unsafe static std.hz* eaj(std.hz* _This, std.hz* _Right)
	{
		Welnetix.columnsType* ofdata = (Welnetix.columnsType*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	/// <summary>
	/// Compares only the first eight bytes of each iterator, so two iterators are equal exactly
	/// when they hold the same pointer value. The function returns true when the values differ.
	/// MarshalAs U1 marshals the bool result as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ean(xsd.cxx.tree.iw* i, xsd.cxx.tree.iw* j)
	{
		return *(long*)i != *(long*)j;
	}

	/// <summary>
	/// Same inequality test as ean, applied to the iv iterator type.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool eao(xsd.cxx.tree.iv* i, xsd.cxx.tree.iv* j)
	{
		return *(long*)i != *(long*)j;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool eap(xsd.cxx.tree.iu* i, xsd.cxx.tree.iu* j)
	{
		return *(long*)i != *(long*)j;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool eaq(xsd.cxx.tree.it* i, xsd.cxx.tree.it* j)
	{
		return *(long*)i != *(long*)j;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ear(xsd.cxx.tree.ir* i, xsd.cxx.tree.ir* j)
	{
		return *(long*)i != *(long*)j;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool eas(xsd.cxx.tree.iq* i, xsd.cxx.tree.iq* j)
	{
		return *(long*)i != *(long*)j;
	}

	/// <summary>
	/// Stores a welnetixSettings pointer into the holder's slot. The overload below with the same
	/// name moves from another holder instead.
	/// </summary>
	internal unsafe static std.ib* eat(std.ib* _This, Welnetix.welnetixSettings* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.ia* eau(std.ia* _This, Welnetix.indexOptionsType* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.ia* eav(std.ia* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the indexOptionsType slot from _Right into _This, clearing _Right. efh releases it.
	/// </summary>
	internal unsafe static std.ia* eau(std.ia* _This, std.ia* _Right)
	{
		Welnetix.indexOptionsType* ofdata = (Welnetix.indexOptionsType*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.ib* eaw(std.ib* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the welnetixSettings slot between holders and leaves _Right null. efj returns and
	/// clears it.
	/// </summary>
	internal unsafe static std.ib* eat(std.ib* _This, std.ib* _Right)
	{
		Welnetix.welnetixSettings* ofdata = (Welnetix.welnetixSettings*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.ig* eax(std.ig* _This, Welnetix.indexComponentsType* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.ie* eay(std.ie* _This, Welnetix.indexComponent* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.ie* eaz(std.ie* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the indexComponent pointer from _Right into _This and zeroes _Right.
	/// </summary>
	internal unsafe static std.ie* eay(std.ie* _This, std.ie* _Right)
	{
		Welnetix.indexComponent* ofdata = (Welnetix.indexComponent*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.ig* eba(std.ig* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the indexComponentsType slot between holders. eff is its release helper.
	/// </summary>
	internal unsafe static std.ig* eax(std.ig* _This, std.ig* _Right)
	{
		Welnetix.indexComponentsType* ofdata = (Welnetix.indexComponentsType*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	/// <summary>
	/// Returns true when the two iterators hold different pointer values in their first eight
	/// bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ebb(xsd.cxx.tree.ip* i, xsd.cxx.tree.ip* j)
	{
		return *(long*)i != *(long*)j;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ebc(xsd.cxx.tree.io* i, xsd.cxx.tree.io* j)
	{
		return *(long*)i != *(long*)j;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ebd(xsd.cxx.tree.im* i, xsd.cxx.tree.im* j)
	{
		return *(long*)i != *(long*)j;
	}

	internal unsafe static std.ij* ebe(std.ij* _This, Welnetix.constraintColumns* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.ii* ebf(std.ii* _This, Welnetix.constraintColumn* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	internal unsafe static std.ii* ebg(std.ii* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the constraintColumn pointer between std.ii holders, with the source zeroed before the
	/// destination is set.
	/// </summary>
	internal unsafe static std.ii* ebf(std.ii* _This, std.ii* _Right)
	{
		Welnetix.constraintColumn* ofdata = (Welnetix.constraintColumn*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	internal unsafe static std.ij* ebh(std.ij* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the constraintColumns slot from _Right into _This. eez returns and clears it.
	/// </summary>
	internal unsafe static std.ij* ebe(std.ij* _This, std.ij* _Right)
	{
		Welnetix.constraintColumns* ofdata = (Welnetix.constraintColumns*)(*(long*)_Right);
		*(long*)_Right = 0L;
		*(long*)_This = (long)ofdata;
		return _This;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ebi(xsd.cxx.tree.il* i, xsd.cxx.tree.il* j)
	{
		return *(long*)i != *(long*)j;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ebj(xsd.cxx.tree.ik* i, xsd.cxx.tree.ik* j)
	{
		return *(long*)i != *(long*)j;
	}

	internal unsafe static std.la* ebk(std.la* _Val)
	{
		return _Val;
	}

	internal unsafe static std.fp* ebl(std.fp* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores a nameType pointer into the slot of _This. Any previous value is overwritten.
	/// </summary>
	internal unsafe static std.jd* ebo(std.jd* _This, Welnetix.nameType* _Ptr)
	{
		*(long*)_This = (long)_Ptr;
		return _This;
	}

	/// <summary>
	/// Returns the address of whichever slot holds the larger pointer value, compared as unsigned
	/// 64-bit numbers. It returns the slot itself, not the value. Ties go to _Left because of the
	/// &gt;= test. Example: if *_Left holds P and *_Right holds P+8, _Right is returned. If both
	/// hold P, _Left is returned.
	/// </summary>
	internal unsafe static sbyte** ebp(sbyte** _Left, sbyte** _Right)
	{
		sbyte** result;
		if ((ulong)(*(long*)_Left) >= (ulong)(*(long*)_Right))
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	internal unsafe static sbyte* ebq(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static std.sv* ebr(std.sv* _Val)
	{
		return _Val;
	}

	internal unsafe static std.sv* ebs(std.sv* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Dereferences _It once and returns the ptr stored there, treating the iterator as a plain
	/// pointer to a pointer.
	/// </summary>
	internal unsafe static xsd.cxx.tree.sequence_common.ptr* ebt(xsd.cxx.tree.sequence_common.ptr** _It)
	{
		return (xsd.cxx.tree.sequence_common.ptr*)(*(long*)_It);
	}

	internal unsafe static xsd.cxx.tree.sequence_common.ptr* ebu(xsd.cxx.tree.sequence_common.ptr* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Exchanges a value into *_Val and returns the value it held before. *_New_val is only read
	/// and stays unchanged, so both slots hold the new pointer afterwards. Example: *_Val is A and
	/// *_New_val is B; the call returns A, and both slots then hold B.
	/// </summary>
	internal unsafe static xsd.cxx.tree._type.content_type* ebw(xsd.cxx.tree._type.content_type** _Val, xsd.cxx.tree._type.content_type** _New_val)
	{
		xsd.cxx.tree._type.content_type* result = (xsd.cxx.tree._type.content_type*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	/// <summary>
	/// Same exchange as ebw for std.lg slots. The returned old pointer is no longer referenced by
	/// *_Val.
	/// </summary>
	internal unsafe static std.lg* ebx(std.lg** _Val, std.lg** _New_val)
	{
		std.lg* result = (std.lg*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	/// <summary>
	/// Exchanges a dom_info slot and returns its previous pointer.
	/// </summary>
	internal unsafe static xsd.cxx.tree._type.dom_info* eby(xsd.cxx.tree._type.dom_info** _Val, xsd.cxx.tree._type.dom_info** _New_val)
	{
		xsd.cxx.tree._type.dom_info* result = (xsd.cxx.tree._type.dom_info*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static std.lr* ebz(std.lr* _Val)
	{
		return _Val;
	}

	internal unsafe static std.rp* ecb(std.rp* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the length unchanged, so a zero length stays zero.
	/// </summary>
	internal static ulong ece(ulong _Len)
	{
		return _Len;
	}

	internal unsafe static std.rq* ecf(std.rq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.le* eci(std.le* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The first parameter is ignored. The call forwards _Ptr together with a zero second argument
	/// to eem.
	/// </summary>
	internal unsafe static void ecj(std.qz* __unnamed000, xsd.cxx.tree.sequence_common.ptr* _Ptr)
	{
		eem(_Ptr, 0u);
	}

	internal unsafe static sbyte* eck(sbyte* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Exchanges the constraintColumn slot with a value read through an untyped pointer and returns
	/// the old value. The eight bytes at _New_val are copied as they are, without any type check.
	/// </summary>
	internal unsafe static Welnetix.constraintColumn* ecl(Welnetix.constraintColumn** _Val, void** _New_val)
	{
		Welnetix.constraintColumn* result = (Welnetix.constraintColumn*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static Welnetix.indexComponent* ecm(Welnetix.indexComponent** _Val, void** _New_val)
	{
		Welnetix.indexComponent* result = (Welnetix.indexComponent*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static Welnetix.column* ecn(Welnetix.column** _Val, void** _New_val)
	{
		Welnetix.column* result = (Welnetix.column*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static Welnetix.partition* eco(Welnetix.partition** _Val, void** _New_val)
	{
		Welnetix.partition* result = (Welnetix.partition*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static Welnetix.constraint* ecp(Welnetix.constraint** _Val, void** _New_val)
	{
		Welnetix.constraint* result = (Welnetix.constraint*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	/// <summary>
	/// Returns the old index pointer and stores the eight bytes found at _New_val into *_Val.
	/// </summary>
	internal unsafe static Welnetix.index* ecq(Welnetix.index** _Val, void** _New_val)
	{
		Welnetix.index* result = (Welnetix.index*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static Welnetix.node2* ecr(Welnetix.node2** _Val, void** _New_val)
	{
		Welnetix.node2* result = (Welnetix.node2*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static Welnetix.prejoinedTable* ecs(Welnetix.prejoinedTable** _Val, void** _New_val)
	{
		Welnetix.prejoinedTable* result = (Welnetix.prejoinedTable*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static Welnetix.indexGroupIndex* ect(Welnetix.indexGroupIndex** _Val, void** _New_val)
	{
		Welnetix.indexGroupIndex* result = (Welnetix.indexGroupIndex*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static Welnetix.table* ecu(Welnetix.table** _Val, void** _New_val)
	{
		Welnetix.table* result = (Welnetix.table*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static Welnetix.indexGroup* ecv(Welnetix.indexGroup** _Val, void** _New_val)
	{
		Welnetix.indexGroup* result = (Welnetix.indexGroup*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static Welnetix.node1* ecw(Welnetix.node1** _Val, void** _New_val)
	{
		Welnetix.node1* result = (Welnetix.node1*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	/// <summary>
	/// Same exchange pattern for a database slot. The returned previous pointer is the only
	/// remaining reference the caller gets from this slot.
	/// </summary>
	internal unsafe static Welnetix.database* ecx(Welnetix.database** _Val, void** _New_val)
	{
		Welnetix.database* result = (Welnetix.database*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static Welnetix.node* ecy(Welnetix.node** _Val, void** _New_val)
	{
		Welnetix.node* result = (Welnetix.node*)(*(long*)_Val);
		*(long*)_Val = (long)(*(long*)_New_val);
		return result;
	}

	internal unsafe static std.qw* ecz(std.qw* _Val)
	{
		return _Val;
	}

	internal unsafe static xsd.cxx.tree.sequence_common.ptr* edd(xsd.cxx.tree.sequence_common.ptr* _Arg)
	{
		return _Arg;
	}

	internal unsafe static xsd.cxx.tree.sequence_common.ptr* ede(xsd.cxx.tree.sequence_common.ptr* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Moves the slot at _Mid into _Ptr and zeroes _Mid, which leaves _Mid empty. The first
	/// parameter is unused.
	/// </summary>
	internal unsafe static void edf(std.qz* __unnamed000, xsd.cxx.tree.sequence_common.ptr* _Ptr, xsd.cxx.tree.sequence_common.ptr* _Mid)
	{
		*(long*)_Ptr = *(long*)_Mid;
		*(long*)_Mid = 0L;
	}

	/// <summary>
	/// Converts an element count into a byte count at eight bytes per element. The limit
	/// ulong.MaxValue / 8 is the largest count whose product fits in a ulong, and any larger count
	/// calls cwc before the multiplication. Example: a count of 3 gives 24 bytes, and a count of 0
	/// gives 0.
	/// </summary>
	internal static ulong edh(ulong _Count)
	{
		if (_Count > ulong.MaxValue / 8uL)
		{
			cwc();
		}
		return _Count * 8uL;
	}

	internal unsafe static void* edi(ulong _Bytes)
	{
		if (_Bytes >= 4096uL)
		{
			return eob(_Bytes);
		}
		if (_Bytes != 0uL)
		{
			return @new(_Bytes);
		}
		return null;
	}

	internal unsafe static std.nq* edk(std.nq* _Val)
	{
		return _Val;
	}

	internal unsafe static std.nq* edl(std.nq* _Val)
	{
		return _Val;
	}

	internal unsafe static std.nc* edo(std.nc* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Does nothing with _Obj. No cleanup is performed for a char pointer slot.
	/// </summary>
	internal unsafe static void edp(char** _Obj)
	{
	}

	/// <summary>
	/// Copies the pointer at _Val into _Obj without clearing _Val. This is a copy, so both slots
	/// refer to the same characters afterwards, unlike the move overloads above.
	/// </summary>
	internal unsafe static void edq(char** _Obj, char** _Val)
	{
		*(long*)_Obj = (long)(*(long*)_Val);
	}

	internal unsafe static char* edr(char* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void eds(sbyte** _Obj)
	{
	}

	/// <summary>
	/// Copies an sbyte pointer from _Val into _Obj. The source slot is left intact.
	/// </summary>
	internal unsafe static void edv(sbyte** _Obj, sbyte** _Val)
	{
		*(long*)_Obj = (long)(*(long*)_Val);
	}

	internal unsafe static void edw(sbyte** _Obj, sbyte** _Val)
	{
		*(long*)_Obj = (long)(*(long*)_Val);
	}

	internal static ulong edx(ulong _Count)
	{
		return _Count;
	}

	/// <summary>
	/// The allocator argument is ignored. _Ptr is passed to delete with a size of 48 bytes, the
	/// same per-element size ehu uses for std.np storage.
	/// </summary>
	internal unsafe static void eec(std.ry* _Al, std.np* _Ptr)
	{
		delete(_Ptr, 48uL);
	}

	internal unsafe static std.nx* eed(std.nx* _Val)
	{
		return _Val;
	}

	internal unsafe static void eee(char** _Obj, char** _Val)
	{
		*(long*)_Obj = (long)(*(long*)_Val);
	}

	internal unsafe static std.nx* eef(std.nx* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ny* eeg(std.ny* _Val)
	{
		return _Val;
	}

	internal unsafe static std.ny* eeh(std.ny* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Swaps the single bytes at _Left and _Right through a temporary. If both pointers are equal,
	/// the byte stays unchanged.
	/// </summary>
	internal unsafe static void eej(sbyte* _Left, sbyte* _Right)
	{
		sbyte tmp_swap_var = *_Left;
		*_Left = *_Right;
		*_Right = (sbyte)tmp_swap_var;
	}

	/// <summary>
	/// Doubles a count. Any count up to long.MaxValue doubles to at most ulong.MaxValue - 1, so the
	/// product cannot wrap, and larger counts call cwc first. Example: 1000 gives 2000.
	/// </summary>
	internal static ulong eek(ulong _Count)
	{
		if (_Count > (ulong)long.MaxValue)
		{
			cwc();
		}
		return _Count * 2uL;
	}

	/// <summary>
	/// Returns the _Facet_base pointer held in the slot and zeroes the slot. After the call, the
	/// caller has the only copy of the pointer.
	/// </summary>
	internal unsafe static std._Facet_base* ees(std.tk* _This)
	{
		std._Facet_base* ptr = (std._Facet_base*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	/// <summary>
	/// Passes _This to dvx reinterpreted as std.dn and returns _This unchanged.
	/// </summary>
	internal unsafe static std.rz* eeu(std.rz* _This)
	{
		dvx((std.dn*)_This);
		return _This;
	}

	/// <summary>
	/// Reads the pointer stored in the slot and returns the address 32 bytes past it. No null check
	/// is made, so an empty slot yields the non-null address 32 and the result cannot be tested for
	/// null.
	/// </summary>
	internal unsafe static std.le* eev(std.rz* _This)
	{
		return (std.le*)(*(long*)_This + 32L);
	}

	/// <summary>
	/// Reinterprets the iterator pointer as std.de without reading memory. The address stays the
	/// same.
	/// </summary>
	internal unsafe static std.de* eew(xsd.cxx.tree.ik* _This)
	{
		return (std.de*)_This;
	}

	internal unsafe static std.lc* eex(xsd.cxx.tree.il* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.oh* eey(std.ii* _This)
	{
		return (std.oh*)_This;
	}

	/// <summary>
	/// Releases the constraintColumns pointer by returning it and zeroing the holder's slot. A
	/// later release on the same holder returns null.
	/// </summary>
	internal unsafe static Welnetix.constraintColumns* eez(std.ij* _This)
	{
		Welnetix.constraintColumns* ptr = (Welnetix.constraintColumns*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.oj* efa(std.ij* _This)
	{
		return (std.oj*)_This;
	}

	internal unsafe static std.lc* efb(xsd.cxx.tree.im* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.lc* efc(xsd.cxx.tree.io* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.de* efd(xsd.cxx.tree.ip* _This)
	{
		return (std.de*)_This;
	}

	internal unsafe static std.ol* efe(std.ie* _This)
	{
		return (std.ol*)_This;
	}

	/// <summary>
	/// Returns the indexComponentsType pointer and clears the holder. It pairs with eax, which
	/// stores or moves that slot.
	/// </summary>
	internal unsafe static Welnetix.indexComponentsType* eff(std.ig* _This)
	{
		Welnetix.indexComponentsType* ptr = (Welnetix.indexComponentsType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.oo* efg(std.ig* _This)
	{
		return (std.oo*)_This;
	}

	/// <summary>
	/// Releases the indexOptionsType slot and returns its old value. An empty holder gives null.
	/// </summary>
	internal unsafe static Welnetix.indexOptionsType* efh(std.ia* _This)
	{
		Welnetix.indexOptionsType* ptr = (Welnetix.indexOptionsType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.oq* efi(std.ia* _This)
	{
		return (std.oq*)_This;
	}

	internal unsafe static Welnetix.welnetixSettings* efj(std.ib* _This)
	{
		Welnetix.welnetixSettings* ptr = (Welnetix.welnetixSettings*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.ot* efk(std.ib* _This)
	{
		return (std.ot*)_This;
	}

	internal unsafe static std.lc* efl(xsd.cxx.tree.iq* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.lc* efm(xsd.cxx.tree.ir* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.lc* efn(xsd.cxx.tree.it* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.lc* efo(xsd.cxx.tree.iu* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.lc* efp(xsd.cxx.tree.iv* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.lc* efq(xsd.cxx.tree.iw* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.ov* efr(std.hy* _This)
	{
		return (std.ov*)_This;
	}

	/// <summary>
	/// Returns the columnsType pointer and leaves the holder null, the counterpart of eaj.
	/// </summary>
	internal unsafe static Welnetix.columnsType* efs(std.hz* _This)
	{
		Welnetix.columnsType* ptr = (Welnetix.columnsType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.ox* eft(std.hz* _This)
	{
		return (std.ox*)_This;
	}

	internal unsafe static std.oz* efu(std.hv* _This)
	{
		return (std.oz*)_This;
	}

	internal unsafe static Welnetix.partitionsType* efv(std.hw* _This)
	{
		Welnetix.partitionsType* ptr = (Welnetix.partitionsType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.pb* efw(std.hw* _This)
	{
		return (std.pb*)_This;
	}

	internal unsafe static std.pd* efx(std.hs* _This)
	{
		return (std.pd*)_This;
	}

	internal unsafe static Welnetix.constraintsType* efy(std.ht* _This)
	{
		Welnetix.constraintsType* ptr = (Welnetix.constraintsType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.pf* efz(std.ht* _This)
	{
		return (std.pf*)_This;
	}

	internal unsafe static std.ph* ega(std.hp* _This)
	{
		return (std.ph*)_This;
	}

	internal unsafe static Welnetix.indexesType* egb(std.hq* _This)
	{
		Welnetix.indexesType* ptr = (Welnetix.indexesType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.pj* egc(std.hq* _This)
	{
		return (std.pj*)_This;
	}

	internal unsafe static std.pl* egd(std.hm* _This)
	{
		return (std.pl*)_This;
	}

	internal unsafe static Welnetix.tableNodesType* ege(std.hn* _This)
	{
		Welnetix.tableNodesType* ptr = (Welnetix.tableNodesType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.pn* egf(std.hn* _This)
	{
		return (std.pn*)_This;
	}

	internal unsafe static std.pp* egg(std.hj* _This)
	{
		return (std.pp*)_This;
	}

	/// <summary>
	/// Releases the prejoinedTables pointer that dzp moved in. The slot is zeroed after it is read.
	/// </summary>
	internal unsafe static Welnetix.prejoinedTables* egh(std.hk* _This)
	{
		Welnetix.prejoinedTables* ptr = (Welnetix.prejoinedTables*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.pr* egi(std.hk* _This)
	{
		return (std.pr*)_This;
	}

	internal unsafe static std.lc* egj(xsd.cxx.tree.ix* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.pt* egk(std.hg* _This)
	{
		return (std.pt*)_This;
	}

	internal unsafe static Welnetix.indexGroupIndexes* egl(std.hh* _This)
	{
		Welnetix.indexGroupIndexes* ptr = (Welnetix.indexGroupIndexes*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.pv* egm(std.hh* _This)
	{
		return (std.pv*)_This;
	}

	internal unsafe static std.lc* egn(xsd.cxx.tree.iy* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.lc* ego(xsd.cxx.tree.iz* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.lc* egp(xsd.cxx.tree.ja* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.px* egq(std.hd* _This)
	{
		return (std.px*)_This;
	}

	/// <summary>
	/// Returns and clears the tablesType slot of the holder.
	/// </summary>
	internal unsafe static Welnetix.tablesType* egr(std.he* _This)
	{
		Welnetix.tablesType* ptr = (Welnetix.tablesType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.pz* egs(std.he* _This)
	{
		return (std.pz*)_This;
	}

	internal unsafe static std.qb* egt(std.ha* _This)
	{
		return (std.qb*)_This;
	}

	internal unsafe static Welnetix.indexGroupsType* egu(std.hb* _This)
	{
		Welnetix.indexGroupsType* ptr = (Welnetix.indexGroupsType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.qd* egv(std.hb* _This)
	{
		return (std.qd*)_This;
	}

	internal unsafe static std.qf* egw(std.gx* _This)
	{
		return (std.qf*)_This;
	}

	internal unsafe static Welnetix.databaseNodesType* egx(std.gy* _This)
	{
		Welnetix.databaseNodesType* ptr = (Welnetix.databaseNodesType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.qh* egy(std.gy* _This)
	{
		return (std.qh*)_This;
	}

	/// <summary>
	/// Releases the controller pointer from the holder and zeroes the slot, so the holder no longer
	/// refers to it.
	/// </summary>
	internal unsafe static Welnetix.controller* egz(std.gv* _This)
	{
		Welnetix.controller* ptr = (Welnetix.controller*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.qj* eha(std.gv* _This)
	{
		return (std.qj*)_This;
	}

	internal unsafe static std.lc* ehb(xsd.cxx.tree.jb* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.lc* ehc(xsd.cxx.tree.jc* _This)
	{
		return (std.lc*)_This;
	}

	internal unsafe static std.ql* ehd(std.gq* _This)
	{
		return (std.ql*)_This;
	}

	internal unsafe static Welnetix.databasesType* ehe(std.gr* _This)
	{
		Welnetix.databasesType* ptr = (Welnetix.databasesType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.qn* ehf(std.gr* _This)
	{
		return (std.qn*)_This;
	}

	internal unsafe static std.qp* ehg(std.gn* _This)
	{
		return (std.qp*)_This;
	}

	internal unsafe static Welnetix.environmentNodesType* ehh(std.go* _This)
	{
		Welnetix.environmentNodesType* ptr = (Welnetix.environmentNodesType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.qr* ehi(std.go* _This)
	{
		return (std.qr*)_This;
	}

	/// <summary>
	/// Returns the environmentType pointer and clears the holder's slot.
	/// </summary>
	internal unsafe static Welnetix.environmentType* ehk(std.je* _This)
	{
		Welnetix.environmentType* ptr = (Welnetix.environmentType*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.tb* ehn(std.qx* _This, ulong _Count)
	{
		if (_Count > ulong.MaxValue / 128uL)
		{
			cwc();
		}
		ulong num = _Count * 128uL;
		void* result;
		if (num >= 4096uL)
		{
			result = eob(num);
		}
		else if (num != 0uL)
		{
			result = @new(num);
		}
		else
		{
			result = null;
		}
		return (std.tb*)result;
	}

	internal unsafe static std.qz* ehr(std.qz* _This)
	{
		return _This;
	}

	/// <summary>
	/// Copies the first eight bytes of _This into _Ret and returns _Ret. _This itself is not
	/// modified.
	/// </summary>
	internal unsafe static std.rz* ehs(std.cx* _This, std.rz* _Ret)
	{
		*(long*)_Ret = *(long*)_This;
		return _Ret;
	}

	internal unsafe static xsd.cxx.tree._type.identity_comparator* eht(std.lh* _This)
	{
		return (xsd.cxx.tree._type.identity_comparator*)_This;
	}

	internal unsafe static std.np* ehu(std.ry* _This, ulong _Count)
	{
		if (_Count > ulong.MaxValue / 48uL)
		{
			cwc();
		}
		ulong num = _Count * 48uL;
		void* result;
		if (num >= 4096uL)
		{
			result = eob(num);
		}
		else if (num != 0uL)
		{
			result = @new(num);
		}
		else
		{
			result = null;
		}
		return (std.np*)result;
	}

	/// <summary>
	/// Releases the content_type pointer by returning it and zeroing the slot.
	/// </summary>
	internal unsafe static xsd.cxx.tree._type.content_type* ehv(std.gd* _This)
	{
		xsd.cxx.tree._type.content_type* ptr = (xsd.cxx.tree._type.content_type*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static std.lg* ehw(std.li* _This)
	{
		std.lg* ptr = (std.lg*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static xsd.cxx.tree._type.dom_info* ehx(std.gc* _This)
	{
		xsd.cxx.tree._type.dom_info* ptr = (xsd.cxx.tree._type.dom_info*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	/// <summary>
	/// Returns the DOMDocument pointer from the holder and clears the slot, so the holder no longer
	/// refers to that document.
	/// </summary>
	internal unsafe static xercesc_3_1.DOMDocument* ehy(std.gk* _This)
	{
		xercesc_3_1.DOMDocument* ptr = (xercesc_3_1.DOMDocument*)(*(long*)_This);
		*(long*)_This = 0L;
		return ptr;
	}

	internal unsafe static xsd.cxx.xml.dom.ri* ehz(std.gk* _This)
	{
		return (xsd.cxx.xml.dom.ri*)_This;
	}

	/// <summary>
	/// Reinterprets the argument as std.tg and forwards it to eih.
	/// </summary>
	internal unsafe static void eie(std.tn* A_0)
	{
		eih((std.tg*)A_0);
	}

	internal unsafe static std.tq* eii(std.tp* _This)
	{
		return (std.tq*)_This;
	}

	/// <summary>
	/// Returns the largest element count ehn accepts without calling cwc, which is
	/// 144115188075855871 (ulong.MaxValue / 128). _This is ignored.
	/// </summary>
	internal unsafe static ulong eim(std.jg* _This)
	{
		return ulong.MaxValue / 128uL;
	}

	/// <summary>
	/// Same offset read as eev. It returns the stored pointer plus 32 bytes, with no null check.
	/// </summary>
	internal unsafe static std.le* ein(std.dn* _This)
	{
		return (std.le*)(*(long*)_This + 32L);
	}

	internal unsafe static xsd.cxx.tree._type.identity_comparator* eio(std.sz* _This)
	{
		return (xsd.cxx.tree._type.identity_comparator*)_This;
	}

	/// <summary>
	/// Zeroes the first eight bytes of A_0 and returns it. Only that first slot is cleared.
	/// </summary>
	internal unsafe static std.nx._Bxty* eip(std.nx._Bxty* A_0)
	{
		*(long*)A_0 = 0L;
		return A_0;
	}

	internal unsafe static std.ny._Bxty* eiq(std.ny._Bxty* A_0)
	{
		*(long*)A_0 = 0L;
		return A_0;
	}

	internal unsafe static std.qx* god(std.jg* _This)
	{
		return (std.qx*)_This;
	}

	/// <summary>
	/// Returns the same 128-byte-per-element count limit as eim. The argument is unused.
	/// </summary>
	internal unsafe static ulong eir(std.qx* A_0)
	{
		return ulong.MaxValue / 128uL;
	}

	/// <summary>
	/// Reinterprets the pointer as std.qx without reading or writing memory.
	/// </summary>
	internal unsafe static std.qx* gok(std.rw* _This)
	{
		return (std.qx*)_This;
	}
}
