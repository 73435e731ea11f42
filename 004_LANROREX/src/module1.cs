/*
 * Declares, for a mixed managed and native program, the static state used while the module starts
 * up and shuts down, and the entry points through which managed code calls native code. The fields
 * hold start-up progress markers, the application-domain exit list and a lock with its reference
 * count, and the native side can reach them by address. Every method here is extern, with no
 * managed body. Most are P/Invoke imports; the few marked only with MethodImplOptions.Unmanaged
 * are bound to unmanaged code inside the same image. Together they cover C runtime memory, strings
 * and files, C++ exception and stream support, Win32 serial, console and COM calls, and Winsock.
 * Where a library needs an order of calls, for example WSAStartup before any socket call, that
 * order is kept by the callers of these declarations.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

internal partial class Module1
{
  /// <summary>
  /// FixedAddressValueType pins this static at one address for its lifetime, so native code that
  /// has taken the address never sees the field move. The same reason holds for every field below.
  /// It records how far the vtable set-up phase has progressed, as an f.Progress value.
  /// </summary>
  [FixedAddressValueType]
  internal static f.Progress InitializedVtables;
  /// <summary>
  /// A plain int flag kept next to the Progress markers. Because it is pinned, it can be read or
  /// written through a raw pointer as well as by name.
  /// </summary>
  [FixedAddressValueType]
  internal static int Initialized;
  /// <summary>
  /// Records progress of the native initialization phase. It is kept apart from InitializedVtables
  /// so each phase can be checked on its own.
  /// </summary>
  [FixedAddressValueType]
  internal static f.Progress InitializedNative;
  /// <summary>
  /// Integer counterpart used on the shutdown side. Like every field here it has a fixed address,
  /// so native teardown code can update it directly.
  /// </summary>
  [FixedAddressValueType]
  internal static int Uninitialized;
  /// <summary>
  /// Progress of the once-per-process start-up phase. It is distinct from InitializedPerAppDomain,
  /// which tracks the per-domain phase.
  /// </summary>
  [FixedAddressValueType]
  internal static f.Progress InitializedPerProcess;
  /// <summary>
  /// True when the current application domain is the default one. Code can branch on this when a
  /// step should run only once for the process rather than once per domain.
  /// </summary>
  [FixedAddressValueType]
  internal static bool IsDefaultDomain;
  /// <summary>
  /// Progress of the per-application-domain start-up phase.
  /// </summary>
  [FixedAddressValueType]
  internal static f.Progress InitializedPerAppDomain;
  /// <summary>
  /// Together with __onexitbegin_app_domain this bounds an array of parameterless function
  /// pointers, held as delegate*&lt;void&gt; entries. Any code that fills or walks the array must
  /// use the same convention as the others for whether entries are stored raw or passed through
  /// EncodePointer.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe delegate*<void>* __onexitend_app_domain;
  /// <summary>
  /// Opaque native lock object guarding the exit list. It is a void* so only native code interprets
  /// it, and the fixed address lets native code keep pointers to the field itself.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe void* atExitLock;
  /// <summary>
  /// Reference count kept beside atExitLock. Acquires and releases must balance so the count
  /// returns to its starting value when all users are done.
  /// </summary>
  [FixedAddressValueType]
  internal static int atExitLockRefCount;
  /// <summary>
  /// Capacity of the exit-list array, counted in entries. It is unsigned, so a size of zero means
  /// an empty list rather than an error value.
  /// </summary>
  [FixedAddressValueType]
  internal static uint __exit_list_size_app_domain;
  /// <summary>
  /// Start of the exit-list array. Valid entries lie from here up to __onexitend_app_domain, so the
  /// entry count is the end pointer minus this pointer.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe delegate*<void>* __onexitbegin_app_domain;

  /// <summary>
  /// Win32 call that reverses EncodePointer. It only gives back the original value for pointers
  /// encoded in the same process. The reliability contract promises no state corruption and
  /// success, which allows the call inside constrained execution regions.
  /// </summary>
  [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
  [SuppressUnmanagedCodeSecurity]
  [SecurityCritical]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  public static extern unsafe void* DecodePointer(void* _Ptr);

  /// <summary>
  /// Win32 call that scrambles a pointer with a per-process secret, so a pointer stored in memory
  /// cannot be used directly. The result must go through DecodePointer before it is dereferenced or
  /// called.
  /// </summary>
  [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
  [SecurityCritical]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* EncodePointer(void* _Ptr);

  /// <summary>
  /// C runtime routine that reports an invalid parameter and ends the process. Callers reach it
  /// only on an argument check that failed, and nothing after the call runs.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void _invalid_parameter_noinfo_noreturn();

  /// <summary>
  /// Releases the native storage behind an exception-pointer object. It must be called once for
  /// each object that was created or copied into.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void __ExceptionPtrDestroy(void* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void delete(void* p0, uint p1);

  /// <summary>
  /// Copies a __std_exception_data record. Unlike __ExceptionPtrCopy, the source is p0 and the
  /// destination is p1, so swapping the arguments would overwrite the source. Each destination
  /// filled this way needs a matching __std_exception_destroy.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

  /// <summary>
  /// Copies an exception-pointer object with destination first: p0 receives and p1 is read. The
  /// argument order is the reverse of __std_exception_copy.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void __ExceptionPtrCopy(void* p0, void* p1);

  /// <summary>
  /// Native scalar allocation. The @ only lets the C# keyword be used as a name. The size is a
  /// 32-bit uint, so requests of 4 GiB or more cannot be expressed. Free the block with delete,
  /// never with deleteArray or free.
  /// </summary>
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void* @new(uint p0);

  /// <summary>
  /// Sized array delete. It pairs with newArray, and p1 must be the byte size that was allocated.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  internal static extern unsafe void deleteArray(void* p0, uint p1);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void __std_exception_destroy(__std_exception_data* p0);

  /// <summary>
  /// Native array allocation with a 32-bit byte count. The result must be released with one of the
  /// deleteArray overloads.
  /// </summary>
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* newArray(uint p0);

  /// <summary>
  /// Unsized array delete, overloading the two-argument form by parameter count. It releases memory
  /// obtained from newArray.
  /// </summary>
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void deleteArray(void* p0);

  /// <summary>
  /// C++ exception-handling helper used when managed code catches native C++ exceptions. It returns
  /// the size of the native exception object as an int.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern int __CxxQueryExceptionSize();

  /// <summary>
  /// Tests the exception record in p0 to tell a rethrow apart from a new throw. A nonzero result
  /// marks a rethrow.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int __CxxDetectRethrow(void* p0);

  /// <summary>
  /// Undoes __CxxRegisterExceptionObject. p0 is the same frame storage passed at registration, and
  /// p1 is the int that call returned. Skipping it leaves the exception object registered after the
  /// catch.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void __CxxUnregisterExceptionObject(void* p0, int p1);

  /// <summary>
  /// Exception filter for native C++ exceptions in managed catch blocks. It decides whether the
  /// handler described by the other arguments matches the thrown type, and returns the filter
  /// disposition as an int.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

  /// <summary>
  /// Registers the current exception object in the storage at p1 so a catch block can use it. The
  /// int result must be handed back to __CxxUnregisterExceptionObject.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int __CxxRegisterExceptionObject(void* p0, void* p1);

  /// <summary>
  /// Bounded copy that returns an error code, zero on success. p1 is the destination size including
  /// the terminating null, so a 16-byte buffer holds at most 15 characters. If p3 characters plus
  /// the null do not fit, the copy fails instead of silently truncating.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int strncpy_s(sbyte* p0, uint p1, sbyte* p2, uint p3);

  /// <summary>
  /// Raises a native C++ exception: p0 is the thrown object and p1 describes its type. It uses
  /// StdCall rather than Cdecl and does not return to the caller.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

  /// <summary>
  /// Takes a null-terminated message pointer. It is Cdecl like the other runtime helpers.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void ThrowLengthError(sbyte* p0);

  /// <summary>
  /// Copies p2 bytes from p1 to p0 and returns p0. Unlike a plain copy, the regions may overlap.
  /// For example, shifting bytes 0..9 of a buffer to 2..11 still gives the correct result.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern void* memmove(void* p0, void* p1, uint p2);

  /// <summary>
  /// ThisCall passes p0 as the object the native member works on. The same holds for every ThisCall
  /// import below: the first pointer argument is the target object, and the rest are the member's
  /// own arguments.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern uint LocaleIdToIndex(std.locale.id* p0);

  /// <summary>
  /// Both the return value and the C++ bool are one byte, so MarshalAs U1 is needed. The default
  /// four-byte Win32 BOOL marshaling would read stray bytes into the result. p1 and p2 are passed
  /// as short and sbyte.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern bool CtypeIs(std.dn* p0, short p1, sbyte p2);

  /// <summary>
  /// Cdecl static helper. The first argument is a pointer to a std.locale.facet pointer, so the
  /// callee can fill in the facet it selects for the locale in p1. The uint it returns is its
  /// category value.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern uint GetCtypeCategory(std.locale.facet** p0, std.locale* p1);

  /// <summary>
  /// Returns a one-byte bool marshaled as U1 for the std.ios_base at p0.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [return: MarshalAs(UnmanagedType.U1)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern bool IosGood(std.ios_base* p0);

  /// <summary>
  /// Another U1 bool query on the std.ios_base at p0. It is declared separately from IosGood
  /// because the two return different tests, not negations of each other.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern bool IosFail(std.ios_base* p0);

  /// <summary>
  /// Returns an int for the std.ios_base at p0.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int IosFlags(std.ios_base* p0);

  /// <summary>
  /// Read-only overload of IosWidth that returns a 64-bit value. It is told apart from the next
  /// declaration only by its parameter count.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern long IosWidth(std.ios_base* p0);

  /// <summary>
  /// Two-argument overload that passes a new 64-bit value in p1 and also returns a long. Which
  /// overload runs depends only on whether p1 is supplied.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern long IosWidth(std.ios_base* p0, long p1);

  /// <summary>
  /// The caller supplies the storage for the std.locale in p1, and the same pointer comes back as
  /// the result. That storage must later be destroyed by native code.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern std.locale* IosGetLocale(std.ios_base* p0, std.locale* p1);

  /// <summary>
  /// Destroys the std.en object at p0 in place. The memory itself is not freed, so the caller still
  /// owns it.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void IostreamDestroy(std.en* p0);

  /// <summary>
  /// First of five OstreamWrite overloads, selected by the C# type of p1. An int argument binds
  /// here, a byte binds to the ushort form because ushort is the most specific implicit target, and
  /// a long binds to the double form. Each returns its std.eo pointer so calls can be chained.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern std.eo* OstreamWrite(std.eo* p0, int p1);

  /// <summary>
  /// In-place destruction of a std.eo. Construction and destruction must pair once per object.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void OstreamDestroy(std.eo* p0);

  /// <summary>
  /// In-place destruction of a std.ep, the counterpart of IstreamConstruct.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void IstreamDestroy(std.ep* p0);

  /// <summary>
  /// In-place destruction of a std.eq, the counterpart of StreambufConstruct.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern void StreambufDestroy(std.eq* p0);

  /// <summary>
  /// In-place destruction of a std.er, the counterpart of IosConstruct.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void IosDestroy(std.er* p0);

  /// <summary>
  /// Constructs a std.en in caller-provided memory at p0, attached to the std.eq in p1. The int in
  /// p2 is passed through unchanged, and the result is p0.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern std.en* IostreamConstruct(std.en* p0, std.eq* p1, int p2);

  /// <summary>
  /// Constructs a std.eo at p0 over the std.eq in p1. The bool is marshaled as one byte, and the
  /// int is passed through as given.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern std.eo* OstreamConstruct(std.eo* p0, std.eq* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

  /// <summary>
  /// Constructs a std.ep at p0 with the same argument shape as OstreamConstruct.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern std.ep* IstreamConstruct(std.ep* p0, std.eq* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

  /// <summary>
  /// The following Streambuf* declarations each take the std.eq at p0 and return or set raw sbyte
  /// pointers into its buffers. A returned pointer is only good until that object changes its
  /// buffers.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern sbyte* StreambufEback(std.eq* p0);

  /// <summary>
  /// Four-pointer overload of StreambufSetp. The three-pointer overload further down shares the
  /// name, and the C# argument count decides which one is called.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void StreambufSetp(std.eq* p0, sbyte* p1, sbyte* p2, sbyte* p3);

  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern sbyte* StreambufGptr(std.eq* p0);

  /// <summary>
  /// Sets three sbyte pointers on the std.eq at p0. Passing all three the same gives an empty
  /// range.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void StreambufSetg(std.eq* p0, sbyte* p1, sbyte* p2, sbyte* p3);

  /// <summary>
  /// Moves the std.eq at p0 by a signed int amount, so negative values move backward.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern void StreambufGbump(std.eq* p0, int p1);

  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern sbyte* StreambufEgptr(std.eq* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern sbyte* StreambufPbase(std.eq* p0);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern sbyte* StreambufPptr(std.eq* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern sbyte* StreambufEpptr(std.eq* p0);

  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern std.er* IosConstruct(std.er* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern sbyte IosFill(std.er* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern std.eq* IosRdbuf(std.er* p0);

  /// <summary>
  /// Sets state bits from the int in p1 on the std.er at p0. The U1-marshaled bool in p2 is a
  /// second flag passed to the native member.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void IosSetState(std.er* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern std.eo* OstreamFlush(std.eo* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern void OstreamSuffix(std.eo* p0);

  /// <summary>
  /// Three-pointer overload of StreambufSetp. See the four-pointer form above for how the overload
  /// is chosen.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void StreambufSetp(std.eq* p0, sbyte* p1, sbyte* p2);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern sbyte* StreambufGnInc(std.eq* p0);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern std.eq* StreambufConstruct(std.eq* p0);

  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern std.eo* IosTie(std.er* p0);

  /// <summary>
  /// Puts the single sbyte p1 into the std.eq and returns an int. An int result leaves room for a
  /// value outside the sbyte range.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int StreambufSputc(std.eq* p0, sbyte p1);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int StreambufSgetc(std.eq* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern int StreambufSbumpc(std.eq* p0);

  /// <summary>
  /// Bulk transfer of p2 bytes from p1. It returns a 64-bit count that may be less than p2.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern long StreambufSputn(std.eq* p0, sbyte* p1, long p2);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern int StreambufSnextc(std.eq* p0);

  /// <summary>
  /// Returns a U1 bool for the std.ep at p0, taking one byte-marshaled bool flag in p1.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [return: MarshalAs(UnmanagedType.U1)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern bool IstreamPrefix(std.ep* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

  /// <summary>
  /// Parses a leading decimal number. It returns 0.0 when nothing parses, so "0" and "abc" give the
  /// same answer; strtod is the form that reveals whether parsing happened.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern double atof(sbyte* p0);

  /// <summary>
  /// Integer parse with the same blind spot as atof: "x12" returns 0, and "12x" returns 12 because
  /// parsing stops at the first non-digit.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int atoi(sbyte* p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void ThrowOutOfRange(sbyte* p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern void ThrowBadAlloc();

  /// <summary>
  /// Returns a one-byte bool marshaled as U1, taking no arguments.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern bool UncaughtException();

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern std.locale._Locimp* GetGlobalLocale();

  /// <summary>
  /// Constructs a std._Lockit at p0 with a lock kind in p1. LockitDestroy must be called on the
  /// same object so the lock it holds is released.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern std._Lockit* LockitConstruct(std._Lockit* p0, int p1);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void LockitDestroy(std._Lockit* p0);

  /// <summary>
  /// A nonzero p0 enables nested OpenMP parallel regions, and zero disables them.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  internal static extern void omp_set_nested(int p0);

  /// <summary>
  /// Loads a module by its wide-character path and returns its handle. It returns null on failure,
  /// with the reason available from GetLastError.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern HINSTANCE__* LoadLibraryW(char* p0);

  /// <summary>
  /// uint overload of OstreamWrite. Only an argument whose C# type is uint, or converts best to
  /// uint, picks this one.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern std.eo* OstreamWrite(std.eo* p0, uint p1);

  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern std.eo* OstreamPut(std.eo* p0, sbyte p1);

  /// <summary>
  /// Takes and returns an sbyte for the std.er at p0.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern sbyte IosWiden(std.er* p0, sbyte p1);

  /// <summary>
  /// Applies a _DCB to the communications handle. The usual order is GetCommState, then change
  /// fields, then SetCommState, so unchanged settings are kept. A zero result means failure.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int SetCommState(void* p0, _DCB* p1);

  /// <summary>
  /// Applies _COMMTIMEOUTS to the handle. These values control how long ReadFile and WriteFile wait
  /// on that handle before returning with fewer bytes than requested.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int SetCommTimeouts(void* p0, _COMMTIMEOUTS* p1);

  /// <summary>
  /// Sounds a tone: p0 is the frequency in hertz and p1 the duration in milliseconds. The call
  /// blocks for the duration, so Beep(1000, 200) holds the thread for about 0.2 s.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern int Beep(uint p0, uint p1);

  /// <summary>
  /// Closes a handle from CreateFileA. Each handle must be closed exactly once.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int CloseHandle(void* p0);

  /// <summary>
  /// Fills the _DCB at p1 with the handle's current settings. The DCB's length field is expected to
  /// be set before the call.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int GetCommState(void* p0, _DCB* p1);

  /// <summary>
  /// Opens a file or device by an ANSI path. On failure it returns INVALID_HANDLE_VALUE, which is
  /// all bits set, not null, so a null check alone misses the failure.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

  /// <summary>
  /// Reads the calling thread's last Win32 error. It must be read right after the failing call,
  /// before any other call can overwrite it.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern uint GetLastError();

  /// <summary>
  /// Suspends the thread for p0 milliseconds. Sleep(0) only yields the rest of the time slice.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern void Sleep(uint p0);

  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int GetCommTimeouts(void* p0, _COMMTIMEOUTS* p1);

  /// <summary>
  /// Parses a double and stores in *p1 the address where parsing stopped. If that equals p0,
  /// nothing was converted, which is how a real zero is told apart from bad input.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern double strtod(sbyte* p0, sbyte** p1);

  /// <summary>
  /// Discards queued serial data or aborts pending operations on the handle, depending on the flag
  /// bits in p1.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int PurgeComm(void* p0, uint p1);

  /// <summary>
  /// Writes p2 bytes and stores the number actually written in *p3. With a null _OVERLAPPED the
  /// call is synchronous. A nonzero return with *p3 below p2 means a partial write.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

  /// <summary>
  /// Reads up to p2 bytes, with the count read stored in *p3. On a serial handle a read can succeed
  /// with *p3 smaller than p2, even zero, when the configured timeouts expire.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

  /// <summary>
  /// Formats p0 in radix p2 into p1 and returns p1. For example, 255 with radix 16 gives "ff".
  /// Radix 2 of a 32-bit value needs up to 33 bytes including the null.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern sbyte* _itoa(int p0, sbyte* p1, int p2);

  /// <summary>
  /// Puts a tagVARIANT into the empty state. This must happen before VariantCopy writes into it,
  /// because VariantCopy first clears its destination.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void VariantInit(tagVARIANT* p0);

  /// <summary>
  /// Frees a local-heap block. It returns null on success and the original pointer on failure.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void* LocalFree(void* p0);

  /// <summary>
  /// Puts the OLE object behind the IUnknown into the running state and returns an HRESULT.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern int OleRun(IUnknown* p0);

  /// <summary>
  /// Frees a BSTR. Each string from SysAllocStringByteLen must be freed exactly once.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void SysFreeString(char* p0);

  /// <summary>
  /// Returns a BSTR's length in bytes, not counting the terminator. A string made from 5 bytes
  /// reports 5.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern uint SysStringByteLen(char* p0);

  /// <summary>
  /// Makes a BSTR holding p1 bytes copied from p0. The result is a char* but carries raw bytes, so
  /// its character count is not p1.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

  /// <summary>
  /// Copies the tagVARIANT at p1 into p0 and returns an HRESULT. p0 must already be initialized,
  /// because it is cleared first.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

  /// <summary>
  /// Raises a _com_error carrying the HRESULT, the interface in p1 and the interface GUID in p2. It
  /// does not return normally.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  internal static unsafe extern void _com_issue_errorex(int p0, IUnknown* p1, _GUID* p2);

  /// <summary>
  /// Creates a COM object from the class GUID in p0 and the interface GUID in p3, storing the
  /// interface in *p4. A negative HRESULT means failure, and *p4 must then not be used.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

  /// <summary>
  /// Raises a _com_error for the HRESULT in p0, with no interface details.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  internal static extern void _com_issue_error(int p0);

  /// <summary>
  /// Checks the message queue without blocking. A nonzero return means a message was copied into
  /// p0, and the p4 flags decide whether it is removed from the queue.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int PeekMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

  /// <summary>
  /// double overload of OstreamWrite. It is also chosen for long and ulong arguments, because none
  /// of the other overloads accept them implicitly.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern std.eo* OstreamWrite(std.eo* p0, double p1);

  /// <summary>
  /// Returns the square root of p0 squared plus p1 squared without overflowing the intermediate
  /// squares; hypot(3, 4) gives 5.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  internal static extern double hypot(double p0, double p1);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern uint GetLocaleCodePage();

  /// <summary>
  /// Converts the wide string in p3 into p1, whose capacity in bytes is p2. *p0 receives the
  /// converted length, which counts the terminating null.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);

  /// <summary>
  /// Moves the write position of the std.eo by a 64-bit offset p1, relative to the origin selected
  /// by p2.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern std.eo* OstreamSeekp(std.eo* p0, long p1, int p2);

  /// <summary>
  /// ushort overload of OstreamWrite. Byte and ushort arguments bind here in preference to the int
  /// overload.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern std.eo* OstreamWrite(std.eo* p0, ushort p1);

  /// <summary>
  /// Opens a C file stream into *p0 and returns an error code, zero on success. On failure *p0 is
  /// not a usable stream.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int fopen_s(_iobuf** p0, sbyte* p1, sbyte* p2);

  /// <summary>
  /// Closes a stream from fopen_s or fopen. It returns zero on success, and the pointer is invalid
  /// afterwards.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int fclose(_iobuf* p0);

  /// <summary>
  /// Returns a U1 bool for the std.codecvt_base at p0.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern bool CodecvtAlwaysNoconv(std.codecvt_base* p0);

  /// <summary>
  /// Overload of OstreamWrite that takes a std.eq pointer instead of a number.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern std.eo* OstreamWrite(std.eo* p0, std.eq* p1);

  /// <summary>
  /// Transfers up to p2 bytes into p1 and returns the 64-bit count moved.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern long StreambufXsgetn(std.eq* p0, sbyte* p1, long p2);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern long StreambufXsputn(std.eq* p0, sbyte* p1, long p2);

  /// <summary>
  /// Has the same signature as CodecvtOut: a _Mbstatet carried between calls, two sbyte ranges, and
  /// two sbyte** out-parameters that receive positions. The int result is a status code.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern int CodecvtIn(std.ea* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern int CodecvtOut(std.ea* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern long StreambufShowmanyc(std.eq* p0);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void StreambufPbump(std.eq* p0, int p1);

  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern long StreambufInAvail(std.eq* p0);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern sbyte* StreambufGnDec(std.eq* p0);

  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern sbyte* StreambufPnInc(std.eq* p0);

  /// <summary>
  /// The shortest codecvt-style call: state in p1, one output range, and *p4 receiving where output
  /// ended.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern int CodecvtUnshift(std.ea* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4);

  /// <summary>
  /// Seven-argument overload of StreambufInit that passes pointer-to-pointer and pointer-to-int
  /// locations. The one-argument overload below takes only the object.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void StreambufInit(std.eq* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern void StreambufInit(std.eq* p0);

  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern std.locale* StreambufGetLocale(std.eq* p0, std.locale* p1);

  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern uint GetCodecvtCategory(std.locale.facet** p0, std.locale* p1);

  /// <summary>
  /// Stores into p1, p2 and p3 pointers to the C stream's internal buffer fields. Writes through
  /// them change the stream directly.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int _get_stream_buffer_pointers(_iobuf* p0, sbyte*** p1, sbyte*** p2, int** p3);

  /// <summary>
  /// Seeks with a 64-bit offset, so positions past 2 GiB can be reached. p2 selects the origin, and
  /// zero means success.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int _fseeki64(_iobuf* p0, long p1, int p2);

  /// <summary>
  /// Reads up to p2 items of p1 bytes each and returns the number of whole items read. With p1 = 4
  /// and p2 = 10, a return of 7 means 28 bytes arrived.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

  /// <summary>
  /// Restores a position saved by fgetpos. The long must come from that call rather than being
  /// computed.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int fsetpos(_iobuf* p0, long* p1);

  /// <summary>
  /// Pushes the character p0 back onto the stream and returns it, or EOF if the push-back fails.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int ungetc(int p0, _iobuf* p1);

  /// <summary>
  /// Sets the buffering mode p2 and size p3 for a stream. It must be called before any other
  /// operation on that stream.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern int setvbuf(_iobuf* p0, sbyte* p1, int p2, uint p3);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern int fgetpos(_iobuf* p0, long* p1);

  /// <summary>
  /// Writes p2 items of p1 bytes each and returns the number of whole items written. Fewer than p2
  /// means an error occurred.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

  /// <summary>
  /// Locks the stream for the calling thread. Each call must be matched by _unlock_file, or other
  /// threads block on the stream.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void _lock_file(_iobuf* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void _unlock_file(_iobuf* p0);

  /// <summary>
  /// Returns the next byte as a non-negative int, or EOF (-1) at end or on error. The int range is
  /// what lets byte 0xFF be told apart from EOF.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int fgetc(_iobuf* p0);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern _iobuf* OpenFileStream(sbyte* p0, int p1, int p2);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern void ThrowBadCast();

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int fflush(_iobuf* p0);

  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern HdrLibInterface* GetHdrLibInterface();

  /// <summary>
  /// Writes the byte p0 and returns it, or EOF on error.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int fputc(int p0, _iobuf* p1);

  /// <summary>
  /// Returns nonzero when a keystroke is waiting, without consuming it or blocking.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern int _kbhit();

  /// <summary>
  /// Converts UTF-16 text to a multibyte code page. If the output size p5 is zero, it only returns
  /// the bytes needed. If p3 is -1, the input is null-terminated and the count includes the null.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

  /// <summary>
  /// Opens a stream and returns it, or null on failure.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern _iobuf* fopen(sbyte* p0, sbyte* p1);

  /// <summary>
  /// Reads one character from standard input, blocking until a line is entered because input is
  /// line-buffered.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int getchar();

  /// <summary>
  /// Reads a value into *p1 as a double; a ushort* argument selects the next overload instead.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern std.ep* IstreamRead(std.ep* p0, double* p1);

  [DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern std.ep* IstreamRead(std.ep* p0, ushort* p1);

  /// <summary>
  /// Deletes the named file and returns zero on success. The @ only escapes the C# keyword.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern int @remove(sbyte* p0);

  /// <summary>
  /// Reads one key without echo and blocks until one is pressed. It pairs with _kbhit for polling.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int _getch();

  /// <summary>
  /// Ends Winsock use. Each successful WSAStartup needs one WSACleanup, made after every socket has
  /// been closed.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int WSACleanup();

  /// <summary>
  /// Allocates p0 bytes and returns null on failure. The block must go back to free, not to delete.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void* malloc(uint p0);

  /// <summary>
  /// Closes the socket handle, usually after shutdown, and returns zero on success.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  internal static extern int closesocket(uint p0);

  /// <summary>
  /// Stops sending, receiving or both on a socket, as selected by p1. It leaves the handle open
  /// until closesocket.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int shutdown(uint p0, int p1);

  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void free(void* p0);

  /// <summary>
  /// Must succeed before any other Winsock call. p0 is the requested version packed as minor in the
  /// high byte, so 2.2 is 0x0202. Errors come back directly as the return value, not through
  /// WSAGetLastError.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int WSAStartup(ushort p0, WSAData* p1);

  /// <summary>
  /// Parses a dotted IPv4 string into network byte order. An invalid string returns 0xFFFFFFFF, the
  /// same as the valid address 255.255.255.255.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern uint inet_addr(sbyte* p0);

  /// <summary>
  /// Sends p2 bytes and returns the number sent, or -1 on error. The count can be less than p2, so
  /// the rest must be sent again.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int send(uint p0, sbyte* p1, int p2, int p3);

  /// <summary>
  /// Creates a socket. Failure returns INVALID_SOCKET, which as a uint is 0xFFFFFFFF.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  internal static extern uint socket(int p0, int p1, int p2);

  /// <summary>
  /// Connects using the sockaddr at p1, whose size in bytes is p2. Zero means success, and -1 sends
  /// the caller to WSAGetLastError.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int connect(uint p0, sockaddr* p1, int p2);

  /// <summary>
  /// Resizes a malloc block and may move it. On failure it returns null and the original block
  /// stays valid and owned by the caller.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static unsafe extern void* realloc(void* p0, uint p1);

  /// <summary>
  /// Returns the bytes received. Zero means the peer closed the connection gracefully, and -1 means
  /// error.
  /// </summary>
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  internal static unsafe extern int recv(uint p0, sbyte* p1, int p2, int p3);

  /// <summary>
  /// Converts a 16-bit value to network byte order. On little-endian hosts 5025 (0x13A1) becomes
  /// 0xA113.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern ushort htons(ushort p0);

  /// <summary>
  /// Sets a socket option. The value is passed as raw bytes at p3 with its length p4, so an int
  /// option uses 4.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int setsockopt(uint p0, int p1, int p2, sbyte* p3, int p4);

  /// <summary>
  /// Returns the last Winsock error for this thread. It is only meaningful right after a call that
  /// returned -1 or INVALID_SOCKET.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern int WSAGetLastError();

  /// <summary>
  /// Filter used while unwinding native frames during exception dispatch; it takes the
  /// _EXCEPTION_POINTERS record.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

  /// <summary>
  /// Ends the process through the C++ terminate handler and does not return.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void terminate();

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void* _getFiberPtrId();

  /// <summary>
  /// Runs C runtime exit processing, such as flushing and exit-time calls, without ending the
  /// process.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  internal static extern void _cexit();

  /// <summary>
  /// Ends the process at once, without the exit processing that _cexit performs.
  /// </summary>
  [DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void abort();

  /// <summary>
  /// Sets the stack-protection cookie. It must run before any function guarded by that cookie is
  /// entered.
  /// </summary>
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void __security_init_cookie();

  /// <summary>
  /// Helpers for one-time initialization of local statics across threads. A thread that finds
  /// initialization in progress waits with a timeout of p0 milliseconds.
  /// </summary>
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void _Init_thread_wait(uint p0);

  /// <summary>
  /// Wakes threads blocked in _Init_thread_wait once an initialization has finished.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  internal static extern void _Init_thread_notify();

  /// <summary>
  /// Releases the lock taken by _Init_thread_lock. Every lock must be followed by exactly one
  /// unlock.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  internal static extern void _Init_thread_unlock();

  /// <summary>
  /// Takes the lock that guards the state of one-time static initialization. The matching
  /// _Init_thread_unlock must follow on the same thread.
  /// </summary>
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void _Init_thread_lock();
}
