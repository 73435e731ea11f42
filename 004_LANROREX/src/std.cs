// Native layouts of the C++ standard library types that Module1 reaches only through pointers
// and byte offsets (std::string, containers, iterators, tag types). They carry no members except
// where the code reads one: std.di is std::string (x86: 16-byte buffer, size, reserve) and
// std.kf is a 20-byte list/tree node.
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// These empty structs each have a sizeof of 1, so arithmetic on a pointer to one steps a
    /// single byte. Reaching a native member means casting to byte* and adding its offset.
    /// </summary>
    internal struct _Container_base0 { }
    internal struct _Container_base12 { }
    internal struct _Exact_args_t { }
    internal struct _Iterator_base0 { }
    internal struct _Iterator_base12 { }
    internal struct _Lockit { }
    internal struct _Not_a_node_tag { }
    internal struct _One_then_variadic_args_t { }
    internal struct _Zero_then_variadic_args_t { }
    internal struct aaj { }
    internal struct aal { }
    internal struct adg { }
    internal struct adh { }
    internal struct adk { }
    internal struct adm { }
    internal struct adq { }
    internal struct bu { }
    internal struct ck { }
    internal struct codecvt_base { }
    /// <summary>
    /// Explicit layout with Size = 24 leaves the first 16 bytes unnamed while keeping the whole
    /// object's size, so reads at offsets 16 and 20 land on the size and reserve words.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal struct di
    {
        /// <summary>
        /// Holds the character count without the terminator, for example 3 for "abc"; it is 32-bit
        /// to match the size_t of that target.
        /// </summary>
        [FieldOffset(16)] internal uint _Mysize;
        /// <summary>
        /// In that library's layout, while the capacity is below 16 the characters sit in the first
        /// 16 bytes themselves. Otherwise those bytes begin with a pointer to the characters, so a
        /// reader must check this field before reading the text.
        /// </summary>
        [FieldOffset(20)] internal uint _Myres;
    }
    internal struct dn { }
    internal struct ea { }
    internal struct ek { }
    internal struct el { }
    internal struct en { }
    internal struct eo { }
    internal struct ep { }
    internal struct eq { }
    internal struct er { }
    internal struct ev { }
    internal struct exception_ptr { }
    internal struct ez { }
    internal struct fd
    {
        internal struct _Bxty { }
    }
    internal struct fh { }
    internal struct ios_base { }
    internal struct ju { }
    /// <summary>
    /// Each nested _Copy_tag is a distinct type tied to its enclosing struct, so one cannot stand
    /// in for another.
    /// </summary>
    internal struct jv
    {
        internal struct _Copy_tag { }
    }
    internal struct jx { }
    internal struct jz { }
    internal struct ka { }
    internal struct kb { }
    internal struct kc { }
    internal struct kd { }
    internal struct ke { }
    /// <summary>
    /// Size = 20 gives this fieldless struct a sizeof of 20, so stepping a pointer or indexing an
    /// array of it moves 20 bytes per element. Its contents are reached only by byte offsets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    internal struct kf { }
    internal struct kg { }
    internal struct kh { }
    internal struct ld { }
    internal struct le { }
    internal struct lf { }
    internal struct lg { }
    internal struct lh { }
    internal struct li { }
    internal struct ll { }
    internal struct lm { }
    internal struct locale
    {
        internal struct _Locimp { }
        internal struct facet { }
        internal struct id { }
    }
    internal struct piecewise_construct_t { }
    internal struct random_device { }
    internal struct wd { }
    internal struct wl { }
    internal struct wm { }
    internal struct wn { }
    internal struct wo { }
    internal struct wq { }
    internal struct ww
    {
        internal struct _Copy_tag { }
    }
    internal struct wx
    {
        internal struct _Copy_tag { }
    }
    internal struct wy
    {
        internal struct _Copy_tag { }
    }
    internal struct wz
    {
        internal struct _Copy_tag { }
    }
    internal struct xa
    {
        internal struct _Copy_tag { }
    }
    internal struct xb { }
    internal struct xc { }
    internal struct xd { }
    internal struct xe { }
    internal struct xf { }
    internal struct xu { }
    internal struct xv { }
    internal struct xw { }
    internal struct xx { }
    internal struct xy { }
    internal struct xz { }
    internal struct ya { }
    internal struct yc { }
    internal struct yd { }
    internal struct ye { }
    internal struct yf { }
    internal struct yg { }
    internal struct yh { }
    internal struct yk { }
    internal struct yl { }
    internal struct ym { }
    internal struct yn { }
    internal struct yo { }
    internal struct yq { }
    internal struct ys { }
    internal struct yt { }
    internal struct yu { }
    internal struct yv { }
    internal struct yx { }
    internal struct yy { }
    internal struct yz { }
    internal struct za { }
    internal struct zb { }
    internal struct zd { }
    internal struct ze { }
    internal struct zf { }
    internal struct zl { }
    internal struct zm { }
    internal struct zn { }
    internal struct zo { }
    internal struct zp { }
    internal struct zq { }
    internal struct zr { }
    internal struct zs { }
    internal struct zt { }
    internal struct zu { }
}
