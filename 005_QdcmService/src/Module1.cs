/*
 * Holds the native runtime bindings, raw-layout string and allocation helpers, colour-calibration
 * arithmetic and module start-up and shut-down plumbing of the QDCM service module. Colour data
 * flows from raw XYZ measurements through Normalize, which writes (input level, relative
 * luminance) pairs into a NormalizedY array, and then into GenerateLUT, which inverts that curve
 * into a LUT_Entry table; InterpolateLUT and Convert_XYZ_To_Lab work on single values. The string
 * helpers read and write fixed byte offsets of a 24-byte string record, and aligned allocations
 * are paired with a release-side adjustment. Start-up and shut-down share static state: Initialize
 * records a failure message in a GCHandle before each phase, DomainUnload runs exit work once, and
 * _atexit_helper appends to an encoded function-pointer list under a reference-counted lock that
 * InitLock creates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using d;
using LANROREX;
using QDCMTYPES;
using QdcmService;
using std;

internal unsafe partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps each of these statics at one address for the life of the app
	/// domain, so native code holding their addresses keeps seeing the same storage; the Progress
	/// fields are only set back to NotStarted by the Reset methods below.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress initProgress1;

	/// <summary>
	/// Set to 1 by the first DomainUnload call that wins its Interlocked.Exchange, so later unload
	/// events skip the exit work; ResetExitStarted clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int exitStarted;

	[FixedAddressValueType]
	internal static Progress initProgress2;

	/// <summary>
	/// DomainUnload does nothing while this is 0; ResetModuleInitialized puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int moduleInitialized;

	[FixedAddressValueType]
	internal static Progress initProgress3;

	[FixedAddressValueType]
	internal static bool startupFlag;

	[FixedAddressValueType]
	internal static Progress initProgress4;

	/// <summary>
	/// End of the app-domain exit list, kept in EncodePointer form; it equals
	/// __onexitbegin_app_domain while the list is empty, and _atexit_helper advances it by one
	/// 4-byte slot per registration.
	/// </summary>
	[FixedAddressValueType]
	internal static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value for the lock object; GetLockHandle returns null while this is null, and
	/// SetLockObject clears it before handing the new object to acm.
	/// </summary>
	[FixedAddressValueType]
	internal static void* lockHandle;

	/// <summary>
	/// Number of InitLock callers not yet matched by ReleaseLock; AddLockRef restarts it at 0
	/// whenever it creates a new lock object.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Capacity of the app-domain exit list in entries, not bytes: 32 after _initatexit_app_domain,
	/// which allocates 128 bytes at 4 bytes per entry.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Encoded start of the app-domain exit list; _atexit_helper may move the block when it grows
	/// it and writes the new start back in encoded form.
	/// </summary>
	[FixedAddressValueType]
	internal static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// DecodePointer and EncodePointer convert the stored exit-list bounds to and from their
	/// encoded form; every read of those bounds decodes first and every write encodes.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern void* DecodePointer(void* _Ptr);
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* EncodePointer(void* _Ptr);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxDetectRethrow(void* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __CxxUnregisterExceptionObject(void* p0, int p1);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxRegisterExceptionObject(void* p0, void* p1);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo_noreturn();
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double pow(double p0, double p1);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __ExceptionPtrDestroy(void* p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void delete(void* p0, uint p1);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __ExceptionPtrCopy(void* p0, void* p1);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* @new(uint p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* memcpy(void* p0, void* p1, uint p2);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void DeleteSized(void* p0, uint p1);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __std_exception_destroy(__std_exception_data* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double exp(double p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double sqrt(double p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint strlen(sbyte* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double atan2(double p0, double p1);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double fabs(double p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void NativeCharFunction1(sbyte* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void NativeCharFunction2(sbyte* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double cos(double p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* memmove(void* p0, void* p1, uint p2);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double sin(double p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void DeleteArray(void* p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* NewArray(uint p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int fopen_s(_iobuf** p0, sbyte* p1, sbyte* p2);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int fclose(_iobuf* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint wcslen(char* p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void* _getFiberPtrId();
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();
	/// <summary>
	/// Placement form: nothing is allocated, and the caller's storage address is returned so the
	/// object is written straight into it, as ConstructPtr does.
	/// </summary>
	internal static void* @new(uint _Size, void* _Where)
	{
		var result = _Where;
		return result;
	}

	internal static void DestroyExceptionPtr(exception_ptr* self)
	{
		__ExceptionPtrDestroy(self);
	}

	/// <summary>
	/// Copies _Rhs into self through the runtime helper and returns self so assignments can chain.
	/// </summary>
	[SpecialName]
	internal static exception_ptr* AssignExceptionPtr(exception_ptr* self, exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(self, _Rhs);
		return self;
	}

	internal static int GetMaxInt()
	{
		var result = int.MaxValue;
		return result;
	}

	/// <summary>
	/// memcpy requires the two ranges not to overlap; MoveChars is the memmove counterpart for
	/// overlapping ranges.
	/// </summary>
	internal static sbyte* CopyChars(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		var result = (sbyte*)memcpy(_First1, _First2, _Count);
		return result;
	}

	internal static void AssignChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal static void OrphanAll(_Container_base0* self)
	{
	}

	/// <summary>
	/// Only the first 4-byte field of self is cleared; other is never read, so nothing is taken
	/// from it.
	/// </summary>
	[SpecialName]
	internal static _Container_base12* AssignContainerBase(_Container_base12* self, _Container_base12* other)
	{
		*(int*)self = 0;
		return self;
	}

	/// <summary>
	/// Both 4-byte fields of self are zeroed before wr runs with _Right, so self starts from zero
	/// whatever it held before.
	/// </summary>
	[SpecialName]
	internal static _Iterator_base12* CopyIteratorBase(_Iterator_base12* self, _Iterator_base12* _Right)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		wr(self, _Right);
		return self;
	}

	/// <summary>
	/// A null parent leaves self unchanged; otherwise the parent's first 4-byte field is copied
	/// into self's first field.
	/// </summary>
	internal static void AdoptContainer(_Iterator_base12* self, _Container_base12* _Parent)
	{
		if (_Parent == null)
		{
			return;
		}
		var value = *(int*)_Parent;
		*(int*)self = value;
	}

	/// <summary>
	/// Characters are single bytes (sbyte), so the byte count equals the character count.
	/// </summary>
	internal static uint CharsToBytes(uint _Count)
	{
		var result = _Count;
		return result;
	}

	internal static void* AllocateBytes(uint _Bytes)
	{
		var result = @new(_Bytes);
		return result;
	}

	/// <summary>
	/// Undoes AllocateAlignedBlock before release: it adds the 35 padding bytes back to the size,
	/// reads the raw block address stored just below the user pointer, and replaces *_Ptr with it.
	/// The gap between the user pointer and the raw block must be 4 to 35 bytes, the only range
	/// AllocateAlignedBlock produces; for example, user 0x1020 with stored 0x1004 gives 28 and
	/// passes, while any other gap calls _invalid_parameter_noinfo_noreturn.
	/// </summary>
	internal static void AdjustAlignedBlock(void** _Ptr, uint* _Bytes)
	{
		*(int*)_Bytes = *(int*)_Bytes + 35;
		var userPtr = (uint*)*_Ptr;
		var container = userPtr[-1];
		var offset = (uint)*_Ptr - container;
		if (offset < 4u || offset > 35u)
		{
			_invalid_parameter_noinfo_noreturn();
		}
		*_Ptr = (void*)container;
	}

	/// <summary>
	/// Each destructor in this chain forwards to its base's: ios_base.failure goes to system_error,
	/// then _System_error, then runtime_error, which ends in wg on the exception base; bad_cast
	/// goes straight to wg.
	/// </summary>
	internal static void DestroyRuntimeError(runtime_error* self)
	{
		wg((exception*)self);
	}

	internal static void DestroyBadCast(bad_cast* self)
	{
		wg((exception*)self);
	}

	internal static void DestroyInternalSystemError(_System_error* self)
	{
		DestroyRuntimeError((runtime_error*)self);
	}

	internal static void DestroySystemError(system_error* self)
	{
		DestroyInternalSystemError((_System_error*)self);
	}

	internal static void DestroyIosFailure(ios_base.failure* self)
	{
		DestroySystemError((system_error*)self);
	}

	/// <summary>
	/// Writes the three channel values as consecutive 4-byte ints at offsets 0, 4 and 8 and returns
	/// self for chaining.
	/// </summary>
	internal static RgbDepth* InitRgbDepth(RgbDepth* self, int rVal, int gVal, int bVal)
	{
		*(int*)self = rVal;
		*(int*)((nint)self + 4) = gVal;
		*(int*)((nint)self + 8) = bVal;
		return self;
	}

	/// <summary>
	/// Returns the character pointer of the string value inside cw, either inline or on the heap
	/// depending on capacity (see GetStringPtr).
	/// </summary>
	internal static sbyte* StringCStr(cw* self)
	{
		var result = GetStringPtr(GetStringValue((ej*)self));
		return result;
	}

	internal static void DestroyStringPair(ej* self)
	{
		DestroyStringValueHolder((en*)self);
	}

	internal static void DestroyStringValueHolder(en* self)
	{
		DestroyStringValue((er*)self);
	}

	internal static void DestroyStringValue(er* self)
	{
		DestroyStringBuffer((er._Bxty*)self);
	}

	internal static void DestroyStringBuffer(er._Bxty* self)
	{
	}

	/// <summary>
	/// The string record keeps its size at offset 16 and its capacity at offset 20. A capacity of
	/// 16 or more means the characters live on the heap and the first 4 bytes hold the pointer;
	/// otherwise up to 15 characters plus the terminator sit inline in the first 16 bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLargeString(er* self)
	{
		int result;
		if (16u <= *(uint*)((nint)self + 20))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}

		bool isLarge = (byte)result != 0;
		return isLarge;
	}

	/// <summary>
	/// For a small string the record itself is the character buffer; for a large one the buffer
	/// address is read from its first 4 bytes.
	/// </summary>
	internal static sbyte* GetStringPtr(er* self)
	{
		var ptr = (sbyte*)self;
		if (IsLargeString(self))
		{
			ptr = UnfancyPtr(*(sbyte**)self);
		}

		var result = ptr;
		return result;
	}

	internal static ev* CopyAllocator(ev* self, ev* _Al)
	{
		var result = self;
		return result;
	}

	internal static er* GetStringValue(ej* self)
	{
		var result = PairGetValue((en*)self);
		return result;
	}

	internal static er* GetStringValueMutable(ej* self)
	{
		var result = PairGetValueMutable((en*)self);
		return result;
	}

	internal static ev* GetAllocator(ej* self)
	{
		var result = PairGetAllocator((en*)self);
		return result;
	}

	internal static ev* GetAllocatorMutable(ej* self)
	{
		var result = PairGetAllocatorMutable((en*)self);
		return result;
	}

	internal static void OrphanStringIterators(ej* self)
	{
		OrphanAll((_Container_base0*)GetStringValueMutable(self));
	}

	/// <summary>
	/// Compares as unsigned values and returns _Left on a tie.
	/// </summary>
	internal static uint* MaxUintPtr(uint* _Left, uint* _Right)
	{
		uint* larger;
		if ((uint)(*(int*)_Left) < (uint)(*(int*)_Right))
		{
			larger = _Right;
		}
		else
		{
			larger = _Left;
		}

		var result = larger;
		return result;
	}

	/// <summary>
	/// Goes through AllocateBuffer, so 0 characters yields null and 4096 or more takes the aligned
	/// path.
	/// </summary>
	internal static sbyte* AllocateChars(ev* self, uint _Count)
	{
		var result = (sbyte*)AllocateBuffer(CharsToBytes(_Count));
		return result;
	}

	internal static void DeallocateChars(ev* self, sbyte* _Ptr, uint _Count)
	{
		yq(_Ptr, _Count);
	}

	/// <summary>
	/// Value and allocator both sit at the pair's own address, so each of these accessors is a
	/// plain pointer cast.
	/// </summary>
	internal static er* PairGetValue(en* self)
	{
		var result = (er*)self;
		return result;
	}

	internal static er* PairGetValueMutable(en* self)
	{
		var result = (er*)self;
		return result;
	}

	internal static ev* PairGetAllocator(en* self)
	{
		var result = (ev*)self;
		return result;
	}

	internal static ev* PairGetAllocatorMutable(en* self)
	{
		var result = (ev*)self;
		return result;
	}

	internal static uint MaxAllocSize(ev* allocator)
	{
		var result = uint.MaxValue;
		return result;
	}

	/// <summary>
	/// Compares as unsigned values and returns _Right only if it is strictly smaller, so ties give
	/// _Left.
	/// </summary>
	internal static uint* MinUintPtr(uint* _Left, uint* _Right)
	{
		uint* smaller;
		if ((uint)(*(int*)_Right) < (uint)(*(int*)_Left))
		{
			smaller = _Right;
		}
		else
		{
			smaller = _Left;
		}

		var result = smaller;
		return result;
	}

	internal static double PowUShort(double _Left, ushort _Right)
	{
		var result = pow(_Left, (double)_Right);
		return result;
	}

	internal static sbyte* UnfancyPtr(sbyte* _Ptr)
	{
		var result = _Ptr;
		return result;
	}

	internal static ej* ConstructStringWithAllocator(ej* self, ev* _Al)
	{
		var tag = default(_One_then_variadic_args_t);
		ConstructPairWithAllocator((en*)self, tag, ForwardAllocator(_Al));
		return self;
	}

	internal static sbyte** AddressOfPtr(sbyte** _Val)
	{
		var result = _Val;
		return result;
	}

	internal static void DestroyPtrNoOp(ev* allocator, sbyte** _Ptr)
	{
	}

	internal static void ConstructPtr(ev* allocator, sbyte** _Ptr, sbyte** value)
	{
		*(int*)@new(4u, _Ptr) = *(int*)ForwardPtr(value);
	}

	internal static void* AllocateBuffer(uint _Bytes)
	{
		void* result;
		if (_Bytes >= 4096u)
		{
			result = AllocateAlignedBlock(_Bytes);
		}
		else if (_Bytes != 0)
		{
			result = AllocateBytes(_Bytes);
		}
		else
		{
			result = null;
		}

		return result;
	}

	internal static er._Bxty* InitStringBuffer(er._Bxty* self)
	{
		return self;
	}

	internal static ev* ForwardAllocator(ev* _Arg)
	{
		var result = _Arg;
		return result;
	}

	internal static en* ConstructPairWithAllocator(en* self, _One_then_variadic_args_t tag, ev* _Val1)
	{
		ForwardAllocator(_Val1);
		ys((er*)self);
		return self;
	}

	internal static sbyte** ForwardPtr(sbyte** _Arg)
	{
		var result = _Arg;
		return result;
	}

	/// <summary>
	/// Over-allocates by 35 bytes, rounds (block + 35) down to a multiple of 32, and stores the raw
	/// block address in the 4 bytes just below the returned pointer. Rounding down from block + 35
	/// always leaves a gap of 4 to 35 bytes, which is room for that stored address. Example: raw
	/// 0x1004 gives 0x1027, rounded down to 0x1020, with 0x1004 written at 0x101C.
	/// </summary>
	internal static void* AllocateAlignedBlock(uint _Bytes)
	{
		uint block;
		uint blockSize = _Bytes + 35;
		// If adding 35 wrapped past uint.MaxValue, the sum is not larger than _Bytes; requesting
		// uint.MaxValue instead keeps the request from wrapping to a small size.
		if (blockSize <= _Bytes)
		{
			blockSize = uint.MaxValue;
		}

		block = (uint)AllocateBytes(blockSize);
		// A null block stops here through _invalid_parameter_noinfo_noreturn, instead of computing
		// an aligned address from 0.
		if (block == 0)
		{
			_invalid_parameter_noinfo_noreturn();
		}

		var ptr = (void*)((block + 35) & 0xFFFFFFE0u);
		*(int*)((nint)ptr - 4) = (int)block;
		var result = ptr;
		return result;
	}

	/// <summary>
	/// Forms ratio = (x - 0.3366) / (y - 0.1735) from the chromaticity and sums three decaying
	/// exponentials of it. Example: x = 0.3127 and y = 0.329 give a ratio of about -0.1537 and
	/// terms of about 7388.8, 61.8 and 0.0003, so -949.86 + 7450.6 truncates to 6500.
	/// </summary>
	internal static ushort CalculateColorTemperature(double x, double y)
	{
		var dx = 0.3127 - x;
		var dy = 0.329 - y;
		var xOffset = x - 0.3366;
		var yOffset = y - 0.1735;
		var ratio = xOffset / yOffset;
		var temperature = -949.86315 + 6253.80338 * exp(0.0 - ratio / 0.92159) + 28.70599 * exp(0.0 - ratio / 0.20039) + 4E-05 * exp(0.0 - ratio / 0.07125);
		// The double is truncated toward zero and then narrowed to 16 bits.
		var result = (ushort)(uint)temperature;
		return result;
	}

	/// <summary>
	/// Forwards with 0, 0 and false for the three trailing parameters of the full overload.
	/// </summary>
	internal static ushort CalculateLuminanceLoss(XYZ xyzMaxR, XYZ xyzMaxG, XYZ xyzMaxB, RgbScaleFactor scaleFactor)
	{
		var result = CalculateLuminanceLoss(xyzMaxR, xyzMaxG, xyzMaxB, scaleFactor, 0, 0, false);
		return result;
	}

	/// <summary>
	/// Layout: 16-bit colour temperature at offset 0, x at offset 8, y at offset 16.
	/// </summary>
	internal static WhitePoint* InitWhitePoint(WhitePoint* self, ushort colorTempVal, double xVal, double yVal)
	{
		*(ushort*)self = colorTempVal;
		*(double*)((nint)self + 8) = xVal;
		*(double*)((nint)self + 16) = yVal;
		return self;
	}

	/// <summary>
	/// Forwards with 0, 0 and false for the three trailing parameters of the full overload.
	/// </summary>
	internal static RgbScaleFactor CalculateScaleFactorForTargetWhitePoint(XYZ xyzMaxR, XYZ xyzMaxG, XYZ xyzMaxB, WhitePoint whitePoint)
	{
		var result = CalculateScaleFactorForTargetWhitePoint(xyzMaxR, xyzMaxG, xyzMaxB, whitePoint, 0, 0, false);
		return result;
	}

	/// <summary>
	/// Ties and NaN comparisons return _Left, since only a strict less-than picks _Right.
	/// </summary>
	internal static double* MaxDoublePtr(double* _Left, double* _Right)
	{
		double* result;
		if (*_Left < *_Right)
		{
			result = _Right;
		}
		else
		{
			result = _Left;
		}

		return result;
	}

	/// <summary>
	/// Squares by multiplication when the exponent is 2, and otherwise calls the double overload of
	/// pow.
	/// </summary>
	internal static double pow(double _Xx, int _Yx)
	{
		double result;
		if (_Yx == 2)
		{
			result = _Xx * _Xx;
		}
		else
		{
			result = pow(_Xx, (double)_Yx);
		}

		return result;
	}

	internal static uint StringLength(sbyte* _First)
	{
		var result = strlen(_First);
		return result;
	}

	/// <summary>
	/// memmove allows the ranges to overlap, unlike CopyChars.
	/// </summary>
	internal static sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		var result = (sbyte*)memmove(_First1, _First2, _Count);
		return result;
	}

	internal static uint ConvertSize(uint _Len)
	{
		var result = _Len;
		return result;
	}

	/// <summary>
	/// Interpolates linearly into LUT at a fractional index. x2 is clamped to the last index, lower
	/// is its integer part, and upper is the next index, or lower itself at the end. Example with
	/// LUT {0, 10, 20}: x2 = 1.25 gives 0.25 * (20 - 10) + 10 = 12.5, and x2 = 5 clamps to 2 and
	/// returns 20.
	/// </summary>
	internal static void InterpolateLUT(double x2, double* LUT, int LUT_Size, double* pResult)
	{
		if (x2 > LUT_Size - 1)
		{
			x2 = LUT_Size - 1;
		}

		var lower = (int)x2;
		int upper;
		if (lower < LUT_Size - 1)
		{
			upper = lower + 1;
		}
		else
		{
			upper = lower;
		}

		*pResult = (x2 - lower) * (LUT[upper] - LUT[lower]) + LUT[lower];
	}

	/// <summary>
	/// Converts XYZ to CIE L*a*b* against the reference white in refX, refY and refZ, and returns
	/// false without writing if any output pointer is null. L uses the cube-root form when Y is
	/// above 0.008856 of the white and the linear 903.3 slope below it, while a and b always use
	/// plain cube roots. Example: X, Y and Z equal to the reference white give L = 116 - 16 = 100,
	/// a = 0 and b = 0; Y = 0.005 gives L = 4.5165.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool Convert_XYZ_To_Lab(double X, double Y, double Z, double* pL, double* pa, double* pb)
	{
		var refZ = 1.08883;
		var refX = 0.95047;
		var refY = 1.0;
		bool result;
		if (pL == null || pa == null || pb == null)
		{
			result = false;
		}
		else
		{
			double lightness;
			if (Y / refY > 0.008856)
			{
				lightness = 116.0 * pow(Y / refY, 1.0 / 3.0) - 16.0;
			}
			else
			{
				lightness = 903.3 * (Y / refY);
			}

			var aValue = 500.0 * (pow(X / refX, 1.0 / 3.0) - pow(Y / refY, 1.0 / 3.0));
			var bValue = 200.0 * (pow(Y / refY, 1.0 / 3.0) - pow(Z / refZ, 1.0 / 3.0));
			var chroma = sqrt(aValue * aValue + bValue * bValue);
			*pL = lightness;
			*pa = aValue;
			*pb = bValue;
			result = true;
		}

		return result;
	}

	/// <summary>
	/// Creates four subfolders under path; Directory.CreateDirectory also creates missing parents
	/// and does nothing for folders that already exist, so repeated calls succeed.
	/// </summary>
	internal static void CreateCalibrationFolders(string path)
	{
		Directory.CreateDirectory(path + "\\" + "ColourCorrection");
		Directory.CreateDirectory(path + "\\" + "GammaValidation");
		Directory.CreateDirectory(path + "\\" + "ToneResponse");
		Directory.CreateDirectory(path + "\\" + "WhitePointCalibration");
	}

	/// <summary>
	/// Rejects null or empty names (checkEmpty is true, so the first test matches exactly when
	/// IsNullOrEmpty is true), names starting or ending with '.', and names containing any
	/// character from Path.GetInvalidFileNameChars. Example: "run1" passes, ".run1" and "run1."
	/// fail, and "a:b" fails on ':'.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNameValid(string name)
	{
		var checkEmpty = true;
		char[] invalidChars = null;
		string text = null;
		invalidChars = Path.GetInvalidFileNameChars();
		bool result;
		if (checkEmpty == string.IsNullOrEmpty(name))
		{
			result = false;
		}
		else if (name.StartsWith(".") || name.EndsWith("."))
		{
			result = false;
		}
		else
		{
			text = name;
			for (var i = 0; i < text.Length; i++)
			{
				var c = text[i];
				foreach (var invalidChar in invalidChars)
				{
					if (invalidChar == c)
					{
						return false;
					}
				}
			}

			result = true;
		}

		return result;
	}

	/// <summary>
	/// Frees with array delete the 20 buffers whose pointers sit at offsets 0 to 24 and 56 to 104
	/// of the context. The pointer fields keep their old values afterwards, so a context is
	/// released once and not used again.
	/// </summary>
	internal static void DeallocateContext(MemContext* pMemContext)
	{
		DeleteArray(*(void**)((nint)pMemContext + 56));
		DeleteArray(*(void**)((nint)pMemContext + 60));
		DeleteArray(*(void**)((nint)pMemContext + 64));
		DeleteArray(*(void**)((nint)pMemContext + 68));
		DeleteArray(*(void**)((nint)pMemContext + 72));
		DeleteArray(*(void**)((nint)pMemContext + 76));
		DeleteArray(*(void**)((nint)pMemContext + 12));
		DeleteArray(*(void**)((nint)pMemContext + 16));
		DeleteArray(*(void**)((nint)pMemContext + 20));
		DeleteArray(*(void**)((nint)pMemContext + 24));
		DeleteArray(*(void**)((nint)pMemContext + 88));
		DeleteArray(*(void**)((nint)pMemContext + 92));
		DeleteArray(*(void**)((nint)pMemContext + 96));
		DeleteArray(*(void**)((nint)pMemContext + 100));
		DeleteArray(*(void**)((nint)pMemContext + 104));
		DeleteArray(*(void**)pMemContext);
		DeleteArray(*(void**)((nint)pMemContext + 4));
		DeleteArray(*(void**)((nint)pMemContext + 8));
		DeleteArray(*(void**)((nint)pMemContext + 84));
		DeleteArray(*(void**)((nint)pMemContext + 80));
	}

	/// <summary>
	/// Measures _Ptr with strlen and hands the pointer and length to zf, so _Ptr must be
	/// null-terminated.
	/// </summary>
	internal static cw* AssignCString(cw* self, sbyte* _Ptr)
	{
		var result = zf(self, _Ptr, ConvertSize(StringLength(_Ptr)));
		return result;
	}

	/// <summary>
	/// Passes the source's stored size from offset 16 instead of scanning it for a terminator.
	/// </summary>
	internal static cw* AssignString(cw* self, cw* _Right)
	{
		var source = GetStringValue((ej*)_Right);
		var result = zf(self, GetStringPtr(source), *(uint*)((nint)source + 16));
		return result;
	}

	internal static sbyte* GetStringPtrMutable(er* self)
	{
		var ptr = (sbyte*)self;
		if (IsLargeString(self))
		{
			ptr = UnfancyPtr(*(sbyte**)self);
		}

		var result = ptr;
		return result;
	}

	internal static ej* ConstructEmptyString(ej* self)
	{
		var tag = default(_Zero_then_variadic_args_t);
		ConstructPairDefault((en*)self, tag);
		return self;
	}

	/// <summary>
	/// Moves a heap-held string back into the inline buffer. It copies size + 1 bytes (text plus
	/// terminator) into the record's first 16 bytes, frees the heap block of capacity + 1 bytes,
	/// and sets capacity to 15 so IsLargeString turns false. Because only 16 inline bytes exist,
	/// the size must be 15 or less before the call.
	/// </summary>
	internal static void BecomeSmall(cw* self)
	{
		var value = GetStringValueMutable((ej*)self);
		OrphanAll((_Container_base0*)value);
		ev* allocator;
		// The heap pointer is saved first because the inline copy overwrites the same first bytes
		// of the record that hold it.
		var heapPtr = *(sbyte**)value;
		allocator = GetAllocatorMutable((ej*)self);
		DestroyPtrNoOp(allocator, AddressOfPtr((sbyte**)value));
		CopyChars((sbyte*)value, UnfancyPtr(heapPtr), *(uint*)((nint)value + 16) + 1);
		DeallocateChars(allocator, heapPtr, *(uint*)((nint)value + 20) + 1);
		*(int*)((nint)value + 20) = 15;
	}

	internal static uint StringSize(cw* self)
	{
		var result = (uint)(*(int*)((nint)GetStringValue((ej*)self) + 16));
		return result;
	}

	internal static cw* AppendCString(cw* self, sbyte* _Ptr)
	{
		var result = zk(self, _Ptr, ConvertSize(StringLength(_Ptr)));
		return result;
	}

	internal static cw* AssignFromString(cw* self, cw* _Right)
	{
		var result = AssignString(self, _Right);
		return result;
	}

	/// <summary>
	/// Takes over _Right's whole 24-byte record by raw copy, heap pointer included, and then calls
	/// zh on _Right; self's previous contents are overwritten without being released here.
	/// </summary>
	internal static void MoveStringContents(cw* self, cw* _Right, bk tag)
	{
		var rightValue = GetStringValueMutable((ej*)_Right);
		var destination = (byte*)AddressOfValue(GetStringValueMutable((ej*)self));
		var source = (byte*)AddressOfValue(rightValue);
		memcpy(destination, source, 24u);
		zh(_Right);
	}

	/// <summary>
	/// Allows _Off up to and including the size: with size 5, offset 5 passes and offset 6 calls
	/// zq.
	/// </summary>
	internal static void CheckOffset(er* self, uint _Off)
	{
		if (*(uint*)((nint)self + 16) < _Off)
		{
			zq();
		}
	}

	internal static ev* ForwardAllocatorRef(ev* _Arg)
	{
		var result = _Arg;
		return result;
	}

	internal static cw* ForwardString(cw* _Arg)
	{
		var result = _Arg;
		return result;
	}

	/// <summary>
	/// InitAllocator only returns self, so construction comes down to ys on the value part.
	/// </summary>
	internal static en* ConstructPairDefault(en* self, _Zero_then_variadic_args_t tag)
	{
		InitAllocator((ev*)self);
		ys((er*)self);
		return self;
	}

	internal static er* AddressOfValue(er* _Val)
	{
		var result = _Val;
		return result;
	}

	/// <summary>
	/// Copies old size + 1 bytes so the terminator moves with the text.
	/// </summary>
	internal static void CopyOnReallocate(ab.__l11.jg* tag, sbyte* _New_ptr, sbyte* _Old_ptr, uint _Old_size)
	{
		CopyChars(_New_ptr, _Old_ptr, _Old_size + 1);
	}

	internal static uint StringCapacity(cw* self)
	{
		var result = (uint)(*(int*)((nint)GetStringValue((ej*)self) + 20));
		return result;
	}

	internal static cw* InsertString(cw* self, uint _Off, cw* _Right)
	{
		var source = GetStringValue((ej*)_Right);
		var result = aad(self, _Off, GetStringPtr(source), *(uint*)((nint)source + 16));
		return result;
	}

	internal static cw* AssignFromCString(cw* self, sbyte* _Ptr)
	{
		var result = AssignCString(self, _Ptr);
		return result;
	}

	internal static ev* InitAllocator(ev* self)
	{
		return self;
	}

	/// <summary>
	/// Builds the new buffer in three copies: the first _Off old bytes, then the _Count inserted
	/// bytes, then the rest of the old text plus its terminator. Example: old "abcd" (size 4), _Off
	/// 1, inserting "XY" gives "a" + "XY" + "bcd\0" (4 - 1 + 1 = 4 bytes), that is "aXYbcd".
	/// </summary>
	internal static void InsertOnReallocate(u.__l2.jh* tag, sbyte* _New_ptr, sbyte* _Old_ptr, uint _Old_size, uint _Off, sbyte* _Ptr, uint _Count)
	{
		CopyChars(_New_ptr, _Old_ptr, _Off);
		CopyChars(_New_ptr + (int)_Off, _Ptr, _Count);
		CopyChars(_New_ptr + (int)_Off + (int)_Count, _Old_ptr + (int)_Off, _Old_size - _Off + 1);
	}

	/// <summary>
	/// Turns a ramp of RGB_ColourDepth measurements into (level, relative luminance) pairs in
	/// pNormalizedY, 16 bytes each. Each measurement record is 40 bytes, with X, Y and Z as doubles
	/// at offsets 16, 24 and 32. Returns 0 if the scratch array cannot be allocated or the peak
	/// luminance is exactly 0, and 1 after filling every pair.
	/// </summary>
	internal static int Normalize(MemContext* pCtx, RgbXyzConversCoeffs* rCoeffs, XYZ_Measurement* pMeasurement, int RGB_ColourDepth, NormalizedY* pNormalizedY, [MarshalAs(UnmanagedType.U1)] bool bPR655_Data, Gamut ColourGamut)
	{
		var luminanceCoeffs = (double*)((nint)rCoeffs + 96);
		var count = RGB_ColourDepth;
		uint byteCount;
		// 536870911 is the largest count whose 8-byte-per-element size still fits in 32 bits.
		// Larger counts, and negative ones that become huge when cast to uint, request
		// uint.MaxValue, so the byte count cannot wrap to a small buffer.
		if ((uint)count <= 536870911u)
		{
			byteCount = (uint)(count * 8);
		}
		else
		{
			byteCount = uint.MaxValue;
		}

		var luminance = (double*)NewArray(byteCount);
		if (luminance == null)
		{
			return 0;
		}

		// Starts at -1000, so any sample above that replaces it as the running peak.
		var maxLuminance = -1000.0;
		int result;
		double value;
		if (!bPR655_Data)
		{
			for (var i = 0; i < RGB_ColourDepth; i++)
			{
				var measurement = (byte*)pMeasurement + i * 40;
				var measuredX = *(double*)(measurement + 16);
				var measuredY = *(double*)(measurement + 24);
				var measuredZ = *(double*)(measurement + 32);
				// Luminance is the dot product of the three coefficients stored at offset 96 of
				// rCoeffs with the measured X, Y and Z.
				value = luminanceCoeffs[0] * measuredX + luminanceCoeffs[1] * measuredY + luminanceCoeffs[2] * measuredZ;
				if (maxLuminance < value)
				{
					maxLuminance = value;
				}

				luminance[i] = value;
			}
		}
		else
		{
			// With bPR655_Data set, the measured Y at offset 24 is used directly as luminance,
			// without the coefficients.
			for (var j = 0; j < RGB_ColourDepth; j++)
			{
				var measurement = (byte*)pMeasurement + j * 40;
				value = *(double*)(measurement + 24);
				if (maxLuminance < value)
				{
					maxLuminance = value;
				}

				luminance[j] = value;
			}
		}

		// Dividing by the peak maps the brightest sample to 1.0. A zero peak would divide by zero,
		// so that case frees the array and returns 0 without touching pNormalizedY.
		if (maxLuminance != 0.0)
		{
			for (var k = 0; k < RGB_ColourDepth; k++)
			{
				luminance[k] = luminance[k] / maxLuminance;
				// Level k of N maps to k / (N - 1), so N = 3 gives the levels 0, 0.5 and 1.0, each
				// stored beside its luminance divided by the peak.
				var rgb = (double)k * (1.0 / (RGB_ColourDepth - 1));
				*(double*)((byte*)pNormalizedY + k * 16) = rgb;
				*(double*)((byte*)pNormalizedY + k * 16 + 8) = luminance[k];
			}
		}
		else
		{
			DeleteArray(luminance);
			result = 0;
			return result;
		}

		DeleteArray(luminance);
		result = 1;
		return result;
	}

	/// <summary>
	/// Inverts the normalised response: for each of LUT_ColourDepth evenly spaced target
	/// luminances, it finds the input level that produces it by interpolating linearly between
	/// neighbouring measured points. Output entries are 16 bytes, with the index as an int at
	/// offset 0 and the level as a double at offset 8. Example with measured (level, Y) pairs (0,
	/// 0), (0.5, 0.2) and (1, 1) and five entries: target 0.25 lies between the last two points,
	/// the slope is (1 - 0.5) / (1 - 0.2) = 0.625, and the level is 0.625 * 0.25 + (0.5 - 0.625 *
	/// 0.2) = 0.53125.
	/// </summary>
	internal static void GenerateLUT(NormalizedY* pNormalizedY, LUT_Entry* pLUT_Out, int LUT_ColourDepth, int RGB_ColourDepth, [MarshalAs(UnmanagedType.U1)] bool bBlackOffsetApplied)
	{
		var startIndex = default(int);
		var firstSegment = default(int);
		var blackOffsetFlag = true;
		var rgbCount = RGB_ColourDepth;
		uint rgbBytes;
		// The same 32-bit size guard as in Normalize, repeated for each of the four scratch
		// arrays.
		if ((uint)rgbCount <= 536870911u)
		{
			rgbBytes = (uint)(rgbCount * 8);
		}
		else
		{
			rgbBytes = uint.MaxValue;
		}

		var measuredY = (double*)NewArray(rgbBytes);
		var rgbCount2 = RGB_ColourDepth;
		uint rgbBytes2;
		if ((uint)rgbCount2 <= 536870911u)
		{
			rgbBytes2 = (uint)(rgbCount2 * 8);
		}
		else
		{
			rgbBytes2 = uint.MaxValue;
		}

		var measuredRgb = (double*)NewArray(rgbBytes2);
		var lutCount = LUT_ColourDepth;
		uint lutBytes;
		if ((uint)lutCount <= 536870911u)
		{
			lutBytes = (uint)(lutCount * 8);
		}
		else
		{
			lutBytes = uint.MaxValue;
		}

		var targetY = (double*)NewArray(lutBytes);
		var lutCount2 = LUT_ColourDepth;
		uint lutBytes2;
		if ((uint)lutCount2 <= 536870911u)
		{
			lutBytes2 = (uint)(lutCount2 * 8);
		}
		else
		{
			lutBytes2 = uint.MaxValue;
		}

		var lutOutput = (double*)NewArray(lutBytes2);
		for (var i = 0; i < RGB_ColourDepth; i++)
		{
			var rgb = *(double*)((byte*)pNormalizedY + i * 16);
			var y = *(double*)((byte*)pNormalizedY + i * 16 + 8);
			measuredY[i] = y;
			measuredRgb[i] = rgb;
		}

		// With the black offset applied, only entry 0 is pinned to 0 and interpolation starts at
		// entry 1.
		if (bBlackOffsetApplied == blackOffsetFlag)
		{
			var index = 0;
			targetY[index] = 0.0;
			lutOutput[index] = 0.0;
			*(int*)((byte*)pLUT_Out + index * 16) = index;
			*(double*)((byte*)pLUT_Out + index * 16 + 8) = lutOutput[index];
			startIndex = 1;
			firstSegment = 1;
		}
		else
		{
			// Otherwise every target at or below the darkest measured luminance maps to 0, and
			// interpolation starts at the first target above it. In the example above measuredY[0]
			// is 0, so entry 0 gets 0 and the search starts at entry 1.
			for (var j = 0; j < LUT_ColourDepth; j++)
			{
				if (measuredY[0] < j * (1.0 / (LUT_ColourDepth - 1)))
				{
					startIndex = j;
					firstSegment = 1;
					break;
				}

				targetY[j] = j * (1.0 / (LUT_ColourDepth - 1));
				lutOutput[j] = 0.0;
				*(int*)((byte*)pLUT_Out + j * 16) = j;
				*(double*)((byte*)pLUT_Out + j * 16 + 8) = lutOutput[j];
			}
		}

		for (var k = startIndex; k < LUT_ColourDepth; k++)
		{
			targetY[k] = k * (1.0 / (LUT_ColourDepth - 1));
			// Picks the first measured point whose luminance exceeds the target and interpolates
			// between it and the point before it; if the target is not below any measured
			// luminance, this loop does not set lutOutput[k].
			for (var l = firstSegment; l < RGB_ColourDepth; l++)
			{
				if (targetY[k] < measuredY[l])
				{
					var lowerY = measuredY[l - 1];
					var lowerRgb = measuredRgb[l - 1];
					var upperY = measuredY[l];
					var upperRgb = measuredRgb[l];
					var slope = (upperRgb - lowerRgb) / (upperY - lowerY);
					var output = slope * targetY[k] + (lowerRgb - slope * lowerY);
					lutOutput[k] = output;
					break;
				}
			}

			// Once the peak is normalised to 1.0, the last target of 1.0 finds no measured point
			// strictly above it, so it is set to 1.0 here; in the example, entry 4 gets its 1.0
			// this way.
			if (targetY[LUT_ColourDepth - 1] == 1.0 && k == LUT_ColourDepth - 1)
			{
				targetY[k] = 1.0;
				lutOutput[k] = 1.0;
			}

			*(int*)((byte*)pLUT_Out + k * 16) = k;
			*(double*)((byte*)pLUT_Out + k * 16 + 8) = lutOutput[k];
		}

		DeleteArray(measuredY);
		DeleteArray(measuredRgb);
		DeleteArray(targetY);
		DeleteArray(lutOutput);
	}

	/// <summary>
	/// Used when cleanup after a load failure throws again; the thrown exception carries both the
	/// first and the second exception.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Rebuilds a managed Guid from the native 16-byte layout: one 4-byte field, two 2-byte fields,
	/// then eight single bytes.
	/// </summary>
	[SecuritySafeCritical]
	internal static Guid ToGuid(_GUID* guid)
	{
		var result = new Guid((uint)*(int*)guid, *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		int result;
		if (__scrt_native_dllmain_reason > 1u)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}

		return result != 0;
	}

	[SecuritySafeCritical]
	internal static int NoOpCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsNativeInitialization()
	{
		int result;
		if ((abe() && !vi) || (abf() && !vp && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}

		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetInitFlag()
	{
		var result = vg;
		return result;
	}

	/// <summary>
	/// ResetExitStarted re-arms DomainUnload's once-only check, while clearing moduleInitialized
	/// makes DomainUnload do nothing.
	/// </summary>
	internal static void ResetModuleInitialized()
	{
		moduleInitialized = 0;
	}

	internal static void ResetExitStarted()
	{
		exitStarted = 0;
	}

	internal static void ResetStartupFlag()
	{
		startupFlag = false;
	}

	internal static void ResetInitProgress4()
	{
		initProgress4 = Progress.NotStarted;
	}

	internal static void ResetInitProgress3()
	{
		initProgress3 = Progress.NotStarted;
	}

	internal static void ResetInitProgress1()
	{
		initProgress1 = Progress.NotStarted;
	}

	internal static void ResetInitProgress2()
	{
		initProgress2 = Progress.NotStarted;
	}

	/// <summary>
	/// Sets the failure message before calling abi, so a failure in this phase is reported with
	/// this text through GetHandleString in Initialize's catch.
	/// </summary>
	[SecuritySafeCritical]
	internal static void InitializeDefaultDomain(LanguageSupport* self)
	{
		SetHandleString((kv*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		abi();
	}

	/// <summary>
	/// Same pattern: the message is set before DomainUnload is registered with the module
	/// uninitializer.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void RegisterUnloadHandler(LanguageSupport* self)
	{
		SetHandleString((kv*)self, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Clears vi and vp; _cexit runs and the native startup state returns to uninitialized only
	/// when vm is set, and vm is then cleared.
	/// </summary>
	[SecurityCritical]
	internal static int ExitCallback(void* cookie)
	{
		_exit_callback();
		vi = false;
		if (vm)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			vm = false;
		}

		vp = false;
		return 0;
	}

	/// <summary>
	/// Runs the exit work at most once. It needs moduleInitialized to be set, and the
	/// Interlocked.Exchange lets only the first caller through even if several unload events race.
	/// The count vj is decremented before RunAppExitCallback, and abz runs only when that decrement
	/// reaches 0.
	/// </summary>
	[PrePrepareMethod]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object sender, EventArgs e)
	{
		if (moduleInitialized != 0 && Interlocked.Exchange(ref exitStarted, 1) == 0)
		{
			var lastReference = Interlocked.Decrement(ref vj) == 0;
			RunAppExitCallback();
			if (lastReference)
			{
				abz();
			}
		}
	}

	/// <summary>
	/// After a load failure, undoes the vj increment from Initialize and runs the same exit
	/// callback as DomainUnload; any exception thrown here is rethrown wrapped together with
	/// innerException.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void Cleanup(LanguageSupport* self, Exception innerException)
	{
		try
		{
			var lastReference = Interlocked.Decrement(ref vj) == 0;
			RunAppExitCallback();
			if (lastReference)
			{
				abz();
			}
		}
		catch (Exception ex)
		{
			ThrowNestedModuleLoadException(innerException, ex);
		}
	}

	[SecurityCritical]
	internal static LanguageSupport* ConstructLanguageSupport(LanguageSupport* self)
	{
		AllocHandle((kv*)self);
		return self;
	}

	[SecurityCritical]
	internal static void DestroyLanguageSupport(LanguageSupport* self)
	{
		FreeHandle((kv*)self);
	}

	/// <summary>
	/// Sets the generic failure message, then increments vj inside the finally of an empty try in a
	/// constrained region, so an asynchronous abort cannot separate the increment from the
	/// incremented flag. On any exception from abw, Cleanup runs only if the increment happened,
	/// and a ModuleLoadException is thrown carrying whichever message was set last.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void Initialize(LanguageSupport* self)
	{
		var incremented = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleString((kv*)self, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref vj);
				incremented = true;
			}

			abw(self);
		}
		catch (Exception ex)
		{
			if (incremented)
			{
				Cleanup(self, ex);
			}

			ThrowModuleLoadException(GetHandleString((kv*)self), ex);
		}
	}

	/// <summary>
	/// The first 4 bytes of the kv record hold a GCHandle value created by AllocHandle, whose
	/// target is read back as a string; AllocHandle must have run first.
	/// </summary>
	[SecuritySafeCritical]
	internal static string GetHandleString(kv* self)
	{
		var value = new IntPtr(*(int*)self);
		var gCHandle = (GCHandle)value;
		return (string)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static kv* SetHandleString(kv* self, string t)
	{
		var value = new IntPtr(*(int*)self);
		var gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return self;
	}

	/// <summary>
	/// Frees the handle and zeroes the stored value; the other handle methods must not be used on
	/// this record afterwards.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeHandle(kv* self)
	{
		var value = new IntPtr(*(int*)self);
		var gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Allocates a normal handle with a null target and stores it as a 32-bit value in the first 4
	/// bytes, so SetHandleString can fill the target later.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static kv* AllocHandle(kv* self)
	{
		var handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void __ehvec_dtor(void* ptr, uint size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (uint)count, destructor);
	}

	/// <summary>
	/// Rebuilds the GCHandle from the stored raw pointer and returns it boxed, or returns null when
	/// nothing is stored.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			var value = new IntPtr(lockHandle);
			var target = GCHandle.FromIntPtr(value);
			return (ValueType)target;
		}

		return null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void SetLockObject(object value)
	{
		lockHandle = null;
		acm(value);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasLock()
	{
		int result;
		if (acn() == null)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}

		return (byte)result != 0;
	}

	/// <summary>
	/// Creates the lock object lazily: when no lock object exists, a new one is set and the count
	/// restarts at 0 before it is incremented to 1.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockRef()
	{
		if (!HasLock())
		{
			SetLockObject(new object());
			lockRefCount = 0;
		}

		lockRefCount++;
	}

	/// <summary>
	/// aco runs when the count drops to 0, so every InitLock must be matched by exactly one
	/// ReleaseLock.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLockRef()
	{
		lockRefCount--;
		if (lockRefCount == 0)
		{
			aco();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(acn());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock()
	{
		Monitor.Exit(acn());
	}

	/// <summary>
	/// Returns false without blocking when no lock object exists, so _atexit_helper then returns -1
	/// instead of touching the list without the lock.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		var result = false;
		if (HasLock())
		{
			EnterLock();
			result = true;
		}

		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		var result = false;
		if (HasLock())
		{
			ExitLock();
			result = true;
		}

		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitLock()
	{
		AddLockRef();
		return HasLock();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLock()
	{
		ReleaseLockRef();
	}

	/// <summary>
	/// Appends func to an exit list whose begin and end are stored encoded and whose capacity
	/// *__pexit_list_size counts 4-byte entries. Returns 0 after storing func, and -1 when func is
	/// null, no lock object exists, or memory runs out.
	/// </summary>
	[SecurityCritical]
	internal static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		var lockTaken = true;
		if (func == null)
		{
			return -1;
		}

		delegate*<void> registered = null;
		if (TryEnterLock() == lockTaken)
		{
			try
			{
				try
				{
					var begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
					var end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
					var usedBytes = (int)((nint)end - (nint)begin);
					// Grows once the used entry count reaches the capacity: with capacity 32, 31
					// stored entries still leave the last slot free, while 32 stored entries
					// trigger growth.
					if (*__pexit_list_size - 1 < (uint)usedBytes >> 2)
					{
						try
						{
							// Growth doubles the block but adds at most 2048 bytes (512 entries):
							// 32 entries in 128 bytes become 64 entries in 256 bytes, while 1024
							// entries in 4096 bytes become 1536 entries in 6144 bytes.
							var currentBytes = *__pexit_list_size * 4;
							uint growBytes;
							if (currentBytes < 2048u)
							{
								growBytes = currentBytes;
							}
							else
							{
								growBytes = 2048u;
							}

							var size = new IntPtr((int)(currentBytes + growBytes));
							var block = Marshal.ReAllocHGlobal(new IntPtr(begin), size);
							end = (delegate*<void>*)((nint)block.ToPointer() + usedBytes);
							begin = (delegate*<void>*)block.ToPointer();
							var count = *__pexit_list_size;
							uint growCount;
							if (512u < count)
							{
								growCount = 512u;
							}
							else
							{
								growCount = count;
							}

							*__pexit_list_size = count + growCount;
						}
						catch (OutOfMemoryException)
						{
							// If doubling runs out of memory, the fallback adds room for just 2
							// entries (8 bytes), and end is shifted by the block's move so the
							// used count is kept.
							var size = new IntPtr((int)(*__pexit_list_size * 4 + 8));
							var block = Marshal.ReAllocHGlobal(new IntPtr(begin), size);
							end = (delegate*<void>*)((nint)block.ToPointer() - (nint)begin + (nint)end);
							begin = (delegate*<void>*)block.ToPointer();
							*__pexit_list_size += 2;
						}
					}

					*end = func;
					end++;
					// registered is set only after func is written, so an OutOfMemoryException
					// earlier leaves it null and the method returns -1 once the finally has
					// released the lock.
					registered = func;
					*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
					*__ponexitend_e = (delegate*<void>*)EncodePointer(end);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				TryExitLock();
			}

			if (registered != null)
			{
				return 0;
			}
		}

		return -1;
	}

	/// <summary>
	/// Performs the same setup as _initatexit_app_domain, a 128-byte block for 32 entries with
	/// encoded begin and end, but stores it in vz, wd and wa; it returns 1 only when the lock
	/// exists, while the app-domain version always returns 1.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static int _initatexit_m()
	{
		var lockTaken = true;
		var result = 0;
		if (InitLock() == lockTaken)
		{
			var intPtr = Marshal.AllocHGlobal(128);
			vz = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			wd = vz;
			wa = 32u;
			result = 1;
		}

		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static int _initatexit_app_domain()
	{
		var lockTaken = true;
		if (InitLock() == lockTaken)
		{
			var intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}

		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		var result = typeof(ThisModule).Module.ModuleHandle;
		return result;
	}

	/// <summary>
	/// Treats the value of methodToken as a metadata method token of this module, resolves it
	/// through the module handle, and returns that method's native entry point.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		var functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
