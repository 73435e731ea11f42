/*
 * Small low-level helpers for a Windows Forms program that works on raw memory through unsafe
 * pointers: string objects, pointer-linked tree nodes, arrays of ints and doubles, and
 * colour-calibration structures. Most methods read or write fixed 32-bit word offsets inside an
 * object, so each helper quietly depends on the same layout as its callers. String helpers treat
 * the word at index 4 as the length and the word at index 5 as the capacity. Tree helpers follow
 * child pointers in node words 0 and 2 and allocate or free nodes through the size-checked
 * routines cks, cky and ciq. The rest are thin wrappers over math functions, byte comparison and
 * device shutdown.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LANROREX;
using QDCMTYPES;

internal unsafe partial class Module1
{
    /// <summary>
    /// Placement form: no memory is obtained here, and the caller's address comes back unchanged
    /// whatever _Size is.
    /// </summary>
    internal static void* @new(uint _Size, void* _Where)
    {
        return (_Where);
    }

    internal static void cgf(std.exception_ptr* a)
    {
        __ExceptionPtrDestroy((void*)a);
    }

    internal static std.exception_ptr* cgg(std.exception_ptr* a, std.exception_ptr* _Rhs)
    {
        // Copies the exception reference from _Rhs into a and returns a, so the call can be
        // chained like an assignment.
        __ExceptionPtrCopy((void*)a, (void*)_Rhs);
        return (a);
    }

    internal static int cgh()
    {
        return (int.MaxValue);
    }

    internal static void cgj(SByte* _Left, SByte* _Right)
    {
        *(_Left) = *(_Right);
    }

    internal static void cgk(std._Container_base0* a)
    {
    }

    /// <summary>
    /// The first word of a is set to zero whatever A_0 holds, so a copy starts detached from the
    /// source's data.
    /// </summary>
    internal static std._Container_base12* cgl(std._Container_base12* a, std._Container_base12* A_0)
    {
        *((int*)a) = 0;
        return (a);
    }

    internal static void cgo(std._Iterator_base12* a, std._Container_base12* _Parent)
    {
        // With a null parent the iterator keeps whatever its first word already held; otherwise it
        // takes the parent's first word.
        if (_Parent != null)
        {
            *((int*)a) = *((int*)_Parent);
        }
    }

    internal static /* unsigned __int32 */uint cgp(uint _Count)
    {
        return (_Count);
    }

    internal static void* cgq(uint _Bytes)
    {
        return (@new(_Bytes));
    }

    internal static void chj(std.ev* a)
    {
    }

    internal static void chk(std.ez* a)
    {
    }

    internal static void chl(std.fd* a)
    {
    }

    internal static void chm(std.fd._Bxty* a)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool chn(std.fd* a)
    {
        // True when the capacity word (index 5) is 16 or more, meaning the characters live in a
        // separate block and not inside the object.
        return (16 <= *((uint*)a + 5));
    }

    internal static SByte* cho(std.fd* a)
    {
        // With capacity at least 16 the first word is followed as a pointer to the characters;
        // below that the characters start at the object's own address.
        return (16 <= *((uint*)a + 5) ? (SByte*)(void*)*((SByte**)a) : (SByte*)(void*)a);
    }

    internal static std.fh* chp(std.fh* a, std.fh* _Al)
    {
        return (a);
    }

    /// <summary>
    /// Pure reinterpretation: this and the seven similar accessors below return the same address
    /// typed as another struct, with no check or offset.
    /// </summary>
    internal static std.fd* chq(std.ev* a)
    {
        return ((std.fd*)a);
    }

    internal static std.fd* fda(std.ev* a)
    {
        return ((std.fd*)a);
    }

    internal static std.fh* chr(std.ev* a)
    {
        return ((std.fh*)a);
    }

    internal static std.fh* fdb(std.ev* a)
    {
        return ((std.fh*)a);
    }

    internal static void chs(std.ev* a)
    {
    }

    /// <summary>
    /// Fixed upper bound returned whatever object is passed; it is the largest positive 32-bit
    /// signed value.
    /// </summary>
    internal static /* unsigned __int32 */uint chu(std.di* a)
    {
        return (0x7FFFFFFFu);
    }

    /// <summary>
    /// Returns the pointer whose target is larger, and _Left on a tie: with *_Left = 5 and *_Right
    /// = 5, _Left comes back.
    /// </summary>
    internal static /* unsigned __int32 */uint* chv(uint* _Left, uint* _Right)
    {
        return ((*((uint*)_Left) >= *((uint*)_Right) ? _Left : _Right));
    }

    internal static SByte* chx(std.fh* a, uint _Count)
    {
        // Same size rule as cii, with the result typed as a byte pointer; the allocator argument a
        // is not used.
        return ((SByte*)(_Count < 0x1000 ? _Count != 0 ? @new(_Count) : (void*)0 : ciq(_Count)));
    }

    internal static std.fd* chz(std.ez* a)
    {
        return ((std.fd*)a);
    }

    internal static std.fd* fdc(std.ez* a)
    {
        return ((std.fd*)a);
    }

    internal static std.fh* cia(std.ez* a)
    {
        return ((std.fh*)a);
    }

    internal static std.fh* fdd(std.ez* a)
    {
        return ((std.fh*)a);
    }

    internal static /* unsigned __int32 */uint cib(std.fh* A_0)
    {
        return (0xffffffffu);
    }

    /// <summary>
    /// Returns the pointer to the smaller value, and _Left on a tie: with 7 and 3 it returns
    /// _Right, with 4 and 4 it returns _Left.
    /// </summary>
    internal static /* unsigned __int32 */uint* cic(uint* _Left, uint* _Right)
    {
        return ((*((uint*)_Right) >= *((uint*)_Left) ? _Left : _Right));
    }

    internal static SByte* cid(SByte* _Ptr)
    {
        return (_Ptr);
    }

    internal static SByte** cif(SByte** _Val)
    {
        return (_Val);
    }

    internal static void cig(std.fh* __unnamed000, SByte** _Ptr)
    {
    }

    /// <summary>
    /// Copies the first 32-bit word of a into _Ptr, so the pointer value is moved as an int.
    /// </summary>
    internal static void cih(std.fh* __unnamed000, SByte** _Ptr, SByte** a)
    {
        *((int*)_Ptr) = *((int*)a);
    }

    internal static void* cii(uint _Bytes)
    {
        // Size routing: 0 bytes returns null, 100 bytes goes straight to @new, and 4096 bytes or
        // more goes through the aligned path in ciq.
        return (_Bytes < 0x1000 ? _Bytes != 0 ? @new(_Bytes) : (void*)0 : ciq(_Bytes));
    }

    internal static std.fd._Bxty* cim(std.fd._Bxty* a)
    {
        return (a);
    }

    internal static std.fh* cin(std.fh* _Arg)
    {
        return (_Arg);
    }

    internal static SByte** cip(SByte** _Arg)
    {
        return (_Arg);
    }

    /// <summary>
    /// Aligned allocation for large blocks: returns an address on a 32-byte boundary and keeps the
    /// raw block address in the 4 bytes just before it.
    /// </summary>
    internal static void* ciq(uint _Bytes)
    {
        // 35 extra bytes cover the worst-case 31 bytes of alignment padding plus 4 bytes for the
        // stored raw pointer.
        uint _Mybytes = _Bytes + 35;
        // If adding 35 wraps past the 32-bit limit, the request is clamped to 0xFFFFFFFF so a huge
        // size never becomes a tiny one.
        uint _Mybytes0 = _Mybytes > _Bytes ? _Mybytes : 4294967295u;
        void* _Mybytes1 = @new(_Mybytes0);
        if (_Mybytes1 != null)
        {
            // Example: raw block at 0x1000 gives 0x1023, masked down to 0x1020; the raw 0x1000 is
            // stored at 0x101C. Pointers go through uint and int here, so addresses are handled as
            // 32-bit values.
            void* _Mybytes2 = (void*)(((uint)_Mybytes1 + 35) & ~31u);
            *(((int*)_Mybytes2) - 1) = (int)_Mybytes1;
            return (_Mybytes2);
        }
        // A null block from @new ends in _invalid_parameter_noinfo_noreturn; the null return after
        // it only satisfies the method signature.
        _invalid_parameter_noinfo_noreturn(); return (null);
    }

    /// <summary>
    /// Copies all eleven terms (constant, linear, squared and cross terms) from a PCCV into the
    /// pcc_coeff that dst points to.
    /// </summary>
    internal static void cis(PCCV src, pcc_coeff* dst)
    {
        dst->c = src.c;
        dst->r = src.r;
        dst->g = src.g;
        dst->b = src.b;
        dst->rr = src.rr;
        dst->gg = src.gg;
        dst->bb = src.bb;
        dst->rg = src.rg;
        dst->gb = src.gb;
        dst->rb = src.rb;
        dst->rgb = src.rgb;
    }

    /// <summary>
    /// Field-for-field mirror of the overload above, with the copy running in the opposite
    /// direction.
    /// </summary>
    internal static void cis(pcc_coeff* src, PCCV dst)
    {
        dst.c = src->c;
        dst.r = src->r;
        dst.g = src->g;
        dst.b = src->b;
        dst.rr = src->rr;
        dst.gg = src->gg;
        dst.bb = src->bb;
        dst.rg = src->rg;
        dst.gb = src->gb;
        dst.rb = src->rb;
        dst.rgb = src->rgb;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool cit(PCCM pcc)
    {
        // Returns true only for the identity matrix: each channel row must have 1 on its own
        // channel and 0 for the constant, the other channels and every squared or cross term.
        PCCV r = pcc.r, g = pcc.g, b = pcc.b;
        if (r.c != 0) { return false; }
        // The three diagonal terms are cast to float before the comparison with 1.0; all other
        // terms are compared with 0 as stored.
        if ((float)r.r != 1.0) { return false; }
        if (r.g != 0) { return false; }
        if (r.b != 0) { return false; }
        if (r.bb != 0) { return false; }
        if (r.gb != 0) { return false; }
        if (r.gg != 0) { return false; }
        if (r.rb != 0) { return false; }
        if (r.rg != 0) { return false; }
        if (r.rr != 0) { return false; }
        if (r.rgb != 0) { return false; }

        if (g.c != 0) { return false; }
        if (g.r != 0) { return false; }
        if ((float)g.g != 1.0) { return false; }
        if (g.b != 0) { return false; }
        if (g.bb != 0) { return false; }
        if (g.gb != 0) { return false; }
        if (g.gg != 0) { return false; }
        if (g.rb != 0) { return false; }
        if (g.rg != 0) { return false; }
        if (g.rr != 0) { return false; }
        if (g.rgb != 0) { return false; }

        if (b.c != 0) { return false; }
        if (b.r != 0) { return false; }
        if (b.g != 0) { return false; }
        if ((float)b.b != 1.0) { return false; }
        if (b.bb != 0) { return false; }
        if (b.gb != 0) { return false; }
        if (b.gg != 0) { return false; }
        if (b.rb != 0) { return false; }
        if (b.rg != 0) { return false; }
        if (b.rr != 0) { return false; }
        if (b.rgb != 0) { return false; }

        return true;
    }
    //------------------------------------------------------------------
    internal static /* uint32 */uint ciu(std.di* a)
    {
        // Word 4 is the string length; the terminator is not counted.
        return (*((uint*)a + 4));
    }

    internal static SByte* civ(std.di* a)
    {
        // 15 < capacity is the same test as 16 <= capacity used by cho and fcz.
        return (15 < *((uint*)a + 5) ? (SByte*)(void*)*((SByte**)a) : (SByte*)(void*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ciw(GAMUTMAPEntry[] array0, GAMUTMAPEntry[] array1)
    {
        // A null array throws on Length; two empty arrays compare equal because the loop never
        // runs.
        int len = array0.Length;
        if (len != array1.Length) return false;  //arrays should have the same length

        // Entries are equal only when all six components (input and output r, g, b) match exactly;
        // the first difference returns false.
        for (int i = 0; i < len; i++)
        {
            if (array0[i].@in.r != array1[i].@in.r ||
                array0[i].@in.g != array1[i].@in.g ||
                array0[i].@in.b != array1[i].@in.b ||
                array0[i].@out.r != array1[i].@out.r ||
                array0[i].@out.g != array1[i].@out.g ||
                array0[i].@out.b != array1[i].@out.b)
            {
                return false;
            }
        }

        return true;
    }


    internal static /* unsigned __int32 */uint cix(SByte* _First)
    {
        SByte* _Next = _First;

        // Counts bytes up to the first zero byte, so "abc" gives 3; a buffer with no zero byte is
        // read past its end.
        for (; *_Next != 0; ++_Next)
        {
        }

        return (/* unsigned __int32 */uint)(_Next - _First);
    }

    internal static SByte* ciy(SByte* _First1, SByte* _First2, /* unsigned __int32 */uint _Count)
    {
        // Returns memmove's result, so overlapping source and destination ranges are allowed.
        return (SByte*)memmove((void*)_First1, (void*)_First2, _Count);
    }

    internal static void ciz(std._Iterator_base0* a, void* A_0)
    {
    }

    internal static /* unsigned __int32 */uint cja(/* unsigned __int32 */uint _Len)
    {
        return (_Len);
    }

    /// <summary>
    /// Writes the three channel depths as consecutive ints at words 0, 1 and 2, then returns a for
    /// chaining.
    /// </summary>
    internal static RgbDepth* cjb(RgbDepth* a, int rVal, int gVal, int bVal)
    {
        *((int*)a + 0) = rVal;
        *((int*)a + 1) = gVal;
        *((int*)a + 2) = bVal;
        return (a);
    }

    /// <summary>
    /// Default form: the 16-bit colour temperature at offset 0 and the two doubles at byte offsets
    /// 8 and 16 are all set to zero.
    /// </summary>
    internal static WhitePoint* cjc(WhitePoint* a)
    {
        *((short*)a) = 0;

        *((double*)a + 1) = 0;
        *((double*)a + 2) = 0;

        return (a);
    }

    /// <summary>
    /// The doubles sit at double index 1 and 2 (byte offsets 8 and 16), leaving padding after the
    /// 16-bit temperature.
    /// </summary>
    internal static WhitePoint* cjc(WhitePoint* a, /* UINT16 */ushort colorTempVal, double xVal, double yVal)
    {
        *((/* UINT16 */ushort*)a) = colorTempVal;
        *((double*)a + 1) = xVal;
        *((double*)a + 2) = yVal;

        return (a);
    }

    /// <summary>
    /// Sets all three double components to zero.
    /// </summary>
    internal static XYZ* cjd(XYZ* a)
    {
        *((double*)a) = 0;
        *((double*)a + 1) = 0;
        *((double*)a + 2) = 0;

        return (a);
    }

    /// <summary>
    /// Stores the integer part in word 0 and the fractional part in word 1, each reinterpreted as a
    /// signed int.
    /// </summary>
    internal static PCCSignedFormat* cje(PCCSignedFormat* a, /*unsigned __int32*/uint integerPartVal, /*unsigned __int32*/uint fractionalPartVal)
    {
        *((int*)a + 0) = (int) (integerPartVal);
        *((int*)a + 1) = (int) (fractionalPartVal);
        return (a);
    }

    /// <summary>
    /// Both words are zeroed first so ckl runs on an empty object; word 0 then holds ckl's result,
    /// and word 1, the count read by cmf, stays 0. cjm, cjv and clq follow the same steps.
    /// </summary>
    internal static std.jx* cjh(std.jx* a)
    {
        *((int*)a + 0) = (int)0;
        *((int*)a + 1) = (int)0;
        *((int*)a + 0) = (int)ckl((std.ka*)a);
        return (a);
    }

    internal static std.jz* cji(std.jz* a, std.jz* _Al)
    {
        return ((std.jz*)a);
    }

    internal static std.jz* cjj(std.ka* a)
    {
        return ((std.jz*)a);
    }

    internal static void cjk(std.ka* a)
    {
        // Frees the node whose pointer is kept in word 0, through cky.
        cky((std.jz*)a, (std.kf*)*((int*)a));
    }

    internal static std.jv* cjm(std.jv* a, std.kb* _Parg)
    {
        *((int*)a + 0) = (int)0;
        *((int*)a + 1) = (int)0;
        *((int*)a + 0) = (int)ckl((std.ka*)a);
        return (a);
    }

    internal static SByte* fcz(std.fd* a)
    {
        return (16 <= *((uint*)a + 5) ? (SByte*)(void*)*((SByte**)a) : (SByte*)(void*)a);
    }

    /// <summary>
    /// Produces an empty string: length 0, capacity 15 so the inline buffer is used, and a zero
    /// terminator in the first byte.
    /// </summary>
    internal static void cjo(std.di* a)
    {
        *((int*)a + 4) = 0;
        *((int*)a + 5) = 15;
        *((SByte*)a + 0) = 0;
    }

    internal static std.di* cjp(std.di* a, SByte* _Ptr)
    {
        // Measures _Ptr up to its zero byte, then passes the pointer and length to the
        // three-argument cjp.
        SByte* _Next = _Ptr;

        for (; *_Next != 0; ++_Next)
        {
        }

        return (cjp(a, _Ptr, (uint)/* unsigned __int32 */(_Next - _Ptr)));
    }

    internal static std.kd* cjr(std.kc* a)
    {
        return ((std.kd*)a);
    }

    internal static std.jz* cjs(std.kd* a)
    {
        return ((std.jz*)a);
    }

    internal static std.ke* cjt(std.ka* a)
    {
        return ((std.ke*)a);
    }

    internal static void cju(std.ka* a, std.kf* _Pnode)
    {
        cky((std.jz*)a, _Pnode);
    }

    internal static std.ka* cjv(std.ka* a, std.kb* _Parg)
    {
        *((int*)a + 0) = (int)0;
        *((int*)a + 1) = (int)0;
        *((int*)a + 0) = (int)ckl((std.ka*)a);
        return (a);
    }

    /// <summary>
    /// Copies the node pointer in word 0 of a into b and returns b.
    /// </summary>
    internal static std.ju* cjx(std.jv* a, std.ju* b)
    {
        *((int*)b) = *((int*)a);
        return (b);
    }
    //-----------------------//

    internal static std.kd* fdf(std.kc* a)
    {
        return ((std.kd*)a);
    }

    internal static std.ke* cjz(std.kd* a)
    {
        return ((std.ke*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool cka(std.ju* a, std.ju* _Right)
    {
        // Iterators are compared only by the node pointer in word 0; this returns true when they
        // differ and ckb returns the opposite.
        return (!(*((int*)a + 0) == *((int*)_Right + 0)));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ckb(std.ju* a, std.ju* _Right)
    {
        return (*((int*)a + 0) == *((int*)_Right + 0));
    }

    /// <summary>
    /// Only the node pointer is stored; _Plist is not kept.
    /// </summary>
    internal static std.ju* ckd(std.ju* a, std.kf* _Pnode, std.ke* _Plist)
    {
        *((int*)a + 0) = (int) (_Pnode);
        return (a);
    }

    /// <summary>
    /// Word 0 of a holds the head node; the returned pointer is read straight from there.
    /// </summary>
    internal static std.kf** cke(std.ke* a)
    {
        return (*((std.kf***)a));
    }

    internal static std.jz* fde(std.ka* a)
    {
        return ((std.jz*)a);
    }

    internal static void ckf(std.ka* a)
    {
        *((int*)a + 0) = (int)ckl(a);
    }

    internal static std.jz* fdg(std.kd* a)
    {
        return ((std.jz*)a);
    }

    internal static std.kg* ckh(std.kg* a, std.kf* _Pnode, std.ke* _Plist)
    {
        *((int*)a + 0) = (int)_Pnode;
        return (a);
    }

    internal static std.ju* ckc(std.ju* a)
    {
        ckn((std.kg*)a);
        return (a);
    }

    /// <summary>
    /// Points at word 2 of the head node, the same slot ckm follows as a child link in ordinary
    /// nodes.
    /// </summary>
    internal static std.kf** ckj(std.ke* a)
    {
        return (*((std.kf***)a) + 2);
    }

    /// <summary>
    /// Points at word 1 of the head node.
    /// </summary>
    internal static std.kf** ckk(std.ke* a)
    {
        return (*((std.kf***)a) + 1);
    }

    /// <summary>
    /// Frees a whole subtree: it recurses into the word-2 child and loops down the word-0 child, so
    /// recursion depth stays within the tree's height.
    /// </summary>
    internal static void ckm(std.jv* a, std.kf* _Rootnode)
    {
        // A nonzero byte at offset 13 marks the node where the walk stops, so that node is never
        // freed here.
        while (*((SByte*)_Rootnode + 13) == 0)
        {
            std.kf* _Pnext = (std.kf*)*((int*)_Rootnode + 2);
            ckm(a, _Pnext);
            std.kf* _Prm = _Rootnode;
            // The next node is read before cky frees the current one, because the link cannot be
            // read after the free.
            _Rootnode = (std.kf*)*((int*)_Rootnode + 0);
            cky((std.jz*)a, _Prm);
        }
    }

    internal static std.kf* cks(std.jz* a, uint _Count)
    {
        // Counts above 0xCCCCCCC give 0xFFFFFFFF instead of a wrapped product. With 20-byte nodes,
        // the size cky frees, 0xCCCCCCC nodes need 4,294,967,280 bytes, just under the 32-bit
        // limit.
        uint _Bytes = _Count <= 0xCCCCCCC ? _Count * (uint)sizeof(std.kf) : 0xFFFFFFFFu;
        // Same routing as cii: zero bytes gives null, under 4096 uses @new, and larger requests
        // use the aligned ciq.
        return ((std.kf*)(_Bytes < 0x1000 ? _Bytes != 0 ? @new(_Bytes) : (void*)0 : ciq(_Bytes)));
    }

    /// <summary>
    /// Hands the value to clo with a false flag and a default tag, then returns b, which clo fills.
    /// </summary>
    internal static std.kh* cku(std.jv* a, std.kh* b, int* _Val)
    {
        std._Not_a_node_tag _Tag = default(std._Not_a_node_tag);
        clo(a, b, false, _Val, _Tag);
        return (b);
    }

    /// <summary>
    /// Always releases 20 bytes, so every node passed here must come from an allocation of that
    /// node size.
    /// </summary>
    internal static void cky(std.jz* _Al, std.kf* _Ptr)
    {
        delete((void*)_Ptr, 20u);
    }

    internal static std.kc* ckz(std.kc* a, std._One_then_variadic_args_t __unnamed000, std.kb* _Val1, std._Zero_then_variadic_args_t* b)
    {
        *((int*)a + 0) = (int)0;
        *((int*)a + 1) = (int)0;
        return (a);
    }

    internal static std.ke* cla(std.ke* _Val)
    {
        return (_Val);
    }

    internal static int* clb(int* _Val)
    {
        return (_Val);
    }

    internal static void clc(std.jz* __unnamed000, int* _Ptr)
    {
    }

    /// <summary>
    /// Swaps the two bytes through a temporary; passing the same address twice leaves the byte
    /// unchanged.
    /// </summary>
    internal static void cld(SByte* _Left, SByte* _Right)
    {
        SByte _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    internal static std.kf** cle(std.kf** _Val)
    {
        return (_Val);
    }

    internal static void clf(std.jz* __unnamed000, std.kf** _Ptr, std.kf** a)
    {
        *((std.kf***)_Ptr) = *((std.kf***)a);
    }

    internal static /* unsigned __int32 */uint clg(/* unsigned __int32 */uint _Count)
    {
        uint _Bytes = _Count * (uint)sizeof(std.kf);
        // The product may wrap before the check, but any count over 0xCCCCCCC replaces it with
        // 0xFFFFFFFF, as cks does.
        return (_Bytes = _Count <= 0xCCCCCCC ? _Bytes : 0xFFFFFFFF);
    }

    internal static std.kb* cli(std.jv* a, std.kb* b)
    {
        return (b);
    }

    internal static std.fh* cll(std.fh* a)
    {
        return (a);
    }

    internal static std.kb* clm(std.ka* a)
    {
        return ((std.kb*)a);
    }

    internal static std.kb* cln(std.kc* a)
    {
        return ((std.kb*)a);
    }


    internal static std.jz* clp(std.jz* _Arg)
    {
        return (_Arg);
    }

    internal static std.ka* clq(std.ka* a, std.kb* _Parg, std.jz* _Al)
    {
        *((int*)a + 0) = (int)0;
        *((int*)a + 1) = (int)0;
        *((int*)a + 0) = (int)ckl((std.ka*)a);
        return (a);
    }

    internal static void cls(std.jz* __unnamed000, std.kf** _Ptr)
    {
    }

    internal static std.kb* clt(std.kb* _Arg)
    {
        return (_Arg);
    }

    internal static std._Zero_then_variadic_args_t* clu(std._Zero_then_variadic_args_t* _Arg)
    {
        return (_Arg);
    }

    internal static std.kd* clv(std.kd* a, std._Zero_then_variadic_args_t A_0)
    {
        *((int*)a + 0) = (int)0;
        *((int*)a + 1) = (int)0;
        return (a);
    }

    internal static SByte* clw(SByte* _Arg)
    {
        return (_Arg);
    }

    internal static std.kf** clx(std.kf** _Arg)
    {
        return (_Arg);
    }

    internal static std.ju* cly(std.ju* a)
    {
        cmh((std.kg*)a);
        return (a);
    }

    internal static std.ke* clz(std.ke* a)
    {
        *((int*)a + 0) = (int)0;
        *((int*)a + 1) = (int)0;
        return (a);
    }

    internal static std.jz* cma(std.jz* a)
    {
        return (a);
    }

    internal static std.ke* fdh(std.ka* a)
    {
        return ((std.ke*)a);
    }

    internal static std.kb* fdk(std.ka* a)
    {
        return ((std.kb*)a);
    }

    /// <summary>
    /// The stored int value sits at word 4 of the node, after the link words and the flag bytes
    /// that ckm reads.
    /// </summary>
    internal static int* cmb(std.jv* a, std.kf* _Pnode)
    {
        return ((int*)_Pnode + 4);
    }

    internal static int* cmc(std.jv* a, int* _Val)
    {
        return (_Val);
    }

    internal static void cme(std.jv* a, std._Not_a_node_tag A_0)
    {
    }

    /// <summary>
    /// Word 1 holds the element count, zero right after cjm or clq.
    /// </summary>
    internal static /* unsigned __int32 */uint cmf(std.jv* a)
    {
        return (*((/* unsigned __int32 */uint*)a + 1));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool cmg(std.kb* a, int* _Left, int* _Right)
    {
        // Plain less-than on the pointed-to ints, so equal keys are not less than each other.
        return (*_Left < *_Right);
    }

    internal static std.kb* fdl(std.kc* a)
    {
        return ((std.kb*)a);
    }
    internal static std.ke* fdi(std.kd* a)
    {
        return ((std.ke*)a);
    }

    internal static int* cmi(int* _Val)
    {
        return (_Val);
    }

    internal static int* cmj(int* _Arg)
    {
        return (_Arg);
    }

    internal static std.kc* cmn(std.kc* a, std._One_then_variadic_args_t __unnamed000, std.kb* _Val1, std._One_then_variadic_args_t* b, std.jz* c)
    {
        *((int*)a + 0) = (int)0;
        *((int*)a + 1) = (int)0;
        return (a);
    }

    /// <summary>
    /// Maximum element count, the same limit cks and clg use to guard the byte size.
    /// </summary>
    internal static /* unsigned __int32 */uint cmp(std.jv* a)
    {
        return (0xCCCCCCC);
    }

    internal static uint cmq(std.jz* A_0)
    {
        return (0xCCCCCCC);
    }

    internal static std.kf* cmr(std.jv* a, std._Not_a_node_tag __unnamed000, int* _Val)
    {
        return cmy((std.ka*)a, _Val);
    }

    internal static std.ju* cms(std.ju* _Arg)
    {
        return (_Arg);
    }

    internal static bool* cmt(bool* _Arg)
    {
        return (_Arg);
    }

    internal static std.ju* cmu(std.ju* _Arg)
    {
        return (_Arg);
    }

    internal static std._One_then_variadic_args_t* cmv(std._One_then_variadic_args_t* _Arg)
    {
        return (_Arg);
    }

    internal static std.kd* cmw(std.kd* a, std._One_then_variadic_args_t __unnamed000, std.jz* _Val1)
    {
        *((int*)a + 0) = (int)0;
        *((int*)a + 1) = (int)0;
        return (a);
    }

    internal static std.kf* cmx(std.jv* a, int* _Val, std.jv._Copy_tag __unnamed001, std.bu __unnamed002)
    {
        return cmz((std.ka*)a, _Val);
    }

    internal static void cna(std.ka* a, std.kf* _Pnode)
    {
        cky((std.jz*)a, _Pnode);
    }

    internal static void cnc(std.jz* __unnamed000, int* _Ptr, int* a)
    {
        *(_Ptr) = *(a);
    }

    internal static int* cnd(int* _Arg)
    {
        return (_Arg);
    }

    internal static void cne(std.jz* __unnamed000, int* _Ptr, int* a)
    {
        *(_Ptr) = *(a);
    }

    /// <summary>
    /// Each math wrapper below computes in double through Math and narrows the result back to
    /// float.
    /// </summary>
    internal static float floorf(float _X)
    {
        return (float)Math.Floor(_X);  //CRT
    }

    internal static float logf(float _X)
    {
        // Math.Log gives negative infinity for 0 and NaN for negative input.
        return (float)Math.Log(_X);   //CRT
    }

    internal static double abs(double _Xx)
    {
        return Math.Abs(_Xx);   //CRT
    }

    internal static float floor(float _Xx)
    {
        return (float)Math.Floor(_Xx);  //CRT
    }

    internal static float log(float _Xx)
    {
        return (float)Math.Log(_Xx);  //CRT
    }

    /// <summary>
    /// Compares up to _Count bytes as unsigned values and returns -1, 0 or +1 at the first
    /// difference; a count of 0 returns 0.
    /// </summary>
    internal static int cnf(SByte* _First1, SByte* _First2, /* unsigned __int32 */uint _Count)
    {
        for (; 0 < _Count; --_Count, ++_First1, ++_First2)
        {
            byte b, a;
            // Bytes are read as unsigned here, so 0x80 against 0x01 returns +1 even though the
            // pointers are typed as signed bytes.
            if (*(byte*)(_First1) < (b = *(/* unsigned __int8 */byte*)(_First2)))
                return (-1);
            else if (*(byte*)(_First1) > (a = *(byte*)(_First2)))
                return (+1);
        }
        return (0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool cng(SByte* _Left, SByte* _Right)
    {
        return (*(_Left) == *(_Right));
    }

    internal static SByte cnh(int* _Meta)
    {
        // Keeps only the low 8 bits of the int, so 0x141 becomes 0x41.
        return (SByte)(*_Meta);
    }

    internal static int cni(SByte* _Ch)
    {
        // Widens through byte, so a stored 0xFF comes back as 255 and not -1, keeping real
        // characters apart from the -1 that cnl returns.
        return (byte)(*_Ch);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool cnj(int* _Left, int* _Right)
    {
        return ((*_Left) == (*_Right));
    }

    internal static int cnk(int* _Meta)
    {
        // Maps the -1 marker to 0 and leaves every other value as it is.
        int _Tmp = (*_Meta);
        return (_Tmp == (-1) ? 0 : _Tmp);
    }

    internal static int cnl()
    {
        return (-1);
    }

    internal static void cnm(std._Container_base0* a, std._Container_base0* A_0)
    {
    }

    /// <summary>
    /// The member at byte offset 80 is handled by cpo first and then by eyy at the same address;
    /// cnw (offset 96) and coc (offset 104) follow the same order.
    /// </summary>
    internal static void cnu(std.ek* a)
    {
        std.er* _Tmpl =
            (std.er*)
            (std.ek*)(
                ((SByte*)a + 80)
            );

        cpo((std.ek*)_Tmpl);
        eyy(_Tmpl);
    }

    internal static void cnw(std.ld* a)
    {
        std.er* _Tmpl =
            (std.er*)
            (std.ld*)(
                ((SByte*)a + 96)
            );

        cpq((std.ld*)_Tmpl);
        eyy(_Tmpl);
    }

    internal static void coc(std.le* a)
    {
        std.er* _Tmpl =
            (std.er*)
            (std.le*)(
                ((SByte*)a + 104)
            );

        cpl((std.le*)_Tmpl);
        eyy(_Tmpl);

    }

    /// <summary>
    /// Applies chi to the string member at byte offset 24 and returns the object itself.
    /// </summary>
    internal static Getvals* con(Getvals* a)
    {
        chi((std.di*)((Byte*)a + 24));
        return (a);
    }

    /// <summary>
    /// The USB handle is kept at byte offset 88; a nonzero value means a connection is open.
    /// </summary>
    internal static void cos(BG7000Colorimeter* a)
    {
        BG7000Colorimeter* _Tmpl = (BG7000Colorimeter*)((Byte*)a + 88);
        if (*((int*)_Tmpl + 0) != 0)
        {
            // After closing, the handle is reset to 0 so a second call skips usbtmc_close.
            usbtmc_close((/* unsigned __int32 */uint*)(_Tmpl));
            *((int*)_Tmpl + 0) = 0;
        }
    }

    internal static int* cou(std.lf* a, /* unsigned __int32 */uint _Pos)
    {
        // Element address is the base pointer in word 0 plus _Pos * 4; _Pos is not checked against
        // the length, so it must be known to be in range.
        return ((int*)(*((int*)a + 0) + (int)(_Pos * sizeof(int))));
    }

    internal static void cov(std.lf* a, int* _Val)
    {
        cow(a, _Val);
    }

    internal static void coy(std.lf* a)
    {
        cqh(a);
    }

    internal static std.lf* coz(std.lf* a)
    {
        *((int*)a + 0) = (int)0;
        *((int*)a + 1) = (int)0;
        *((int*)a + 2) = (int)0;
        return (a);
    }

    internal static double* cpa(std.lg* a, /* unsigned __int32 */uint _Pos)
    {
        // Same as cou for doubles: _Pos 3 gives base + 24.
        return ((double*)(*((int*)a + 0) + (int)(_Pos * sizeof(double))));
    }

    internal static /* unsigned __int32 */uint cpb(std.lg* a)
    {
        // Length is (end - begin) in bytes shifted right by 3: a 40-byte span gives 5 doubles.
        return ((/* unsigned __int32 */uint)((*((int*)a + 1) - *((int*)a + 0)) >> 3));
    }

    internal static void cpc(std.lg* a, std.lg* _Right)
    {
        // Self-swap is skipped; otherwise the three words are exchanged one at a time, so neither
        // array's storage is copied.
        if (a != _Right)
        {
            int t;

            t = *((int*)a + 0);
            *((int*)a + 0) = *((int*)_Right + 0);
            *((int*)_Right + 0) = t;

            t = *((int*)a + 1);
            *((int*)a + 1) = *((int*)_Right + 1);
            *((int*)_Right + 1) = t;
            t = *((int*)a + 2);
            *((int*)a + 2) = *((int*)_Right + 2);
            *((int*)_Right + 2) = t;
        }
    }

    internal static void cpd(std.lg* a, double* _Val)
    {
        cpe(a, _Val);
    }

    internal static void fdm(std.lg* a, double* _Val)
    {
        cpg(a, _Val);
    }

    internal static void cpi(std.lg* a)
    {
        cqr(a);
    }

    /// <summary>
    /// Zeroing all three words gives an empty array, so cpb returns 0.
    /// </summary>
    internal static std.lg* cpj(std.lg* a)
    {
        *((int*)a + 0) = (int)0;
        *((int*)a + 1) = (int)0;
        *((int*)a + 2) = (int)0;
        return (a);
    }

    /// <summary>
    /// Same as the single-argument cjp: measures _Ptr up to its zero byte and assigns that many
    /// characters.
    /// </summary>
    internal static std.di* cpk(std.di* a, SByte* _Ptr)
    {
        SByte* _Next = _Ptr;

        for (; *_Next != 0; ++_Next)
        {
        }

        return (cjp(a, _Ptr, (uint)/* unsigned __int32 */(_Next - _Ptr)));
    }


    internal static std.di* cpk(std.di* a, std.di* _Right)
    {
        if (a != _Right)
        {
            // Assigning a string to itself is skipped; otherwise the source's character pointer is
            // picked by the same capacity test as cho and its length is read from word 4.
            cjp(a, 16 <= *((uint*)_Right + 5) ? (SByte*)(void*)*((SByte**)_Right) : (SByte*)(void*)_Right, *((uint*)_Right + 4));
        }

        return (a);
    }

    /// <summary>
    /// Puts a character back into the read buffer: returns the character, or 0 when _Meta is -1, on
    /// success, and -1 when there is no room or the character may not be written.
    /// </summary>
    internal static int cpv(std.el* a, int _Meta)
    {
        {
            SByte* _Ptr;

            // ezj gives the current read position and ezk the buffer start; putback needs the
            // position to be past the start.
            if ((_Ptr = ezj((std.eq*)a)) != null && ezk((std.eq*)a) < _Ptr) // room putback
            {	// back off input pointer
                if (-1 == _Meta
                    || *(_Ptr - 1) == (SByte)_Meta
                    || (*((int*)a + 15) & 2) == 0) // matching putback or no write on read
                {
                    // Moves the read position back one byte before the character is stored.
                    ezg((std.eq*)a, -1);

                    if (-1 != _Meta)	// store character
                    {
                        *ezj((std.eq*)a) = (SByte)_Meta;
                    }
                    // Example: putting back 'A' (65) over a matching byte moves the position back,
                    // stores 65 and returns 65.
                    return ((!(_Meta == -1) ? _Meta : (int)0));
                }
            }
            return ((int)(-1));
        }
    }

    /// <summary>
    /// Returns the address of word 1 of the object; cqd returns word 0.
    /// </summary>
    internal static int** cqc(std.lh* a)
    {
        return ((int**)((Byte*)a + 4));
    }

    internal static int** cqd(std.lh* a)
    {
        return ((int**)a);
    }
}
