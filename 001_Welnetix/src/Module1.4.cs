/*
 * Pointer helpers for the holder, exchange and allocation code of Module1, working on raw 64-bit
 * words. Most methods return their argument unchanged or reinterpret it as another pointer type,
 * so no object is ever copied or moved. The Init methods fill the first word of a holder at c with
 * zero, with a raw address, or with the pointer read through a pointer-to-pointer, and return c so
 * calls can be chained. The Exchange methods store a new pointer into a slot and return the one it
 * held before. TbAllocationSize and NpAllocationSize scale a count by 128 and 48 bytes, the same
 * sizes that DeallocateTb and DeallocateNp pass when freeing.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

unsafe partial class Module1
{
/// <summary>
/// Stores the address _Ptr itself, not anything it points at, into the first 8 bytes of c. A facet
/// at address 4096 leaves c's first word equal to 4096. Returning c lets the caller chain the call.
/// </summary>
internal
static
std.tk* InitFacetHolder(std.tk* c, std._Facet_base* _Ptr)
{
*(long*)c = (long)_Ptr;
return c;
}

/// <summary>
/// Returns the pointer it was given without reading through it, so a null _Val comes back as null
/// and nothing is dereferenced.
/// </summary>
internal
static
std.gd* AddressOfGd(std.gd* _Val)
{
return _Val;
}

/// <summary>
/// A pass-through: the rc behind _Arg is neither copied nor moved, so whoever owned it before still
/// owns it afterwards.
/// </summary>
internal
static
std.rc* ForwardRc(std.rc* _Arg)
{
return _Arg;
}

internal
static
void DestroyRangeCx(std.cx* _First, std.cx* _Last)
{
}

/// <summary>
/// Same identity pattern as AddressOfGd, for li pointers.
/// </summary>
internal
static
std.li* AddressOfLi(std.li* _Val)
{
return _Val;
}

internal
static
std.re* ForwardRe(std.re* _Arg)
{
return _Arg;
}

internal
static
std.le* ForwardLe(std.le* _Arg)
{
return _Arg;
}

/// <summary>
/// Returns _Val untouched; taking the address costs nothing here because the argument already is
/// one.
/// </summary>
internal
static
std.gc* AddressOfGc(std.gc* _Val)
{
return _Val;
}

internal
static
std.rg* ForwardRg(std.rg* _Arg)
{
return _Arg;
}

/// <summary>
/// Reads the le's address as the address of an identity pointer, so dereferencing the result reads
/// the le's first 8 bytes. IdentityPointerOf performs the same cast.
/// </summary>
internal
static
xsd.cxx.tree.identity** AsIdentityPointer(std.le* _Val)
{
return (xsd.cxx.tree.identity**)_Val;
}

internal
static
xsd.cxx.xml.dom.ri* ForwardRi(xsd.cxx.xml.dom.ri* _Arg)
{
return _Arg;
}

/// <summary>
/// Writes zero into the first 64-bit word of c and returns c. The tag only selects this overload.
/// After InitEmptyRf(p, t), *(long*)p is 0 whatever it held before.
/// </summary>
internal
static
std.rf* InitEmptyRf(std.rf* c, std._Zero_then_variadic_args_t tag)
{
*(long*)c = 0L;
return c;
}

/// <summary>
/// Same zero-fill as InitEmptyRf, for rd holders.
/// </summary>
internal
static
std.rd* InitEmptyRd(std.rd* c, std._Zero_then_variadic_args_t tag)
{
*(long*)c = 0L;
return c;
}

/// <summary>
/// Same zero-fill for rb holders.
/// </summary>
internal
static
std.rb* InitEmptyRb(std.rb* c, std._Zero_then_variadic_args_t tag)
{
*(long*)c = 0L;
return c;
}

/// <summary>
/// Zero-fills a qu holder. InitEnvironmentHolder fills the same qu type with a stored pointer
/// instead.
/// </summary>
internal
static
std.qu* InitEmptyQu(std.qu* c, std._Zero_then_variadic_args_t tag)
{
*(long*)c = 0L;
return c;
}

/// <summary>
/// Reads the DOMDocument pointer stored at f and writes it into c's first word. If *f holds
/// document address D, c ends up holding D and *f still holds D, because nothing here clears the
/// source. Both slots then refer to the same document.
/// </summary>
internal
static
std.rh* InitDocumentHolder(std.rh* c, std._One_then_variadic_args_t tag, xsd.cxx.xml.dom.ri* _Val1, xercesc_3_1.DOMDocument** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.je* AddressOfJe(std.je* _Val)
{
return _Val;
}

internal
static
std.qv* ForwardQv(std.qv* _Arg)
{
return _Arg;
}

/// <summary>
/// The pattern every Init...Holder method below follows: one read through f, one 8-byte store into
/// c. If f points at a slot holding environment pointer E, c's first word becomes E. A null *f
/// gives a zero holder, while a null f faults on the read.
/// </summary>
internal
static
std.qu* InitEnvironmentHolder(std.qu* c, std._Zero_then_variadic_args_t tag, Welnetix.environmentType** f)
{
*(long*)c = *(long*)f;
return c;
}

/// <summary>
/// Same one-read, one-store fill, for the environment-nodes holder.
/// </summary>
internal
static
std.qq* InitEnvironmentNodesHolder(std.qq* c, std._Zero_then_variadic_args_t tag, Welnetix.environmentNodesType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qo* InitNodeHolder(std.qo* c, std._Zero_then_variadic_args_t tag, Welnetix.node** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qp* ForwardQp(std.qp* _Arg)
{
return _Arg;
}

/// <summary>
/// Stores the same value in c that InitNodeHolder would store for the same f, namely the node
/// pointer read from *f.
/// </summary>
internal
static
std.qo* InitNodeHolderWithDeleter(std.qo* c, std._One_then_variadic_args_t tag, std.qp* _Val1, Welnetix.node** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qr* ForwardQr(std.qr* _Arg)
{
return _Arg;
}

/// <summary>
/// Fills c only from *f, the same way InitEnvironmentNodesHolder does.
/// </summary>
internal
static
std.qq* InitEnvironmentNodesHolderWithDeleter(std.qq* c, std._One_then_variadic_args_t tag, std.qr* _Val1, Welnetix.environmentNodesType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qm* InitDatabasesHolder(std.qm* c, std._Zero_then_variadic_args_t tag, Welnetix.databasesType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qk* InitDatabaseHolder(std.qk* c, std._Zero_then_variadic_args_t tag, Welnetix.database** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.ql* ForwardQl(std.ql* _Arg)
{
return _Arg;
}

/// <summary>
/// As with the other WithDeleter variants, c receives just the database pointer read through f.
/// </summary>
internal
static
std.qk* InitDatabaseHolderWithDeleter(std.qk* c, std._One_then_variadic_args_t tag, std.ql* _Val1, Welnetix.database** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qn* ForwardQn(std.qn* _Arg)
{
return _Arg;
}

internal
static
std.qm* InitDatabasesHolderWithDeleter(std.qm* c, std._One_then_variadic_args_t tag, std.qn* _Val1, Welnetix.databasesType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qi* InitControllerHolder(std.qi* c, std._Zero_then_variadic_args_t tag, Welnetix.controller** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qj* ForwardQj(std.qj* _Arg)
{
return _Arg;
}

internal
static
std.qi* InitControllerHolderWithDeleter(std.qi* c, std._One_then_variadic_args_t tag, std.qj* _Val1, Welnetix.controller** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qg* InitDatabaseNodesHolder(std.qg* c, std._Zero_then_variadic_args_t tag, Welnetix.databaseNodesType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qe* InitDatabaseNodeHolder(std.qe* c, std._Zero_then_variadic_args_t tag, Welnetix.node1** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qf* ForwardQf(std.qf* _Arg)
{
return _Arg;
}

internal
static
std.qe* InitDatabaseNodeHolderWithDeleter(std.qe* c, std._One_then_variadic_args_t tag, std.qf* _Val1, Welnetix.node1** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qh* ForwardQh(std.qh* _Arg)
{
return _Arg;
}

/// <summary>
/// Stores *f into c exactly as InitDatabaseNodesHolder does.
/// </summary>
internal
static
std.qg* InitDatabaseNodesHolderWithDeleter(std.qg* c, std._One_then_variadic_args_t tag, std.qh* _Val1, Welnetix.databaseNodesType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qc* InitIndexGroupsHolder(std.qc* c, std._Zero_then_variadic_args_t tag, Welnetix.indexGroupsType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qa* InitIndexGroupHolder(std.qa* c, std._Zero_then_variadic_args_t tag, Welnetix.indexGroup** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qb* ForwardQb(std.qb* _Arg)
{
return _Arg;
}

internal
static
std.qa* InitIndexGroupHolderWithDeleter(std.qa* c, std._One_then_variadic_args_t tag, std.qb* _Val1, Welnetix.indexGroup** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.qd* ForwardQd(std.qd* _Arg)
{
return _Arg;
}

internal
static
std.qc* InitIndexGroupsHolderWithDeleter(std.qc* c, std._One_then_variadic_args_t tag, std.qd* _Val1, Welnetix.indexGroupsType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.py* InitTablesHolder(std.py* c, std._Zero_then_variadic_args_t tag, Welnetix.tablesType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pw* InitTableHolder(std.pw* c, std._Zero_then_variadic_args_t tag, Welnetix.table** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.px* ForwardPx(std.px* _Arg)
{
return _Arg;
}

internal
static
std.pw* InitTableHolderWithDeleter(std.pw* c, std._One_then_variadic_args_t tag, std.px* _Val1, Welnetix.table** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pz* ForwardPz(std.pz* _Arg)
{
return _Arg;
}

/// <summary>
/// Fills c from *f in the same way as InitTablesHolder.
/// </summary>
internal
static
std.py* InitTablesHolderWithDeleter(std.py* c, std._One_then_variadic_args_t tag, std.pz* _Val1, Welnetix.tablesType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pu* InitIndexGroupIndexesHolder(std.pu* c, std._Zero_then_variadic_args_t tag, Welnetix.indexGroupIndexes** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.ps* InitIndexGroupIndexHolder(std.ps* c, std._Zero_then_variadic_args_t tag, Welnetix.indexGroupIndex** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pt* ForwardPt(std.pt* _Arg)
{
return _Arg;
}

internal
static
std.ps* InitIndexGroupIndexHolderWithDeleter(std.ps* c, std._One_then_variadic_args_t tag, std.pt* _Val1, Welnetix.indexGroupIndex** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pv* ForwardPv(std.pv* _Arg)
{
return _Arg;
}

internal
static
std.pu* InitIndexGroupIndexesHolderWithDeleter(std.pu* c, std._One_then_variadic_args_t tag, std.pv* _Val1, Welnetix.indexGroupIndexes** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pq* InitPrejoinedTablesHolder(std.pq* c, std._Zero_then_variadic_args_t tag, Welnetix.prejoinedTables** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.po* InitPrejoinedTableHolder(std.po* c, std._Zero_then_variadic_args_t tag, Welnetix.prejoinedTable** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pp* ForwardPp(std.pp* _Arg)
{
return _Arg;
}

internal
static
std.po* InitPrejoinedTableHolderWithDeleter(std.po* c, std._One_then_variadic_args_t tag, std.pp* _Val1, Welnetix.prejoinedTable** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pr* ForwardPr(std.pr* _Arg)
{
return _Arg;
}

/// <summary>
/// The prejoined-tables holder is filled from *f alone.
/// </summary>
internal
static
std.pq* InitPrejoinedTablesHolderWithDeleter(std.pq* c, std._One_then_variadic_args_t tag, std.pr* _Val1, Welnetix.prejoinedTables** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pm* InitTableNodesHolder(std.pm* c, std._Zero_then_variadic_args_t tag, Welnetix.tableNodesType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pk* InitTableNodeHolder(std.pk* c, std._Zero_then_variadic_args_t tag, Welnetix.node2** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pl* ForwardPl(std.pl* _Arg)
{
return _Arg;
}

internal
static
std.pk* InitTableNodeHolderWithDeleter(std.pk* c, std._One_then_variadic_args_t tag, std.pl* _Val1, Welnetix.node2** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pn* ForwardPn(std.pn* _Arg)
{
return _Arg;
}

internal
static
std.pm* InitTableNodesHolderWithDeleter(std.pm* c, std._One_then_variadic_args_t tag, std.pn* _Val1, Welnetix.tableNodesType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pi* InitIndexesHolder(std.pi* c, std._Zero_then_variadic_args_t tag, Welnetix.indexesType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pg* InitIndexHolder(std.pg* c, std._Zero_then_variadic_args_t tag, Welnetix.index** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.ph* ForwardPh(std.ph* _Arg)
{
return _Arg;
}

internal
static
std.pg* InitIndexHolderWithDeleter(std.pg* c, std._One_then_variadic_args_t tag, std.ph* _Val1, Welnetix.index** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pj* ForwardPj(std.pj* _Arg)
{
return _Arg;
}

/// <summary>
/// c gets the indexes pointer read through f.
/// </summary>
internal
static
std.pi* InitIndexesHolderWithDeleter(std.pi* c, std._One_then_variadic_args_t tag, std.pj* _Val1, Welnetix.indexesType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pe* InitConstraintsHolder(std.pe* c, std._Zero_then_variadic_args_t tag, Welnetix.constraintsType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pc* InitConstraintHolder(std.pc* c, std._Zero_then_variadic_args_t tag, Welnetix.constraint** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pd* ForwardPd(std.pd* _Arg)
{
return _Arg;
}

internal
static
std.pc* InitConstraintHolderWithDeleter(std.pc* c, std._One_then_variadic_args_t tag, std.pd* _Val1, Welnetix.constraint** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pf* ForwardPf(std.pf* _Arg)
{
return _Arg;
}

internal
static
std.pe* InitConstraintsHolderWithDeleter(std.pe* c, std._One_then_variadic_args_t tag, std.pf* _Val1, Welnetix.constraintsType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pa* InitPartitionsHolder(std.pa* c, std._Zero_then_variadic_args_t tag, Welnetix.partitionsType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.oy* InitPartitionHolder(std.oy* c, std._Zero_then_variadic_args_t tag, Welnetix.partition** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.oz* ForwardOz(std.oz* _Arg)
{
return _Arg;
}

internal
static
std.oy* InitPartitionHolderWithDeleter(std.oy* c, std._One_then_variadic_args_t tag, std.oz* _Val1, Welnetix.partition** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.pb* ForwardPb(std.pb* _Arg)
{
return _Arg;
}

/// <summary>
/// c gets the partitions pointer read through f.
/// </summary>
internal
static
std.pa* InitPartitionsHolderWithDeleter(std.pa* c, std._One_then_variadic_args_t tag, std.pb* _Val1, Welnetix.partitionsType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.ow* InitColumnsHolder(std.ow* c, std._Zero_then_variadic_args_t tag, Welnetix.columnsType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.ou* InitColumnHolder(std.ou* c, std._Zero_then_variadic_args_t tag, Welnetix.column** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.ov* ForwardOv(std.ov* _Arg)
{
return _Arg;
}

internal
static
std.ou* InitColumnHolderWithDeleter(std.ou* c, std._One_then_variadic_args_t tag, std.ov* _Val1, Welnetix.column** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.ox* ForwardOx(std.ox* _Arg)
{
return _Arg;
}

internal
static
std.ow* InitColumnsHolderWithDeleter(std.ow* c, std._One_then_variadic_args_t tag, std.ox* _Val1, Welnetix.columnsType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.os* InitSettingsHolder(std.os* c, std._Zero_then_variadic_args_t tag, Welnetix.welnetixSettings** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.op* InitIndexOptionsHolder(std.op* c, std._Zero_then_variadic_args_t tag, Welnetix.indexOptionsType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.oq* ForwardOq(std.oq* _Arg)
{
return _Arg;
}

internal
static
std.op* InitIndexOptionsHolderWithDeleter(std.op* c, std._One_then_variadic_args_t tag, std.oq* _Val1, Welnetix.indexOptionsType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.ot* ForwardOt(std.ot* _Arg)
{
return _Arg;
}

/// <summary>
/// c gets the settings pointer read through f, matching InitSettingsHolder.
/// </summary>
internal
static
std.os* InitSettingsHolderWithDeleter(std.os* c, std._One_then_variadic_args_t tag, std.ot* _Val1, Welnetix.welnetixSettings** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.om* InitIndexComponentsHolder(std.om* c, std._Zero_then_variadic_args_t tag, Welnetix.indexComponentsType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.ok* InitIndexComponentHolder(std.ok* c, std._Zero_then_variadic_args_t tag, Welnetix.indexComponent** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.ol* ForwardOl(std.ol* _Arg)
{
return _Arg;
}

internal
static
std.ok* InitIndexComponentHolderWithDeleter(std.ok* c, std._One_then_variadic_args_t tag, std.ol* _Val1, Welnetix.indexComponent** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.oo* ForwardOo(std.oo* _Arg)
{
return _Arg;
}

internal
static
std.om* InitIndexComponentsHolderWithDeleter(std.om* c, std._One_then_variadic_args_t tag, std.oo* _Val1, Welnetix.indexComponentsType** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.oi* InitConstraintColumnsHolder(std.oi* c, std._Zero_then_variadic_args_t tag, Welnetix.constraintColumns** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.og* InitConstraintColumnHolder(std.og* c, std._Zero_then_variadic_args_t tag, Welnetix.constraintColumn** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.oh* ForwardOh(std.oh* _Arg)
{
return _Arg;
}

internal
static
std.og* InitConstraintColumnHolderWithDeleter(std.og* c, std._One_then_variadic_args_t tag, std.oh* _Val1, Welnetix.constraintColumn** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.oj* ForwardOj(std.oj* _Arg)
{
return _Arg;
}

/// <summary>
/// c gets the constraint-columns pointer read through f, as in InitConstraintColumnsHolder.
/// </summary>
internal
static
std.oi* InitConstraintColumnsHolderWithDeleter(std.oi* c, std._One_then_variadic_args_t tag, std.oj* _Val1, Welnetix.constraintColumns** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.fp* ForwardFp(std.fp* _Arg)
{
return _Arg;
}

/// <summary>
/// Unlike the Init...Holder methods, this stores the address f itself rather than the value f
/// points at, so c refers to the fp object directly.
/// </summary>
internal
static
std.ud* InitUd(std.ud* c, std.fp* f)
{
*(long*)c = (long)f;
return c;
}

internal
static
std.fo* SelfFo(std.fo* c)
{
return c;
}

/// <summary>
/// Always passes 128 bytes, one element at TbAllocationSize's per-element factor. The size does not
/// depend on how many elements were allocated.
/// </summary>
internal
static
void DeallocateTb(std.qx* _Al, std.tb* _Ptr)
{
delete(_Ptr, 128);
}

/// <summary>
/// Name holder, filled with the pointer read from *f.
/// </summary>
internal
static
std.qs* InitNameHolder(std.qs* c, std._Zero_then_variadic_args_t tag, Welnetix.nameType** f)
{
*(long*)c = *(long*)f;
return c;
}

/// <summary>
/// Returns the iterator's address typed as void*. The pointer value is unchanged, so a caller can
/// cast it back.
/// </summary>
internal
static
void* VoidifySequenceIterator(xsd.cxx.tree.sequence_common.ptr* _It)
{
return _It;
}

internal
static
std.rp* ForwardRp(std.rp* _Arg)
{
return _Arg;
}

internal
static
std.rq* ForwardRq(std.rq* _Arg)
{
return _Arg;
}

internal
static
std.qy* ForwardQy(std.qy* _Arg)
{
return _Arg;
}

internal
static
std._Zero_then_variadic_args_t* ForwardZeroArgsTag(std._Zero_then_variadic_args_t* _Arg)
{
return _Arg;
}

/// <summary>
/// Always passes 48 bytes, matching the per-element factor in NpAllocationSize.
/// </summary>
internal
static
void DeallocateNp(std.ry* _Al, std.np* _Ptr)
{
delete(_Ptr, 48);
}

internal
static
xsd.cxx.tree._type.identity_comparator* ForwardIdentityComparator(xsd.cxx.tree._type.identity_comparator* _Arg)
{
return _Arg;
}

internal
static
char** AddressOfCharPointer(char** _Val)
{
return _Val;
}

internal
static
void* VoidifyCharIterator(char** _It)
{
return _It;
}

internal
static
char** ForwardCharPointer(char** _Arg)
{
return _Arg;
}

internal
static
sbyte** AddressOfSbytePointer(sbyte** _Val)
{
return _Val;
}

internal
static
void* VoidifySbyteIterator(sbyte** _It)
{
return _It;
}

internal
static
sbyte** ForwardSbytePointer(sbyte** _Arg)
{
return _Arg;
}

/// <summary>
/// Despite the name, nothing is cleared: the same pointer comes back, so the argument and the
/// result alias one another.
/// </summary>
internal
static
sbyte** MoveSbytePointer(sbyte** _Arg)
{
return _Arg;
}

/// <summary>
/// Copies the tb pointer held at _Newref into _Obj with one 8-byte write. Unlike ExchangeTb, the
/// value _Obj held before is overwritten and not returned.
/// </summary>
internal
static
void StoreTbPointer(std.tb** _Obj, std.tb** _Newref)
{
*(long*)_Obj = *(long*)_Newref;
}

/// <summary>
/// Same overwrite-without-return as StoreTbPointer, for np slots.
/// </summary>
internal
static
void StoreNpPointer(std.np** _Obj, std.np** _Newref)
{
*(long*)_Obj = *(long*)_Newref;
}

/// <summary>
/// If *_Val is A and *_New_val is B, afterwards *_Val is B, *_New_val is still B, and A is
/// returned. These are ordinary loads and stores, not Interlocked operations.
/// </summary>
internal
static
std.np* ExchangeNp(std.np** _Val, std.np** _New_val)
{
// The old value must be read before the store; the other order would return the new pointer
// instead of the old one.
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (std.np*)_Tmp;
}

internal
static
void DestroyLe(std.ry* allocator, std.le* _Ptr)
{
}

/// <summary>
/// Returns the same char** it received; the slot it points to keeps its value.
/// </summary>
internal
static
char** MoveCharPointer(char** _Arg)
{
return _Arg;
}

internal
static
std.rq* MoveRq(std.rq* _Arg)
{
return _Arg;
}

internal
static
sbyte* ForwardSbyte(sbyte* _Arg)
{
return _Arg;
}

internal
static
void DestroyTbPointer(std.tb** _Obj)
{
}

/// <summary>
/// Identity helper for ug pointers.
/// </summary>
internal
static
std.ug* AddressOfUg(std.ug* _Val)
{
return _Val;
}

/// <summary>
/// The allocator argument plays no part: the call is just eqb on _Ptr. DisposeUg makes the same
/// call and can also delete.
/// </summary>
internal
static
void DestroyUg(std.qx* allocator, std.ug* _Ptr)
{
eqb(_Ptr);
}

/// <summary>
/// The new value is read through void**, so any 8-byte pointer slot can be its source. The old tb
/// pointer is captured first and returned.
/// </summary>
internal
static
std.tb* ExchangeTb(std.tb** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (std.tb*)_Tmp;
}

/// <summary>
/// Same read-old, store-new, return-old sequence as ExchangeNp, for a facet pointer slot.
/// </summary>
internal
static
std._Facet_base* ExchangeFacet(std._Facet_base** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (std._Facet_base*)_Tmp;
}

/// <summary>
/// Swaps the constraint-columns pointer; the caller receives the previous pointer, which may be
/// null if the slot was empty.
/// </summary>
internal
static
Welnetix.constraintColumns* ExchangeConstraintColumns(Welnetix.constraintColumns** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.constraintColumns*)_Tmp;
}

internal
static
Welnetix.indexComponentsType* ExchangeIndexComponents(Welnetix.indexComponentsType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.indexComponentsType*)_Tmp;
}

internal
static
Welnetix.indexOptionsType* ExchangeIndexOptions(Welnetix.indexOptionsType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.indexOptionsType*)_Tmp;
}

internal
static
Welnetix.welnetixSettings* ExchangeSettings(Welnetix.welnetixSettings** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.welnetixSettings*)_Tmp;
}

/// <summary>
/// Columns slot exchange; if both slots hold the same pointer, it is returned and the slot is left
/// unchanged.
/// </summary>
internal
static
Welnetix.columnsType* ExchangeColumns(Welnetix.columnsType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.columnsType*)_Tmp;
}

internal
static
Welnetix.partitionsType* ExchangePartitions(Welnetix.partitionsType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.partitionsType*)_Tmp;
}

internal
static
Welnetix.constraintsType* ExchangeConstraints(Welnetix.constraintsType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.constraintsType*)_Tmp;
}

internal
static
Welnetix.indexesType* ExchangeIndexes(Welnetix.indexesType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.indexesType*)_Tmp;
}

internal
static
Welnetix.tableNodesType* ExchangeTableNodes(Welnetix.tableNodesType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.tableNodesType*)_Tmp;
}

internal
static
Welnetix.prejoinedTables* ExchangePrejoinedTables(Welnetix.prejoinedTables** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.prejoinedTables*)_Tmp;
}

internal
static
Welnetix.indexGroupIndexes* ExchangeIndexGroupIndexes(Welnetix.indexGroupIndexes** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.indexGroupIndexes*)_Tmp;
}

internal
static
Welnetix.tablesType* ExchangeTables(Welnetix.tablesType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.tablesType*)_Tmp;
}

internal
static
Welnetix.indexGroupsType* ExchangeIndexGroups(Welnetix.indexGroupsType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.indexGroupsType*)_Tmp;
}

internal
static
Welnetix.databaseNodesType* ExchangeDatabaseNodes(Welnetix.databaseNodesType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.databaseNodesType*)_Tmp;
}

/// <summary>
/// Controller slot exchange, with the same ordering as the others.
/// </summary>
internal
static
Welnetix.controller* ExchangeController(Welnetix.controller** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.controller*)_Tmp;
}

internal
static
Welnetix.databasesType* ExchangeDatabases(Welnetix.databasesType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.databasesType*)_Tmp;
}

internal
static
Welnetix.environmentNodesType* ExchangeEnvironmentNodes(Welnetix.environmentNodesType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.environmentNodesType*)_Tmp;
}

/// <summary>
/// The only exchange here whose new value is typed as environmentType** rather than void**. Its
/// body matches ExchangeEnvironment.
/// </summary>
internal
static
Welnetix.environmentType* ExchangeEnvironmentPointer(Welnetix.environmentType** _Val, Welnetix.environmentType** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.environmentType*)_Tmp;
}

internal
static
Welnetix.environmentType* ExchangeEnvironment(Welnetix.environmentType** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (Welnetix.environmentType*)_Tmp;
}

/// <summary>
/// The bound is checked before the multiply, and counts above it call cwc. The largest allowed
/// count, 144115188075855871, times 128 is 18446744073709551488, which still fits in a ulong. A
/// count of 3 gives 384 bytes and a count of 0 gives 0.
/// </summary>
internal
static
ulong TbAllocationSize(ulong _Count)
{
if (_Count > 144115188075855871UL)
cwc();
return _Count * 128UL;
}

/// <summary>
/// Same structure with a 48-byte element. The bound 0x555555555555555 times 48 is
/// 18446744073709551600, which fits in 64 bits. A count of 2 yields 96.
/// </summary>
internal
static
ulong NpAllocationSize(ulong _Count)
{
if (_Count > 0x555555555555555UL)
cwc();
return _Count * 48UL;
}

/// <summary>
/// Content-type slot exchange; the old pointer is captured before the overwrite.
/// </summary>
internal
static
xsd.cxx.tree._type.content_type* ExchangeContentType(xsd.cxx.tree._type.content_type** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (xsd.cxx.tree._type.content_type*)_Tmp;
}

internal
static
std.lg* ExchangeLg(std.lg** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (std.lg*)_Tmp;
}

internal
static
xsd.cxx.tree._type.dom_info* ExchangeDomInfo(xsd.cxx.tree._type.dom_info** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (xsd.cxx.tree._type.dom_info*)_Tmp;
}

/// <summary>
/// Swaps a DOMDocument pointer and hands back the previous document pointer.
/// </summary>
internal
static
xercesc_3_1.DOMDocument* ExchangeDocument(xercesc_3_1.DOMDocument** _Val, void** _New_val)
{
long _Tmp = *(long*)_Val;
*(long*)_Val = *(long*)_New_val;
return (xercesc_3_1.DOMDocument*)_Tmp;
}

/// <summary>
/// Reinterprets the jl address as a _type address without adjusting it, so cyb receives the start
/// of the jl object.
/// </summary>
internal
static
void DestroyJl(xsd.cxx.tree.jl* c)
{
cyb((xsd.cxx.tree._type*)c);
}

/// <summary>
/// Always calls eqb first, then deletes 96 bytes only when bit 0 of _Flags is set. Flags 1 or 3
/// free the object; flags 0 or 2 do not. c is returned in both cases, and after a delete it no
/// longer refers to live memory.
/// </summary>
internal
static
void* DisposeUg(std.ug* c, uint _Flags)
{
eqb(c);
if ((_Flags & 1u) != 0u)
{
delete(c, 96);
}
return c;
}

/// <summary>
/// Casts to ul and calls eqs; DestroyUn makes the same call for un.
/// </summary>
internal
static
void DestroyUk(std.uk* c)
{
eqs((std.ul*)c);
}

internal
static
xsd.cxx.tree.identity** IdentityPointerOf(std.le* _Val)
{
return (xsd.cxx.tree.identity**)_Val;
}

/// <summary>
/// Reinterprets the jg address as a qw without changing it. AsQy reads the same address as a qy.
/// </summary>
internal
static
std.qw* AsQw(std.jg* c)
{
return (std.qw*)c;
}

internal
static
std.qy* AsQy(std.jg* c)
{
return (std.qy*)c;
}

internal
static
std.qx* SelfQx(std.qx* c)
{
return c;
}

/// <summary>
/// The result is marshaled as a single byte. c plays no part; the answer comes only from eup on the
/// two fp pointers.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal
static
bool CompareFp(std.qy* c, std.fp* _Left, std.fp* _Right)
{
return eup(_Left, _Right);
}

internal
static
std.ry* SelfRy(std.ry* c)
{
return c;
}

internal
static
void DestroyUn(std.un* c)
{
eqs((std.ul*)c);
}

internal
static
std.qy* AsQyFromSy(std.sy* c)
{
return (std.qy*)c;
}

/// <summary>
/// Returns the same count bound that NpAllocationSize enforces, whatever c is. MaxSizeRy returns it
/// too, so either limit passed to NpAllocationSize gives 18446744073709551600 bytes.
/// </summary>
internal
static
ulong MaxSizeLh(std.lh* c)
{
return 0x555555555555555UL;
}

/// <summary>
/// Reuses the lh address as an ry pointer, which is what MaxSizeRy and DeallocateNp accept.
/// </summary>
internal
static
std.ry* AsRy(std.lh* c)
{
return (std.ry*)c;
}

internal
static
ulong MaxSizeRy(std.ry* _Alloc)
{
return 0x555555555555555UL;
}

internal
static
std.ry* AsRyFromSi(std.si* c)
{
return (std.ry*)c;
}

/// <summary>
/// Reads the facet pointer through f. InitFacetHolder instead stores the address it is given
/// directly.
/// </summary>
internal
static
std.tp* InitFacetPointerHolder(std.tp* c, std._Zero_then_variadic_args_t tag, std._Facet_base** f)
{
*(long*)c = *(long*)f;
return c;
}

internal
static
std.np** ForwardNpPointer(std.np** _Arg)
{
return _Arg;
}

internal
static
xercesc_3_1.DOMDocument** ForwardDocumentPointer(xercesc_3_1.DOMDocument** _Arg)
{
return _Arg;
}

internal
static
Welnetix.environmentType** ForwardEnvironmentPointer(Welnetix.environmentType** _Arg)
{
return _Arg;
}

internal
static
Welnetix.environmentNodesType** ForwardEnvironmentNodesPointer(Welnetix.environmentNodesType** _Arg)
{
return _Arg;
}

internal
static
Welnetix.node** ForwardNodePointer(Welnetix.node** _Arg)
{
return _Arg;
}

/// <summary>
/// Returns the node slot address unchanged; the slot's contents are not cleared.
/// </summary>
internal
static
Welnetix.node** MoveNodePointer(Welnetix.node** _Arg)
{
return _Arg;
}

internal
static
Welnetix.environmentNodesType** MoveEnvironmentNodesPointer(Welnetix.environmentNodesType** _Arg)
{
return _Arg;
}

internal
static
Welnetix.databasesType** ForwardDatabasesPointer(Welnetix.databasesType** _Arg)
{
return _Arg;
}

internal
static
Welnetix.database** ForwardDatabasePointer(Welnetix.database** _Arg)
{
return _Arg;
}

internal
static
Welnetix.database** MoveDatabasePointer(Welnetix.database** _Arg)
{
return _Arg;
}

internal
static
Welnetix.databasesType** MoveDatabasesPointer(Welnetix.databasesType** _Arg)
{
return _Arg;
}

internal
static
Welnetix.controller** ForwardControllerPointer(Welnetix.controller** _Arg)
{
return _Arg;
}

internal
static
Welnetix.controller** MoveControllerPointer(Welnetix.controller** _Arg)
{
return _Arg;
}

internal
static
Welnetix.databaseNodesType** ForwardDatabaseNodesPointer(Welnetix.databaseNodesType** _Arg)
{
return _Arg;
}

internal
static
Welnetix.node1** ForwardDatabaseNodePointer(Welnetix.node1** _Arg)
{
return _Arg;
}

internal
static
Welnetix.node1** MoveDatabaseNodePointer(Welnetix.node1** _Arg)
{
return _Arg;
}

internal
static
Welnetix.databaseNodesType** MoveDatabaseNodesPointer(Welnetix.databaseNodesType** _Arg)
{
return _Arg;
}

/// <summary>
/// Identity pass-through for index-groups pointer slots, matching the other Forward helpers.
/// </summary>
internal
static
Welnetix.indexGroupsType** ForwardIndexGroupsPointer(Welnetix.indexGroupsType** _Arg)
{
return _Arg;
}
}
