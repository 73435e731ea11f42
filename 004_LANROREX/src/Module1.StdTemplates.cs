using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static unsafe void drr(std.yx* unused, std.yz** _Ptr)
	{
	}

	internal static unsafe void drs(std.zd* unused, std.zf** _Ptr)
	{
	}

	internal static unsafe std.yf* drt(std.yf* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The empty state is two zeroed 32-bit words: the head pointer at 0 and the count at 4. The
	/// tag argument is not read.
	/// </summary>
	internal static unsafe std.zm* dru(std.zm* a, std._Zero_then_variadic_args_t tag)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.zo* drv(std.zo* a, std._Zero_then_variadic_args_t tag)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.zq* drw(std.zq* a, std._Zero_then_variadic_args_t tag)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.zs* drx(std.zs* a, std._Zero_then_variadic_args_t tag)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.zu* dry(std.zu* a, std._Zero_then_variadic_args_t tag)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.ye** drz(std.ye** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.ym** dsa(std.ym** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.yt** dsb(std.yt** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.yz** dsc(std.yz** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.zf** dsd(std.zf** _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.yd* dse(std.yd* _Val)
	{
		return _Val;
	}

	internal static unsafe std.yl* dsf(std.yl* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ys* dsg(std.ys* _Val)
	{
		return _Val;
	}

	internal static unsafe std.yy* dsh(std.yy* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ze* dsi(std.ze* _Val)
	{
		return _Val;
	}

	internal static unsafe std.zb* dsj(std.zb* _Val)
	{
		return _Val;
	}

	internal static unsafe std.yv* dsk(std.yv* _Val)
	{
		return _Val;
	}

	internal static unsafe std.yo* dsl(std.yo* _Val)
	{
		return _Val;
	}

	internal static unsafe std.yh* dsm(std.yh* _Val)
	{
		return _Val;
	}

	internal static unsafe std.ya* dsn(std.ya* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Lower-bound lookup in the sorted table a. Returns the first node whose key is not less than
	/// _Keyval under ddn, or the head node when every key is smaller. The table must already be
	/// ordered by the same ddn comparison, or the walk can skip past a matching key.
	/// </summary>
	internal static unsafe std.ye* dso(std.ww* a, std.di* _Keyval)
	{
		std.ye* array = (std.ye*)(*(int*)a);
		// The head node's word at offset 4 holds the root. In an empty table it points back at the
		// head, so the flag test below fails at once and the head is returned.
		std.ye* ptr = (std.ye*)(*(int*)((IntPtr)array + 4));
		// A nonzero byte at offset 13 marks the sentinel node, which ends the descent.
		bool _Iszero = *(sbyte*)((IntPtr)ptr + 13) != 0;
		if (!_Iszero)
		{
			for (;;)
			{
				// Keys sit 16 bytes into every node, the same offset the entry accessors use.
				bool flag = Module1.ddn((std.di*)((IntPtr)ptr + 16), _Keyval) < 0;
				bool flag2 = flag;
				if (flag2)
				{
					// The key is smaller than the target, so the answer lies to the right, at
					// offset 8.
					ptr = (std.ye*)(*(int*)((IntPtr)ptr + 8));
				}
				else
				{
					// The key is not smaller, so this node is the best candidate so far. Keep
					// looking left, at offset 0, for a smaller key that still qualifies.
					array = ptr;
					ptr = (std.ye*)(*(int*)ptr);
				}
				_Iszero = (*(sbyte*)((IntPtr)ptr + 13) != 0);
				if (_Iszero)
				{
					break;
				}
			}
		}
		// For keys 2, 5 and 9, target 5 yields the node holding 5, target 6 yields the node
		// holding 9, and target 10 yields the head.
		return array;
	}

	/// <summary>
	/// Same lower-bound walk and node layout as dso, for table type wx.
	/// </summary>
	internal static unsafe std.ym* dsp(std.wx* a, std.di* _Keyval)
	{
		std.ym* array = (std.ym*)(*(int*)a);
		std.ym* ptr = (std.ym*)(*(int*)((IntPtr)array + 4));
		bool _Iszero = *(sbyte*)((IntPtr)ptr + 13) != 0;
		if (!_Iszero)
		{
			for (;;)
			{
				bool flag = Module1.ddn((std.di*)((IntPtr)ptr + 16), _Keyval) < 0;
				bool flag2 = flag;
				if (flag2)
				{
					ptr = (std.ym*)(*(int*)((IntPtr)ptr + 8));
				}
				else
				{
					array = ptr;
					ptr = (std.ym*)(*(int*)ptr);
				}
				_Iszero = (*(sbyte*)((IntPtr)ptr + 13) != 0);
				if (_Iszero)
				{
					break;
				}
			}
		}
		return array;
	}

	/// <summary>
	/// Same lower-bound walk and node layout as dso, for table type wz.
	/// </summary>
	internal static unsafe std.yz* dsq(std.wz* a, std.di* _Keyval)
	{
		std.yz* array = (std.yz*)(*(int*)a);
		std.yz* ptr = (std.yz*)(*(int*)((IntPtr)array + 4));
		bool _Iszero = *(sbyte*)((IntPtr)ptr + 13) != 0;
		if (!_Iszero)
		{
			for (;;)
			{
				bool flag = Module1.ddn((std.di*)((IntPtr)ptr + 16), _Keyval) < 0;
				bool flag2 = flag;
				if (flag2)
				{
					ptr = (std.yz*)(*(int*)((IntPtr)ptr + 8));
				}
				else
				{
					array = ptr;
					ptr = (std.yz*)(*(int*)ptr);
				}
				_Iszero = (*(sbyte*)((IntPtr)ptr + 13) != 0);
				if (_Iszero)
				{
					break;
				}
			}
		}
		return array;
	}

	/// <summary>
	/// Same lower-bound walk and node layout as dso, for table type xa.
	/// </summary>
	internal static unsafe std.zf* dsr(std.xa* a, std.di* _Keyval)
	{
		std.zf* array = (std.zf*)(*(int*)a);
		std.zf* ptr = (std.zf*)(*(int*)((IntPtr)array + 4));
		bool _Iszero = *(sbyte*)((IntPtr)ptr + 13) != 0;
		if (!_Iszero)
		{
			for (;;)
			{
				bool flag = Module1.ddn((std.di*)((IntPtr)ptr + 16), _Keyval) < 0;
				bool flag2 = flag;
				if (flag2)
				{
					ptr = (std.zf*)(*(int*)((IntPtr)ptr + 8));
				}
				else
				{
					array = ptr;
					ptr = (std.zf*)(*(int*)ptr);
				}
				_Iszero = (*(sbyte*)((IntPtr)ptr + 13) != 0);
				if (_Iszero)
				{
					break;
				}
			}
		}
		return array;
	}

	/// <summary>
	/// Strict less-than on keys via ddn. Equal keys give false, which is the ordering the lookups
	/// above rely on.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dss(std.di* _Left, std.di* _Right)
	{
		bool flag = Module1.ddn(_Left, _Right) < 0;
		bool flag2 = flag;
		bool result;
		if (flag2)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	internal static unsafe std.di* dsu(std.ya* _Val)
	{
		return (std.di*)_Val;
	}

	internal static unsafe std.di* dsv(std.yh* _Val)
	{
		return (std.di*)_Val;
	}

	internal static unsafe std.di* dsw(std.yv* _Val)
	{
		return (std.di*)_Val;
	}

	internal static unsafe std.di* dsx(std.zb* _Val)
	{
		return (std.di*)_Val;
	}

	/// <summary>
	/// True when the int 24 bytes into entry v equals the first int of a.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dsy(LANROREX.wv* a, std.ya* v)
	{
		return *(int*)((IntPtr)v + 24) == *(int*)a;
	}

	/// <summary>
	/// Same test as dsy, for entry type yh.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dsz(LANROREX.wu* a, std.yh* v)
	{
		return *(int*)((IntPtr)v + 24) == *(int*)a;
	}

	/// <summary>
	/// Same test as dsy, for entry type yo.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dta(LANROREX.wt* a, std.yo* v)
	{
		return *(int*)((IntPtr)v + 24) == *(int*)a;
	}

	/// <summary>
	/// Same test as dsy, for entry type yv.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dtb(LANROREX.ws* a, std.yv* v)
	{
		return *(int*)((IntPtr)v + 24) == *(int*)a;
	}

	/// <summary>
	/// Same test as dsy, for entry type zb.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dtc(LANROREX.wr* a, std.zb* v)
	{
		return *(int*)((IntPtr)v + 24) == *(int*)a;
	}

	/// <summary>
	/// Iterators are unequal exactly when they hold different node pointers; dun is the matching
	/// equality test.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dtd(std.xf* a, std.xf* _Right)
	{
		return *(int*)a != *(int*)_Right;
	}

	/// <summary>
	/// An iterator holds a single node pointer, and the entry starts 16 bytes into that node.
	/// Pointers are read and written as 32-bit ints throughout, so this layout only holds in a
	/// 32-bit process.
	/// </summary>
	internal static unsafe std.ya* dte(std.xf* a)
	{
		return (std.ya*)(*(int*)a + 16);
	}

	/// <summary>
	/// Copies the node pointer from a into b; no other state is carried.
	/// </summary>
	internal static unsafe std.xf* dtf(std.wl* a, std.xf* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	internal static unsafe std.yd* dtg(std.yd* a)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.yc* dth(std.yc* a)
	{
		return a;
	}

	internal static unsafe std.yf* fff(std.xu* a)
	{
		return (std.yf*)a;
	}

	/// <summary>
	/// Same strict ordering as dss; the table argument a is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dti(std.ww* a, std.di* _Left, std.di* _Right)
	{
		bool flag = Module1.ddn(_Left, _Right) < 0;
		bool flag2 = flag;
		bool result;
		if (flag2)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Wraps the lower-bound node from dso into iterator b. When no key qualifies, b receives the
	/// head node, so compare it with the end iterator before reading the entry.
	/// </summary>
	internal static unsafe std.xz* dpp(std.ww* a, std.xz* b, std.di* _Keyval)
	{
		*(int*)b = (int)Module1.dso(a, _Keyval);
		return b;
	}

	/// <summary>
	/// The element count is the unsigned word at offset 4 of the table, right after the head-node
	/// pointer.
	/// </summary>
	internal static unsafe uint dtj(std.ww* a)
	{
		return *(uint*)((IntPtr)a + 4);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dtk(std.xe* a, std.xe* _Right)
	{
		return *(int*)a != *(int*)_Right;
	}

	/// <summary>
	/// Same entry access as dte, for iterator type xe.
	/// </summary>
	internal static unsafe std.yh* dtl(std.xe* a)
	{
		return (std.yh*)(*(int*)a + 16);
	}

	internal static unsafe std.xe* dtm(std.wm* a, std.xe* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	internal static unsafe std.yl* dtn(std.yl* a)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.yk* dto(std.yk* a)
	{
		return a;
	}

	internal static unsafe std.yf* ffg(std.xv* a)
	{
		return (std.yf*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dtp(std.wx* a, std.di* _Left, std.di* _Right)
	{
		bool flag = Module1.ddn(_Left, _Right) < 0;
		bool flag2 = flag;
		bool result;
		if (flag2)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Same as dpp, using dsp for table type wx.
	/// </summary>
	internal static unsafe std.yg* dps(std.wx* a, std.yg* b, std.di* _Keyval)
	{
		*(int*)b = (int)Module1.dsp(a, _Keyval);
		return b;
	}

	internal static unsafe uint dtq(std.wx* a)
	{
		return *(uint*)((IntPtr)a + 4);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dtr(std.xd* a, std.xd* _Right)
	{
		return *(int*)a != *(int*)_Right;
	}

	/// <summary>
	/// Same entry access as dte, for iterator type xd.
	/// </summary>
	internal static unsafe std.yo* dts(std.xd* a)
	{
		return (std.yo*)(*(int*)a + 16);
	}

	internal static unsafe std.xd* dtt(std.wn* a, std.xd* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	internal static unsafe std.ys* dtu(std.ys* a)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.yq* dtv(std.yq* a)
	{
		return a;
	}

	internal static unsafe std.yf* ffh(std.xw* a)
	{
		return (std.yf*)a;
	}

	internal static unsafe std.di* dtw(std.wy* a, std.yt* _Pnode)
	{
		return (std.di*)((IntPtr)_Pnode + 16);
	}

	/// <summary>
	/// Same as dpp, using dwf for table type wy.
	/// </summary>
	internal static unsafe std.yn* dtx(std.wy* a, std.yn* b, std.di* _Keyval)
	{
		*(int*)b = (int)Module1.dwf(a, _Keyval);
		return b;
	}

	internal static unsafe uint dty(std.wy* a)
	{
		return *(uint*)((IntPtr)a + 4);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dtz(std.xc* a, std.xc* _Right)
	{
		return *(int*)a != *(int*)_Right;
	}

	/// <summary>
	/// Same entry access as dte, for iterator type xc.
	/// </summary>
	internal static unsafe std.yv* dua(std.xc* a)
	{
		return (std.yv*)(*(int*)a + 16);
	}

	internal static unsafe std.xc* dub(std.wo* a, std.xc* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	internal static unsafe std.yy* duc(std.yy* a)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.yx* dud(std.yx* a)
	{
		return a;
	}

	internal static unsafe std.yf* ffi(std.xx* a)
	{
		return (std.yf*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool due(std.wz* a, std.di* _Left, std.di* _Right)
	{
		bool flag = Module1.ddn(_Left, _Right) < 0;
		bool flag2 = flag;
		bool result;
		if (flag2)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Same as dpp, using dsq for table type wz.
	/// </summary>
	internal static unsafe std.yu* dpw(std.wz* a, std.yu* b, std.di* _Keyval)
	{
		*(int*)b = (int)Module1.dsq(a, _Keyval);
		return b;
	}

	internal static unsafe uint duf(std.wz* a)
	{
		return *(uint*)((IntPtr)a + 4);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dug(std.xb* a, std.xb* _Right)
	{
		return *(int*)a != *(int*)_Right;
	}

	/// <summary>
	/// Same entry access as dte, for iterator type xb.
	/// </summary>
	internal static unsafe std.zb* duh(std.xb* a)
	{
		return (std.zb*)(*(int*)a + 16);
	}

	internal static unsafe std.xb* dui(std.wq* a, std.xb* b)
	{
		*(int*)b = *(int*)a;
		return b;
	}

	internal static unsafe std.ze* duj(std.ze* a)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.zd* duk(std.zd* a)
	{
		return a;
	}

	internal static unsafe std.yf* ffj(std.xy* a)
	{
		return (std.yf*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dul(std.xa* a, std.di* _Left, std.di* _Right)
	{
		bool flag = Module1.ddn(_Left, _Right) < 0;
		bool flag2 = flag;
		bool result;
		if (flag2)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Same as dpp, using dsr for table type xa.
	/// </summary>
	internal static unsafe std.za* dpz(std.xa* a, std.za* b, std.di* _Keyval)
	{
		*(int*)b = (int)Module1.dsr(a, _Keyval);
		return b;
	}

	internal static unsafe uint dum(std.xa* a)
	{
		return *(uint*)((IntPtr)a + 4);
	}

	internal static unsafe std.yf* ffk(std.zl* a)
	{
		return (std.yf*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dun(std.xf* a, std.xf* _Right)
	{
		return *(int*)a == *(int*)_Right;
	}

	internal static unsafe std.yf* ffl(std.zn* a)
	{
		return (std.yf*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool duo(std.xe* a, std.xe* _Right)
	{
		return *(int*)a == *(int*)_Right;
	}

	internal static unsafe std.yf* ffm(std.zp* a)
	{
		return (std.yf*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dup(std.xd* a, std.xd* _Right)
	{
		return *(int*)a == *(int*)_Right;
	}

	internal static unsafe std.di* duq(std.wy* a, std.yo* _Val)
	{
		return (std.di*)_Val;
	}

	internal static unsafe std.yf* ffn(std.zr* a)
	{
		return (std.yf*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dur(std.xc* a, std.xc* _Right)
	{
		return *(int*)a == *(int*)_Right;
	}

	internal static unsafe std.yf* ffo(std.zt* a)
	{
		return (std.yf*)a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dus(std.xb* a, std.xb* _Right)
	{
		return *(int*)a == *(int*)_Right;
	}

	internal static unsafe void dut(std.wq* _First, std.wq* _Last)
	{
	}

	internal static unsafe void duv(std.wo* _First, std.wo* _Last)
	{
	}

	internal static unsafe void dux(std.wn* _First, std.wn* _Last)
	{
	}

	internal static unsafe void duz(std.wm* _First, std.wm* _Last)
	{
	}

	internal static unsafe void dvb(std.wl* _First, std.wl* _Last)
	{
	}

	internal static unsafe std.di* dvd(std.di* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// A holder for a key pointer: one word, stored as a 32-bit int. ebr reads it back unchanged.
	/// </summary>
	internal static unsafe std.aaj* dve(std.aaj* a, std.di* b)
	{
		*(int*)a = (int)b;
		return a;
	}

	internal static unsafe std.wd* dvf(std.wd* a)
	{
		return a;
	}

	/// <summary>
	/// Inserts a new entry, using _Where as the position hint. dww builds the node first because
	/// dwx needs the stored key, 16 bytes into the node, to place it. The resulting iterator is
	/// written into b.
	/// </summary>
	internal static unsafe std.xz* dvg(std.ww* a, std.xz* b, std.wl _Where, std.piecewise_construct_t* _Args_1, std.aaj* _Args_2, std.wd* _Args_3)
	{
		std.ye* ptr = Module1.dww((std.xu*)a, _Args_1, _Args_2, _Args_3);
		Module1.dwx(a, b, _Where, (std.ya*)((IntPtr)ptr + 16), ptr);
		return b;
	}

	internal static unsafe std.zl* dvj(std.zl* a, std._One_then_variadic_args_t tag, std.yf* _Val1, std._One_then_variadic_args_t* args, std.yc* alloc)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	/// <summary>
	/// Same build-then-insert sequence as dvg, for table type wx.
	/// </summary>
	internal static unsafe std.yg* dvl(std.wx* a, std.yg* b, std.wm _Where, std.piecewise_construct_t* _Args_1, std.aaj* _Args_2, std.wd* _Args_3)
	{
		std.ym* ptr = Module1.dxc((std.xv*)a, _Args_1, _Args_2, _Args_3);
		Module1.dxd(a, b, _Where, (std.yh*)((IntPtr)ptr + 16), ptr);
		return b;
	}

	internal static unsafe std.zn* dvo(std.zn* a, std._One_then_variadic_args_t tag, std.yf* _Val1, std._One_then_variadic_args_t* args, std.yk* alloc)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	/// <summary>
	/// Same build-then-insert sequence as dvg, for table type wy.
	/// </summary>
	internal static unsafe std.yn* dvq(std.wy* a, std.yn* b, std.wn _Where, std.piecewise_construct_t* _Args_1, std.aaj* _Args_2, std.wd* _Args_3)
	{
		std.yt* ptr = Module1.dxi((std.xw*)a, _Args_1, _Args_2, _Args_3);
		Module1.dxj(a, b, _Where, (std.yo*)((IntPtr)ptr + 16), ptr);
		return b;
	}

	internal static unsafe std.zp* dvt(std.zp* a, std._One_then_variadic_args_t tag, std.yf* _Val1, std._One_then_variadic_args_t* args, std.yq* alloc)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	/// <summary>
	/// Same build-then-insert sequence as dvg, for table type wz.
	/// </summary>
	internal static unsafe std.yu* dvv(std.wz* a, std.yu* b, std.wo _Where, std.piecewise_construct_t* _Args_1, std.aaj* _Args_2, std.wd* _Args_3)
	{
		std.yz* ptr = Module1.dxo((std.xx*)a, _Args_1, _Args_2, _Args_3);
		Module1.dxp(a, b, _Where, (std.yv*)((IntPtr)ptr + 16), ptr);
		return b;
	}

	internal static unsafe std.zr* dvy(std.zr* a, std._One_then_variadic_args_t tag, std.yf* _Val1, std._One_then_variadic_args_t* args, std.yx* alloc)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	/// <summary>
	/// Same build-then-insert sequence as dvg, for table type xa.
	/// </summary>
	internal static unsafe std.za* dwa(std.xa* a, std.za* b, std.wq _Where, std.piecewise_construct_t* _Args_1, std.aaj* _Args_2, std.wd* _Args_3)
	{
		std.zf* ptr = Module1.dxu((std.xy*)a, _Args_1, _Args_2, _Args_3);
		Module1.dxv(a, b, _Where, (std.zb*)((IntPtr)ptr + 16), ptr);
		return b;
	}

	internal static unsafe std.zt* dwd(std.zt* a, std._One_then_variadic_args_t tag, std.yf* _Val1, std._One_then_variadic_args_t* args, std.zd* alloc)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	/// <summary>
	/// Same lower-bound walk and node layout as dso, for table type wy; dtx wraps its result.
	/// </summary>
	internal static unsafe std.yt* dwf(std.wy* a, std.di* _Keyval)
	{
		std.yt* array = (std.yt*)(*(int*)a);
		std.yt* ptr = (std.yt*)(*(int*)((IntPtr)array + 4));
		bool _Iszero = *(sbyte*)((IntPtr)ptr + 13) != 0;
		if (!_Iszero)
		{
			for (;;)
			{
				bool flag = Module1.ddn((std.di*)((IntPtr)ptr + 16), _Keyval) < 0;
				bool flag2 = flag;
				if (flag2)
				{
					ptr = (std.yt*)(*(int*)((IntPtr)ptr + 8));
				}
				else
				{
					array = ptr;
					ptr = (std.yt*)(*(int*)ptr);
				}
				_Iszero = (*(sbyte*)((IntPtr)ptr + 13) != 0);
				if (_Iszero)
				{
					break;
				}
			}
		}
		return array;
	}

	internal static unsafe std.di* dwg(std.yo* _Val)
	{
		return (std.di*)_Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dwk(std.wy* a, std.di* _Left, std.di* _Right)
	{
		bool flag = Module1.ddn(_Left, _Right) < 0;
		bool flag2 = flag;
		bool result;
		if (flag2)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	internal static unsafe void dwn(std.wq* _First, std.wq* _Last, std.ck tag)
	{
	}

	internal static unsafe void dwo(std.wo* _First, std.wo* _Last, std.ck tag)
	{
	}

	internal static unsafe void dwp(std.wn* _First, std.wn* _Last, std.ck tag)
	{
	}

	internal static unsafe void dwq(std.wm* _First, std.wm* _Last, std.ck tag)
	{
	}

	internal static unsafe void dwr(std.wl* _First, std.wl* _Last, std.ck tag)
	{
	}

	internal static unsafe std.aaj* dws(std.aaj* a, std.di* _This_arg)
	{
		*(int*)a = (int)_This_arg;
		return a;
	}

	internal static unsafe std.piecewise_construct_t* dwt(std.piecewise_construct_t* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.aaj* dwu(std.aaj* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.wd* dwv(std.wd* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.xz* dwy(std.xz* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.xz* dwz(std.xz* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.zm* dxa(std.zm* a, std._One_then_variadic_args_t tag, std.yc* _Val1)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	/// <summary>
	/// Copies a node for table a through dze. The tags only select this overload and are not read.
	/// </summary>
	internal static unsafe std.ye* dxb(std.ww* a, std.ya* _Val, std.ww._Copy_tag copyTag, std.ck tag)
	{
		return Module1.dze((std.xu*)a, _Val);
	}

	internal static unsafe std.yg* dxe(std.yg* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.yg* dxf(std.yg* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.zo* dxg(std.zo* a, std._One_then_variadic_args_t tag, std.yk* _Val1)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.ym* dxh(std.wx* a, std.yh* _Val, std.wx._Copy_tag copyTag, std.ck tag)
	{
		return Module1.dzj((std.xv*)a, _Val);
	}

	internal static unsafe std.yn* dxk(std.yn* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.yn* dxl(std.yn* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.zq* dxm(std.zq* a, std._One_then_variadic_args_t tag, std.yq* _Val1)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.yt* dxn(std.wy* a, std.yo* _Val, std.wy._Copy_tag copyTag, std.ck tag)
	{
		return Module1.dzo((std.xw*)a, _Val);
	}

	internal static unsafe std.yu* dxq(std.yu* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.yu* dxr(std.yu* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.zs* dxs(std.zs* a, std._One_then_variadic_args_t tag, std.yx* _Val1)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.yz* dxt(std.wz* a, std.yv* _Val, std.wz._Copy_tag copyTag, std.ck tag)
	{
		return Module1.dzt((std.xx*)a, _Val);
	}

	internal static unsafe std.za* dxw(std.za* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.za* dxx(std.za* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.zu* dxy(std.zu* a, std._One_then_variadic_args_t tag, std.zd* _Val1)
	{
		*(int*)a = 0;
		*(uint*)((IntPtr)a + 4) = 0U;
		return a;
	}

	internal static unsafe std.zf* dxz(std.xa* a, std.zb* _Val, std.xa._Copy_tag copyTag, std.ck tag)
	{
		return Module1.dzy((std.xy*)a, _Val);
	}

	/// <summary>
	/// Constructs the iterator through dyu; dim below builds the null form directly.
	/// </summary>
	internal static unsafe std.wl* dya(std.wl* a)
	{
		Module1.dyu((std.xf*)a);
		return a;
	}

	/// <summary>
	/// A default iterator holds a null node pointer.
	/// </summary>
	internal static unsafe std.wl* dim(std.wl* a)
	{
		*(int*)a = 0;
		return a;
	}

	/// <summary>
	/// Releases _Pnode through dmp, viewing the table as its allocator type.
	/// </summary>
	internal static unsafe void dyb(std.xu* a, std.ye* _Pnode)
	{
		Module1.dmp((std.yc*)a, _Pnode);
	}

	internal static unsafe std.wm* dye(std.wm* a)
	{
		Module1.dyv((std.xe*)a);
		return a;
	}

	internal static unsafe std.wm* dit(std.wm* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static unsafe void dyf(std.xv* a, std.ym* _Pnode)
	{
		Module1.dmr((std.yk*)a, _Pnode);
	}

	internal static unsafe std.wn* dyi(std.wn* a)
	{
		Module1.dyw((std.xd*)a);
		return a;
	}

	internal static unsafe std.wn* dja(std.wn* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static unsafe void dyj(std.xw* a, std.yt* _Pnode)
	{
		Module1.dmt((std.yq*)a, _Pnode);
	}

	internal static unsafe std.wo* dym(std.wo* a)
	{
		Module1.dyx((std.xc*)a);
		return a;
	}

	internal static unsafe std.wo* djh(std.wo* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static unsafe void dyn(std.xx* a, std.yz* _Pnode)
	{
		Module1.dmv((std.yx*)a, _Pnode);
	}

	internal static unsafe std.wq* dyq(std.wq* a)
	{
		Module1.dyy((std.xb*)a);
		return a;
	}

	internal static unsafe std.wq* djo(std.wq* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static unsafe void dyr(std.xy* a, std.zf* _Pnode)
	{
		Module1.dmx((std.zd*)a, _Pnode);
	}

	internal static unsafe std.xf* djv(std.xf* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static unsafe std.xe* dkc(std.xe* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static unsafe std.xd* dkj(std.xd* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static unsafe std.xc* dkq(std.xc* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static unsafe std.xb* dkx(std.xb* a)
	{
		*(int*)a = 0;
		return a;
	}

	internal static unsafe std.aaj* dyz(std.aaj* a, std._Exact_args_t tag, std.di* _This_arg)
	{
		*(int*)a = (int)_This_arg;
		return a;
	}

	internal static unsafe std.ya* dzb(std.ya* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.yh* dzg(std.yh* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.yo* dzl(std.yo* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.yv* dzq(std.yv* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.zb* dzv(std.zb* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.xz* eaa(std.xz* a)
	{
		Module1.dyu((std.xf*)a);
		return a;
	}

	/// <summary>
	/// Returns the same fixed limit for every table and allocator type; the argument is not read.
	/// </summary>
	internal static unsafe uint eab(std.ww* a)
	{
		return 97612893U;
	}

	internal static unsafe std.yg* eac(std.yg* a)
	{
		Module1.dyv((std.xe*)a);
		return a;
	}

	internal static unsafe uint ead(std.wx* a)
	{
		return 97612893U;
	}

	internal static unsafe std.yn* eae(std.yn* a)
	{
		Module1.dyw((std.xd*)a);
		return a;
	}

	internal static unsafe uint eaf(std.wy* a)
	{
		return 97612893U;
	}

	internal static unsafe std.yu* eag(std.yu* a)
	{
		Module1.dyx((std.xc*)a);
		return a;
	}

	internal static unsafe uint eah(std.wz* a)
	{
		return 97612893U;
	}

	internal static unsafe std.za* eai(std.za* a)
	{
		Module1.dyy((std.xb*)a);
		return a;
	}

	internal static unsafe uint eaj(std.xa* a)
	{
		return 97612893U;
	}

	internal static unsafe uint eak(std.yc* unused)
	{
		return 97612893U;
	}

	internal static unsafe uint eal(std.yk* unused)
	{
		return 97612893U;
	}

	internal static unsafe uint eam(std.yq* unused)
	{
		return 97612893U;
	}

	internal static unsafe uint ean(std.yx* unused)
	{
		return 97612893U;
	}

	internal static unsafe uint eao(std.zd* unused)
	{
		return 97612893U;
	}

	internal static unsafe std.wd* eap(std.wd* a, std._Exact_args_t tag)
	{
		return a;
	}

	internal static unsafe std.aal* eaq(std.aal* a, std.di* _Arg)
	{
		*(int*)a = (int)_Arg;
		return a;
	}

	internal static unsafe std.ye* eas(std.ww* a, std.ye* _Node, std.ya* unused)
	{
		return _Node;
	}

	internal static unsafe std.ym* eav(std.wx* a, std.ym* _Node, std.yh* unused)
	{
		return _Node;
	}

	internal static unsafe std.yt* eay(std.wy* a, std.yt* _Node, std.yo* unused)
	{
		return _Node;
	}

	internal static unsafe std.yz* ebb(std.wz* a, std.yz* _Node, std.yv* unused)
	{
		return _Node;
	}

	internal static unsafe std.zf* ebe(std.xa* a, std.zf* _Node, std.zb* unused)
	{
		return _Node;
	}

	internal static unsafe std.aaj* ebq(std.aaj* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reverses dve, dws and dyz by returning the key pointer kept in the holder's first word.
	/// </summary>
	internal static unsafe std.di* ebr(std.aaj* _Tuple)
	{
		return (std.di*)(*(int*)_Tuple);
	}


    internal unsafe static DCCM.RESULT eif(string folder)
    {
        euf(folder);
        DCCM.RESULT result = DCCM.RESULT.SUCCESS;
        return result;
    }

    internal unsafe static std.eo* eig(std.eo* _Ostr, std.di* _Str)
    {
        sbyte* pointer;
        uint size = (uint)_Str->_Mysize;
        // Strings of 16 or more reserved chars live on the heap, so the first word holds a pointer
        // to the data; shorter strings are stored inline in the object itself.
        pointer = ((16u <= (uint)_Str->_Myres) ? ((sbyte*) * (int*)_Str) : ((sbyte*)_Str));
        return eii(_Ostr, pointer, size);
    }
}
