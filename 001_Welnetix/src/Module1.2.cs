internal partial class Module1
{
    internal static unsafe void* @new(ulong size, void* _Where, e.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// The placement release does nothing. The memory at where belongs to the caller, so nothing is
    /// freed here, and pointer, where and tag are not read.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* where, e.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Forwards both arguments unchanged to gnw and returns its pointer as is. _Ch is not narrowed
    /// or checked here.
    /// </summary>
    internal static unsafe sbyte* strchr(sbyte* _String, int _Ch)
    {
        return gnw(_String, _Ch);
    }

    /// <summary>
    /// Like the tagged form above, this returns _Where unchanged and obtains no block. _Size is
    /// never compared with the space at _Where, so the caller must make sure that space is large
    /// enough.
    /// </summary>
    internal static unsafe void* @new(ulong _Size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Passes self to __ExceptionPtrDestroy. After this, self should be treated as destroyed until
    /// something writes it again, for example through cwb.
    /// </summary>
    internal static unsafe void cwa(std.exception_ptr* self)
    {
        __ExceptionPtrDestroy((void*)self);
    }

    /// <summary>
    /// Copy assignment: __ExceptionPtrCopy writes the content of _Rhs into self. Returning self
    /// lets calls be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.exception_ptr* cwb(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy((void*)self, (void*)_Rhs);
        return self;
    }

    /// <summary>
    /// Always returns long.MaxValue (9223372036854775807) and reads no state.
    /// </summary>
    internal static long cwd()
    {
        return long.MaxValue;
    }

    internal static unsafe void* cwe(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    /// <summary>
    /// Does nothing with self. cwh, cwi, cwj and cwo below are also empty, so none of these record
    /// any state and they can be called in any order with no effect.
    /// </summary>
    internal static unsafe void cwg(std._Container_base0* self)
    {
    }

    internal static unsafe void cwh(std._Container_base0* self, std._Container_base0* other)
    {
    }

    internal static unsafe void cwi(std._Container_base0* self, std._Fake_allocator* allocator)
    {
    }

    internal static unsafe void cwj(std._Iterator_base0* self, void* container)
    {
    }

    /// <summary>
    /// Always returns null, whatever self holds, because the empty operations around it never store
    /// a container.
    /// </summary>
    internal static unsafe std._Container_base0* cwk(std._Iterator_base0* self)
    {
        return null;
    }

    /// <summary>
    /// Copies only the first 8-byte word of _Right into self. Any later bytes of self stay as they
    /// were. Returns self so assignments can be chained.
    /// </summary>
    internal static unsafe std._Iterator_base12* cwm(std._Iterator_base12* self, std._Iterator_base12* _Right)
    {
        *(long*)self = *(long*)_Right;
        return self;
    }

    /// <summary>
    /// Returns self without writing to it. Neither allocator nor container is read.
    /// </summary>
    internal static unsafe std._Fake_proxy_ptr_impl* cwn(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* allocator, std._Container_base0* container)
    {
        return self;
    }

    internal static unsafe void cwo(std._Fake_proxy_ptr_impl* self)
    {
    }

    /// <summary>
    /// Leaves self unchanged and returns it. Nothing is read from other.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.fo* cwp(std.fo* self, std.fo* other)
    {
        return self;
    }

    /// <summary>
    /// Reads one character from _File into *_Byte and reports whether a character was read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cxt(sbyte* _Byte, _iobuf* _File)
    {
        int value = fgetc(_File);
        // fgetc reports end of file or a read error as -1, and that is the only failure value;
        // *_Byte is then left untouched. Any other value is 0 to 255, and the cast keeps its low 8
        // bits, so 200 is stored as -56.
        if (value == -1)
        {
            return false;
        }
        *_Byte = (sbyte)value;
        return true;
    }

    /// <summary>
    /// Writes one byte to _File and reports success.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cxu(sbyte _Byte, _iobuf* _File)
    {
        int result;
        // Only a -1 result from fputc counts as failure. Any other return, such as the character
        // written, gives true. _Byte is widened to int with its sign, so -56 is passed as -56.
        if (fputc(_Byte, _File) == -1)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Pushes one byte back onto _File so the next read returns it again.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool cxv(sbyte* _Byte, _iobuf* _File)
    {
        int result;
        // The byte is reread as unsigned before ungetc. A stored -1 is therefore pushed back as
        // 255 rather than as -1, which ungetc would treat as end of file and refuse. A -1 result
        // from ungetc means the push-back failed.
        if (ungetc(*(byte*)_Byte, _File) == -1)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Move: self takes the pointer word from other, and other is zeroed so only self refers to the
    /// object afterwards. Whatever self held before is overwritten without being released, so self
    /// should be empty on entry.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe xsd.cxx.tree.element_sequence.ptr* cxw(xsd.cxx.tree.element_sequence.ptr* self, xsd.cxx.tree.element_sequence.ptr* other)
    {
        *(long*)self = *(long*)other;
        *(long*)other = 0L;
        return self;
    }

    /// <summary>
    /// Stores the 32 bits of value into self, and cya reads them back as unsigned. For example,
    /// 4294967295 is written as int -1 and returned by cya as 4294967295 again.
    /// </summary>
    internal static unsafe xsd.cxx.tree.flags* cxz(xsd.cxx.tree.flags* self, uint value)
    {
        *(int*)self = (int)value;
        return self;
    }

    /// <summary>
    /// Reads the same 32 bits that cxz wrote, with no conversion other than the unsigned view.
    /// </summary>
    internal static unsafe uint cya(xsd.cxx.tree.flags* self)
    {
        return *(uint*)self;
    }

    internal static unsafe xsd.cxx.tree._type* cyc(xsd.cxx.tree._type* source, xsd.cxx.tree.flags flags, xsd.cxx.tree._type* container)
    {
        xsd.cxx.tree._type* instance = (xsd.cxx.tree._type*)@new(40UL);
        // constructed becomes true only after cyp returns normally. The finally block therefore
        // releases the block only when cyp throws, and on success the caller owns what is
        // returned.
        bool constructed = false;
        xsd.cxx.tree._type* returnType;
        try
        {
            // If @new gave null, cyp is skipped and null is returned. constructed is still set in
            // that case, so delete is not called.
            if (instance != null)
            {
                returnType = cyp(instance, source, flags, container);
            }
            else
            {
                returnType = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // The size passed here has to match the 40 bytes requested above.
                delete((void*)instance, 40UL);
            }
        }

        return returnType;
    }

    /// <summary>
    /// Stores value's address in self without releasing anything self held before. From then on
    /// self refers to value.
    /// </summary>
    internal static unsafe xsd.cxx.tree.sequence_common.ptr* cyr(xsd.cxx.tree.sequence_common.ptr* self, xsd.cxx.tree._type* value)
    {
        *(long*)self = (long)value;
        return self;
    }

    /// <summary>
    /// The same transfer as cxw: self takes other's pointer word and other is set to zero.
    /// Afterwards only one of the two refers to the object.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe xsd.cxx.tree.sequence_common.ptr* cyr(xsd.cxx.tree.sequence_common.ptr* self, xsd.cxx.tree.sequence_common.ptr* other)
    {
        *(long*)self = *(long*)other;
        *(long*)other = 0L;
        return self;
    }

    /// <summary>
    /// Reads the stored pointer without changing or clearing it, so self still refers to the
    /// object. If self is empty, the result is null.
    /// </summary>
    internal static unsafe xsd.cxx.tree._type* cys(xsd.cxx.tree.sequence_common.ptr* self)
    {
        return *(xsd.cxx.tree._type**)self;
    }

    /// <summary>
    /// Passes the same address to ebn twice, viewed as two different pointer types. czd and dff do
    /// the same for their own self types.
    /// </summary>
    internal static unsafe void czc(xsd.cxx.xml.dom.gh* self)
    {
        ebn((std.qw*)self, (std.qx*)self);
    }

    internal static unsafe void czd(std.gi* self)
    {
        ebn((std.qw*)self, (std.qx*)self);
    }

    /// <summary>
    /// Copies bytes from buffer up to the first zero byte into a new managed string, so buffer must
    /// be zero-terminated. Later changes to buffer do not affect the string.
    /// </summary>
    internal static unsafe string cze(sbyte* buffer)
    {
        return new string(buffer);
    }

    /// <summary>
    /// Forwards self to czo and does nothing else.
    /// </summary>
    internal static unsafe void czm(Welnetix.Library.ManagedString* self)
    {
        czo(self);
    }

    /// <summary>
    /// Reinterprets self as dl.FflOpts* and passes it to fij, so this relies on self beginning with
    /// the layout fij expects. czq below does the same for its own options type.
    /// </summary>
    internal static unsafe void czp(dl.TdfOpts* self)
    {
        fij((dl.FflOpts*)self);
    }

    internal static unsafe void czq(dl.TxtOpts* self)
    {
        fij((dl.FflOpts*)self);
    }

    /// <summary>
    /// Returns the groups whose Name differs from indexGroup.Name. Every match is dropped,
    /// duplicates included: names A, B, A with indexGroup named A give an array holding only B.
    /// </summary>
    internal static Welnetix.Metadata.LanridorIndexGroup[] czr(Welnetix.Metadata.LanridorIndexGroup[] list, Welnetix.Metadata.LanridorIndexGroup indexGroup)
    {
        int index;
        System.Collections.Generic.List<Welnetix.Metadata.LanridorIndexGroup> remaining = new System.Collections.Generic.List<Welnetix.Metadata.LanridorIndexGroup>();
        index = 0;
        // This guard skips the loop when list is empty, because the do-while would otherwise read
        // list[0] before checking the length.
        if (0 < list.Length)
        {
            do
            {
                Welnetix.Metadata.LanridorIndexGroup group = list[index];
                // The comparison calls Name.Equals on each group, so a group with a null Name
                // throws here, and so does a null indexGroup.
                if (!group.Name.Equals(indexGroup.Name))
                {
                    remaining.Add(group);
                }
                index = index + 1;
            }
            while (index < list.Length);
        }
        Welnetix.Metadata.LanridorIndexGroup[] result;
        // When nothing was removed, the input array itself is returned rather than a copy, so the
        // caller shares it. An empty list also comes back as the same array.
        if (remaining.Count == list.Length)
        {
            result = list;
        }
        else
        {
            result = remaining.ToArray();
        }
        return result;
    }

    /// <summary>
    /// Reinterprets self as xsd.cxx.tree._type* and passes it to cyb.
    /// </summary>
    internal static unsafe void daa(xsd.cxx.tree.gs* self)
    {
        cyb((xsd.cxx.tree._type*)self);
    }

    /// <summary>
    /// This and the reads down to dez each return the first 8-byte word of self as a pointer of the
    /// named type. None checks for null, and each result points into memory that self still refers
    /// to.
    /// </summary>
    internal static unsafe Welnetix.constraintColumn* dbj(std.ii* self)
    {
        return *(Welnetix.constraintColumn**)self;
    }

    internal static unsafe Welnetix.constraintColumns* dbl(std.ij* self)
    {
        return *(Welnetix.constraintColumns**)self;
    }

    internal static unsafe Welnetix.indexComponent* dbt(std.ie* self)
    {
        return *(Welnetix.indexComponent**)self;
    }

    internal static unsafe Welnetix.indexComponentsType* dbv(std.ig* self)
    {
        return *(Welnetix.indexComponentsType**)self;
    }

    internal static unsafe Welnetix.indexOptionsType* dbx(std.ia* self)
    {
        return *(Welnetix.indexOptionsType**)self;
    }

    internal static unsafe Welnetix.welnetixSettings* dbz(std.ib* self)
    {
        return *(Welnetix.welnetixSettings**)self;
    }

    internal static unsafe Welnetix.column* dcn(std.hy* self)
    {
        return *(Welnetix.column**)self;
    }

    internal static unsafe Welnetix.columnsType* dcp(std.hz* self)
    {
        return *(Welnetix.columnsType**)self;
    }

    internal static unsafe Welnetix.partition* dcr(std.hv* self)
    {
        return *(Welnetix.partition**)self;
    }

    internal static unsafe Welnetix.partitionsType* dct(std.hw* self)
    {
        return *(Welnetix.partitionsType**)self;
    }

    internal static unsafe Welnetix.constraint* dcv(std.hs* self)
    {
        return *(Welnetix.constraint**)self;
    }

    internal static unsafe Welnetix.constraintsType* dcx(std.ht* self)
    {
        return *(Welnetix.constraintsType**)self;
    }

    internal static unsafe Welnetix.index* dcz(std.hp* self)
    {
        return *(Welnetix.index**)self;
    }

    internal static unsafe Welnetix.indexesType* ddb(std.hq* self)
    {
        return *(Welnetix.indexesType**)self;
    }

    /// <summary>
    /// ddd and dde are identical reads of the same word, so either can be used.
    /// </summary>
    internal static unsafe Welnetix.node2* ddd(std.hm* self)
    {
        return *(Welnetix.node2**)self;
    }

    internal static unsafe Welnetix.node2* dde(std.hm* self)
    {
        return *(Welnetix.node2**)self;
    }

    internal static unsafe Welnetix.tableNodesType* ddg(std.hn* self)
    {
        return *(Welnetix.tableNodesType**)self;
    }

    internal static unsafe Welnetix.prejoinedTable* ddi(std.hj* self)
    {
        return *(Welnetix.prejoinedTable**)self;
    }

    internal static unsafe Welnetix.prejoinedTables* ddk(std.hk* self)
    {
        return *(Welnetix.prejoinedTables**)self;
    }

    internal static unsafe Welnetix.indexGroupIndex* ddo(std.hg* self)
    {
        return *(Welnetix.indexGroupIndex**)self;
    }

    internal static unsafe Welnetix.indexGroupIndexes* ddq(std.hh* self)
    {
        return *(Welnetix.indexGroupIndexes**)self;
    }

    /// <summary>
    /// Like its neighbours, this only reads the word; self is not advanced or cleared.
    /// </summary>
    internal static unsafe Welnetix.table* ddy(std.hd* self)
    {
        return *(Welnetix.table**)self;
    }

    internal static unsafe Welnetix.tablesType* dea(std.he* self)
    {
        return *(Welnetix.tablesType**)self;
    }

    internal static unsafe Welnetix.indexGroup* dec(std.ha* self)
    {
        return *(Welnetix.indexGroup**)self;
    }

    internal static unsafe Welnetix.indexGroupsType* dee(std.hb* self)
    {
        return *(Welnetix.indexGroupsType**)self;
    }

    internal static unsafe Welnetix.node1* deg(std.gx* self)
    {
        return *(Welnetix.node1**)self;
    }

    internal static unsafe Welnetix.databaseNodesType* dei(std.gy* self)
    {
        return *(Welnetix.databaseNodesType**)self;
    }

    internal static unsafe Welnetix.controller* dek(std.gv* self)
    {
        return *(Welnetix.controller**)self;
    }

    internal static unsafe Welnetix.database* deq(std.gq* self)
    {
        return *(Welnetix.database**)self;
    }

    internal static unsafe Welnetix.databasesType* des(std.gr* self)
    {
        return *(Welnetix.databasesType**)self;
    }

    internal static unsafe Welnetix.node* deu(std.gn* self)
    {
        return *(Welnetix.node**)self;
    }

    internal static unsafe Welnetix.environmentNodesType* dew(std.go* self)
    {
        return *(Welnetix.environmentNodesType**)self;
    }

    internal static unsafe Welnetix.environmentType* dez(std.je* self)
    {
        return *(Welnetix.environmentType**)self;
    }

    internal static unsafe void dff(std.jg* self)
    {
        ebn((std.qw*)self, (std.qx*)self);
    }

    /// <summary>
    /// Reports whether the first 8-byte word of self is nonzero. This is the presence test for the
    /// pointer that dfh reads, and the same test-then-read pairing repeats for most of the types
    /// below.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dfg(xsd.cxx.tree.jh* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Makes no null check: when dfg reports false, the word is zero and this returns null.
    /// </summary>
    internal static unsafe Welnetix.indexStateType* dfh(xsd.cxx.tree.jh* self)
    {
        return *(Welnetix.indexStateType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dfi(xsd.cxx.tree.ji* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// dfj and dfk read the same word identically, and dfi tells whether it is zero.
    /// </summary>
    internal static unsafe Welnetix.indexOptionsType* dfj(xsd.cxx.tree.ji* self)
    {
        return *(Welnetix.indexOptionsType**)self;
    }

    internal static unsafe Welnetix.indexOptionsType* dfk(xsd.cxx.tree.ji* self)
    {
        return *(Welnetix.indexOptionsType**)self;
    }

    /// <summary>
    /// Returns null when self's first word is zero, because the word is returned without any test.
    /// </summary>
    internal static unsafe Welnetix.columnCardinalityTypeType* dfl(xsd.cxx.tree.jj* self)
    {
        return *(Welnetix.columnCardinalityTypeType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dfy(xsd.cxx.tree.jk* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Returns the word reinterpreted as xsd.cxx.tree.jl*. dfy tells whether it is zero.
    /// </summary>
    internal static unsafe xsd.cxx.tree.jl* dfz(xsd.cxx.tree.jk* self)
    {
        return *(xsd.cxx.tree.jl**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dga(xsd.cxx.tree.jm* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Paired with dga, which tests the same word for zero.
    /// </summary>
    internal static unsafe Welnetix.statistics5* dgb(xsd.cxx.tree.jm* self)
    {
        return *(Welnetix.statistics5**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dgc(xsd.cxx.tree.jn* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.dataclassType* dgd(xsd.cxx.tree.jn* self)
    {
        return *(Welnetix.dataclassType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dge(xsd.cxx.tree.jo* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.indexNodesType* dgf(xsd.cxx.tree.jo* self)
    {
        return *(Welnetix.indexNodesType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dgg(xsd.cxx.tree.jp* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Paired with dgg above. The read does not depend on the test having been called, but without
    /// it the result may be null.
    /// </summary>
    internal static unsafe Welnetix.statistics4* dgh(xsd.cxx.tree.jp* self)
    {
        return *(Welnetix.statistics4**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dgi(xsd.cxx.tree.jq* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.welnetixSettings* dgj(xsd.cxx.tree.jq* self)
    {
        return *(Welnetix.welnetixSettings**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dgk(xsd.cxx.tree.jr* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.columnTypeType* dgl(xsd.cxx.tree.jr* self)
    {
        return *(Welnetix.columnTypeType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dgm(xsd.cxx.tree.js* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.columnNodesType* dgn(xsd.cxx.tree.js* self)
    {
        return *(Welnetix.columnNodesType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dgo(xsd.cxx.tree.jt* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.statistics3* dgp(xsd.cxx.tree.jt* self)
    {
        return *(Welnetix.statistics3**)self;
    }

    /// <summary>
    /// gnx repeats dgp's read of the same word exactly.
    /// </summary>
    internal static unsafe Welnetix.statistics3* gnx(xsd.cxx.tree.jt* self)
    {
        return *(Welnetix.statistics3**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dgq(xsd.cxx.tree.ju* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.columnDefaultType* dgr(xsd.cxx.tree.ju* self)
    {
        return *(Welnetix.columnDefaultType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dgs(xsd.cxx.tree.jv* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.columnFormatType* dgt(xsd.cxx.tree.jv* self)
    {
        return *(Welnetix.columnFormatType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dgu(xsd.cxx.tree.jw* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.statistics2* dgv(xsd.cxx.tree.jw* self)
    {
        return *(Welnetix.statistics2**)self;
    }

    /// <summary>
    /// Tests only the first byte of self, not a full 8-byte word, so bytes beyond the first do not
    /// affect the result. dko below does the same.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dgw(xsd.cxx.tree.jx* self)
    {
        return *(byte*)self != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dgy(xsd.cxx.tree.jy* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.tableCachingTypeType* dgz(xsd.cxx.tree.jy* self)
    {
        return *(Welnetix.tableCachingTypeType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dha(xsd.cxx.tree.jz* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.optionsType* dhb(xsd.cxx.tree.jz* self)
    {
        return *(Welnetix.optionsType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dhc(xsd.cxx.tree.ka* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.tableTypeType* dhd(xsd.cxx.tree.ka* self)
    {
        return *(Welnetix.tableTypeType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dhe(xsd.cxx.tree.kb* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.welnetixDomainType* dhf(xsd.cxx.tree.kb* self)
    {
        return *(Welnetix.welnetixDomainType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dhg(xsd.cxx.tree.kc* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.columnsType* dhh(xsd.cxx.tree.kc* self)
    {
        return *(Welnetix.columnsType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dhi(xsd.cxx.tree.kd* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Paired with dhi, which tests the same word for zero.
    /// </summary>
    internal static unsafe Welnetix.partitionsType* dhj(xsd.cxx.tree.kd* self)
    {
        return *(Welnetix.partitionsType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dhk(xsd.cxx.tree.ke* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.constraintsType* dhl(xsd.cxx.tree.ke* self)
    {
        return *(Welnetix.constraintsType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dhm(xsd.cxx.tree.kf* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.indexesType* dhn(xsd.cxx.tree.kf* self)
    {
        return *(Welnetix.indexesType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dho(xsd.cxx.tree.kg* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Paired with dho, which tests the same word for zero.
    /// </summary>
    internal static unsafe Welnetix.tableNodesType* dhp(xsd.cxx.tree.kg* self)
    {
        return *(Welnetix.tableNodesType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dhq(xsd.cxx.tree.kh* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.prejoinedTables* dhr(xsd.cxx.tree.kh* self)
    {
        return *(Welnetix.prejoinedTables**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dhs(xsd.cxx.tree.ki* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.statistics1* dht(xsd.cxx.tree.ki* self)
    {
        return *(Welnetix.statistics1**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dhu(xsd.cxx.tree.kj* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.tokenType* dhv(xsd.cxx.tree.kj* self)
    {
        return *(Welnetix.tokenType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dhw(xsd.cxx.tree.kk* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.databaseSubtypeType* dhx(xsd.cxx.tree.kk* self)
    {
        return *(Welnetix.databaseSubtypeType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dhy(xsd.cxx.tree.kl* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.indexMaintenanceType* dhz(xsd.cxx.tree.kl* self)
    {
        return *(Welnetix.indexMaintenanceType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dia(xsd.cxx.tree.km* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Paired with dia, which tests the same word for zero.
    /// </summary>
    internal static unsafe Welnetix.tablesType* dib(xsd.cxx.tree.km* self)
    {
        return *(Welnetix.tablesType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dic(xsd.cxx.tree.kn* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.indexGroupsType* did(xsd.cxx.tree.kn* self)
    {
        return *(Welnetix.indexGroupsType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool die(xsd.cxx.tree.ko* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.statistics* dif(xsd.cxx.tree.ko* self)
    {
        return *(Welnetix.statistics**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dig(xsd.cxx.tree.kp* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Reads the same kind of controller pointer that dek reads, but from an xsd.cxx.tree.kp.
    /// </summary>
    internal static unsafe Welnetix.controller* dih(xsd.cxx.tree.kp* self)
    {
        return *(Welnetix.controller**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dii(xsd.cxx.tree.kq* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.environmentNodeTypeType* dij(xsd.cxx.tree.kq* self)
    {
        return *(Welnetix.environmentNodeTypeType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dkk(xsd.cxx.tree.ku* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.databasesType* dkl(xsd.cxx.tree.ku* self)
    {
        return *(Welnetix.databasesType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dkm(xsd.cxx.tree.kv* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.environmentNodesType* dkn(xsd.cxx.tree.kv* self)
    {
        return *(Welnetix.environmentNodesType**)self;
    }

    /// <summary>
    /// A one-byte test like dgw, unlike the 8-byte tests around it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dko(xsd.cxx.tree.kw* self)
    {
        return *(byte*)self != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dkq(xsd.cxx.tree.kx* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.physicalType* dkr(xsd.cxx.tree.kx* self)
    {
        return *(Welnetix.physicalType**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dks(xsd.cxx.tree.ky* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Returns the word as xsd.cxx.tree.gl*. dks tells whether it is zero.
    /// </summary>
    internal static unsafe xsd.cxx.tree.gl* dkt(xsd.cxx.tree.ky* self)
    {
        return *(xsd.cxx.tree.gl**)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dkv(xsd.cxx.tree.kz* self)
    {
        int result;
        if (*(long*)self == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    internal static unsafe Welnetix.nameType* dkw(xsd.cxx.tree.kz* self)
    {
        return *(Welnetix.nameType**)self;
    }

    /// <summary>
    /// gnz repeats dkw's read of the same word exactly.
    /// </summary>
    internal static unsafe Welnetix.nameType* gnz(xsd.cxx.tree.kz* self)
    {
        return *(Welnetix.nameType**)self;
    }

    /// <summary>
    /// Moves the stored address forward by 8 bytes, one pointer-sized slot, and returns self so
    /// steps can be chained. There is no bound check: a word holding 1000 becomes 1008 whatever
    /// lies there.
    /// </summary>
    internal static unsafe std.lc* dld(std.lc* self)
    {
        *(long*)self = *(long*)self + 8L;
        return self;
    }

    /// <summary>
    /// Returns the stored word, which is the address of the current slot, reinterpreted as a
    /// pointer to that element rather than the element itself.
    /// </summary>
    internal static unsafe xsd.cxx.tree.sequence_common.ptr* dle(std.lc* self)
    {
        return *(xsd.cxx.tree.sequence_common.ptr**)self;
    }

    /// <summary>
    /// Two positions differ exactly when their first 8-byte words differ. Nothing else in either is
    /// compared.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dlf(std.de* self, std.de* _Right)
    {
        return (*(long*)self != *(long*)_Right ? 1 : 0) != 0;
    }

    /// <summary>
    /// The same 8-byte step as dld, applied to std.de, with no bound check.
    /// </summary>
    internal static unsafe std.de* dlg(std.de* self)
    {
        *(long*)self = *(long*)self + 8L;
        return self;
    }

    internal static unsafe xsd.cxx.tree.sequence_common.ptr* dlh(std.de* self)
    {
        return *(xsd.cxx.tree.sequence_common.ptr**)self;
    }

    /// <summary>
    /// Always returns 2^61 - 1 without reading self. Multiplied by 8, this gives 2^64 - 8, which
    /// still fits in a ulong.
    /// </summary>
    internal static unsafe ulong dlj(std.ld* self)
    {
        return 2305843009213693951UL;
    }

    /// <summary>
    /// Writes self's first word into result and returns result. The overload that follows does the
    /// same with a std.lc result.
    /// </summary>
    internal static unsafe std.de* dln(std.ld* self, std.de* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe std.lc* dln(std.ld* self, std.lc* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Forwards self to dsz and does nothing else.
    /// </summary>
    internal static unsafe void dlp(std.ld* self)
    {
        dsz(self);
    }

    /// <summary>
    /// Runs dvx on self viewed as std.dn*, then returns self for chaining.
    /// </summary>
    internal static unsafe std.cx* dlr(std.cx* self)
    {
        dvx((std.dn*)self);
        return self;
    }

    /// <summary>
    /// Adds 32 bytes to the address stored in self's first word, so that word must hold a real
    /// address. dls and dlt compute the same result.
    /// </summary>
    internal static unsafe std.le* dls(std.cx* self)
    {
        return (std.le*)(*(long*)self + 32L);
    }

    internal static unsafe std.le* dlt(std.cx* self)
    {
        return (std.le*)(*(long*)self + 32L);
    }

    /// <summary>
    /// Compares only the first 8-byte words of the two positions.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool dlu(std.lf* self, std.lf* _Right)
    {
        return (*(long*)self != *(long*)_Right ? 1 : 0) != 0;
    }

    /// <summary>
    /// Copies self's first word into result and returns result.
    /// </summary>
    internal static unsafe std.cx* dlx(std.lh* self, std.cx* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// dma and dmb read the same word identically.
    /// </summary>
    internal static unsafe xsd.cxx.tree._type.content_type* dma(std.gd* self)
    {
        return *(xsd.cxx.tree._type.content_type**)self;
    }

    internal static unsafe xsd.cxx.tree._type.content_type* dmb(std.gd* self)
    {
        return *(xsd.cxx.tree._type.content_type**)self;
    }

    /// <summary>
    /// Puts _Ptr in self first, then tears down the previous object with edm and a 16-byte delete.
    /// self therefore already holds the new pointer while the old object is destroyed.
    /// </summary>
    internal static unsafe void dmd(std.li* self, std.lg* _Ptr)
    {
        std.lg* previous = *(std.lg**)self;
        *(std.lg**)self = _Ptr;
        // Passing null as _Ptr releases the current object and leaves self empty. If self was
        // already empty, nothing is destroyed.
        if (previous != null)
        {
            edm((std.nq*)previous, (std.ry*)previous);
            delete((void*)previous, 16UL);
        }
    }

    /// <summary>
    /// Reads the held pointer without giving it up. self still owns it, and dmd will destroy it
    /// when it is replaced.
    /// </summary>
    internal static unsafe std.lg* dme(std.li* self)
    {
        return *(std.lg**)self;
    }
}
