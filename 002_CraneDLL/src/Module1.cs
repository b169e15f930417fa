/*
 * Collects the static helpers of a native-interop module: fixed-address static state, P/Invoke
 * declarations into NativeLib, process-heap new/delete, and pointer helpers that read and write
 * native structs at fixed byte offsets. A sole-plate handle is a 72-byte block of nine doubles,
 * with three result slots followed by six inputs, created by CreateCirclesSolePlate and owned by
 * the caller until FreeCirclesSolePlate. F0, F1 and F2 are running integrals of sqrt(2Rt - t^2),
 * t^2 weighted by 1, t and t^2, from 0 to x. The Y and Dy evaluators combine these integrals so
 * that each Dy equals the x-derivative of its matching Y.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
  /// <summary>
  /// Every static below is marked FixedAddressValueType, so its address stays fixed for its whole
  /// lifetime and pointers taken to it remain valid.
  /// </summary>
  [FixedAddressValueType]
  internal static int PendingCount;
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State CurrentState;
  [FixedAddressValueType]
  internal static bool IsRunning;
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State PreviousState;
  [FixedAddressValueType]
  internal static int StepIndex;
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State InitialState;
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State FinalState;
  [FixedAddressValueType]
  internal static uint __exit_list_size_app_domain;
  [FixedAddressValueType]
  internal static unsafe delegate*<void>* __onexitbegin_app_domain;
  [FixedAddressValueType]
  internal static unsafe delegate*<void>* __onexitend_app_domain;
  [FixedAddressValueType]
  internal static unsafe void* ModuleHandleValue;
  [FixedAddressValueType]
  internal static int ModuleLockCount;

  /// <summary>
  /// With ThisCall, p0 is passed as the object the native member acts on. The two ConstructBlock
  /// overloads differ only in their source, another NativeBlock or an sbyte* C string, and both
  /// return a NativeBlock*.
  /// </summary>
  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe NativeBlock* ConstructBlock(NativeBlock* p0, NativeBlock* p1);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void DestroyBlock(NativeBlock* p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe sbyte* GetBlockText(NativeBlock* p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe NativeBlock* ConstructBlock(NativeBlock* p0, sbyte* p1);

  // operator new / delete on the process heap, with full-width pointers.
  public static unsafe void* @new(uint p0)
  {
    // Allocates p0 bytes. AllocHGlobal throws OutOfMemoryException on failure instead of returning
    // IntPtr.Zero. Blocks from this overload must be released with delete(void*), which calls the
    // matching FreeHGlobal.
    return (void*) Marshal.AllocHGlobal((IntPtr) p0);
  }

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern int __CxxQueryExceptionSize();

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int __CxxDetectRethrow(void* p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

  public static unsafe void delete(void* p0)
  {
    // A null pointer is skipped, so freeing an empty handle or an owned-block slot holding 0 does
    // nothing.
    if (p0 != null) Marshal.FreeHGlobal((IntPtr) p0);
  }

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void ReleaseMemory(void* p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void _invalid_parameter_noinfo();

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe std.exception* ConstructException(std.exception* p0, std.exception* p1);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe std.exception* ConstructException(std.exception* p0, sbyte** p1);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe std.exception* ConstructException(std.exception* p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void DestroyException(std.exception* p0);

  [DllImport(NativeLib), MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void FreeSection_(void* p0);

  // _FormulaEval_, _CreateFormula_, _DeleteFormula_, _FormulaDraw2_: Formula/FormulaStandIn.cs.

  [DllImport(NativeLib), MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  public static extern unsafe bool DrawSection_(void* p0, HDC__* p1, int p2, int p3);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* AllocateArray(uint p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe NativeSegment* CopySegment(NativeSegment* p0, NativeSegment* p1);

  /// <summary>
  /// The parameters follow the Win32 signature: code page, flags, wide input and its length, output
  /// buffer and its size, default char, and a used-default flag. The return value is the number of
  /// bytes written, or the required size when p5 is 0.
  /// </summary>
  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  public static extern unsafe bool BlockEquals(NativeBlock* p0, sbyte* p1);

  /// <summary>
  /// Follows the CRT memmove_s order: destination, destination size, source, count. A nonzero
  /// return signals an error such as a count larger than the destination size.
  /// </summary>
  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);

  [DllImport(NativeLib), MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* _getFiberPtrId();

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void _amsg_exit(int p0);

  [DllImport(NativeLib), MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void __security_init_cookie();

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void Sleep(uint p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void ReportModuleLoadFailure(string p0, Exception p1);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void ReportModuleLoadFailure(string p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void InvokeNativeRoutine();

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void ReportNestedModuleFailure(Exception p0, Exception p1);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void RegisterDomainUnload(EventHandler p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void _cexit();

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void terminate();

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe std.locale.facet* ReleaseFacet(std.locale.facet* p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void LockCrt(int p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void UnlockCrt(int p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern void abort();

  /// <summary>
  /// A pointer passed through _encode_pointer is recovered with _decode_pointer. _encoded_null
  /// gives the encoded form of null, so stored values can be compared against it without decoding.
  /// </summary>
  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* _encode_pointer(void* p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* _decode_pointer(void* p0);

  [DllImport(NativeLib, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
  [MethodImpl(MethodImplOptions.PreserveSig)]
  [SuppressUnmanagedCodeSecurity]
  public static extern unsafe void* _encoded_null();

  /// <summary>
  /// Stores the container address as a 32-bit int in the first four bytes of e. GetAuxContainer
  /// reads the same four bytes back as a pointer.
  /// </summary>
  internal static unsafe std._Aux_cont* InitAuxContainer(std._Aux_cont* e, std._Container_base_aux* _Pcont)
  {
    *(int*) e = (int) _Pcont;
    return e;
  }

  internal static unsafe std._Container_base_aux* GetAuxContainer(std._Aux_cont* e)
  {
    return (std._Container_base_aux*) *(int*) e;
  }

  /// <summary>
  /// Both InitContainerBase overloads return e unchanged, and the two-argument form ignores g.
  /// DestroyContainerBase has nothing to release, so base construction and destruction leave memory
  /// untouched.
  /// </summary>
  internal static unsafe std._Container_base_aux* InitContainerBase(std._Container_base_aux* e)
  {
    return e;
  }

  [SpecialName]
  internal static unsafe std._Container_base_aux* InitContainerBase(std._Container_base_aux* e, std._Container_base_aux* g)
  {
    return e;
  }

  internal static unsafe void DestroyContainerBase(std._Container_base_aux* e)
  {
  }

  /// <summary>
  /// An iterator's first int is its container link, and 0 means unowned. HasContainer tests exactly
  /// this value.
  /// </summary>
  internal static unsafe std._Iterator_base_aux* InitIteratorBase(std._Iterator_base_aux* e)
  {
    *(int*) e = 0;
    return e;
  }

  /// <summary>
  /// Copies the int stored at the start of _Pcont into the iterator, not _Pcont's own address.
  /// </summary>
  internal static unsafe void AdoptContainer(std._Iterator_base_aux* e, std._Container_base_aux* _Pcont)
  {
    *(int*) e = *(int*) _Pcont;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IteratorEquals(std._Iterator_base_aux* e, std._Iterator_base_aux* _Other)
  {
    return Convert.ToBoolean((*(int*) e == *(int*) _Other ? 1 : 0) != 0 ? 1 : 0);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasContainer(std._Iterator_base_aux* e)
  {
    int num;
    // Returns true for any nonzero link, including one copied from a container whose first int is
    // nonzero.
    if (*(int*) e == 0)
    {
      num = 0;
    }
    else
      num = 1;
    return Convert.ToBoolean(num != 0 ? 1 : 0);
  }

  /// <summary>
  /// Placement form: the size is ignored and the caller's memory at _Where is returned, so nothing
  /// is allocated. The matching two-pointer delete below frees nothing.
  /// </summary>
  internal static unsafe void* @new(uint __unnamed000, void* _Where)
  {
    return _Where;
  }

  internal static unsafe void delete(void* e, void* g)
  {
  }

  internal static unsafe sbyte* LogicErrorWhat(std.logic_error* e)
  {
    // The text block sits 12 bytes into the logic_error object, and GetBlockText returns its
    // character pointer.
    return GetBlockText((NativeBlock*) ((IntPtr) e + 12));
  }

  internal static double pow(double _X, int _Y)
  {
    // The integer exponent keeps the int overload separate from Math.Pow. The result comes from
    // PowerInt.
    return Module1.PowerInt(_X, _Y);
  }

  internal static unsafe void* CreateCirclesSolePlate(
    double _N,
    double _e,
    double _R,
    double _Lt,
    double _n,
    double _A)
  {
    // 72 bytes holds nine 8-byte doubles: T, Pc and Xn at offsets 0, 8 and 16, then N, e, R, Lt, n
    // and A at offsets 24 to 64. InitCirclesSolePlate writes the same layout, so the two must
    // change together.
    CirclesSolePlate* e = (CirclesSolePlate*) Module1.@new(72U);
    bool flag = false;
    void* voidPtr;
    try
    {
      // The three result slots start at 0.0, so the accessors read 0.0 for any slot a solve has
      // not written.
      if ((IntPtr) e != IntPtr.Zero)
      {
        *(double*) e = 0.0;
        *(double*) ((IntPtr) e + 8) = 0.0;
        *(double*) ((IntPtr) e + 16) = 0.0;
        *(double*) ((IntPtr) e + 24) = _N;
        *(double*) ((IntPtr) e + 32) = _e;
        *(double*) ((IntPtr) e + 40) = _R;
        *(double*) ((IntPtr) e + 48) = _Lt;
        *(double*) ((IntPtr) e + 56) = _n;
        *(double*) ((IntPtr) e + 64) = _A;
        voidPtr = (void*) e;
        // flag is set on both branches. The finally block therefore frees e only when an exception
        // leaves the try first, and a normal return hands ownership of the block to the caller.
        flag = true;
      }
      else
      {
        voidPtr = null;
        flag = true;
      }
    }
    finally
    {
      if (!flag)
        Module1.delete((void*) e);
    }
    return voidPtr;
  }

  internal static unsafe void FreeCirclesSolePlate(void* hSolePlate)
  {
    // Releases the block from CreateCirclesSolePlate through FreeHGlobal. A null handle is
    // ignored.
    Module1.delete(hSolePlate);
  }

  internal static unsafe int CirclesSolePlate_Calc(void* hSolePlate)
  {
    // The opaque handle is cast back to CirclesSolePlate*, and SolveCompression's int result is
    // returned unchanged. CirclesSolePlate_Calc2 does the same with SolveTension.
    return Module1.SolveCompression((CirclesSolePlate*) hSolePlate);
  }

  internal static unsafe int CirclesSolePlate_Calc2(void* hSolePlate)
  {
    return Module1.SolveTension((CirclesSolePlate*) hSolePlate);
  }

  internal static unsafe double CirclesSolePlate_T(void* hSolePlate)
  {
    // T, Pc and Xn read the result slots at offsets 0, 8 and 16 of the handle.
    return *(double*) hSolePlate;
  }

  internal static unsafe double CirclesSolePlate_Pc(void* hSolePlate)
  {
    return *(double*) ((IntPtr) hSolePlate + 8);
  }

  internal static unsafe double CirclesSolePlate_Xn(void* hSolePlate)
  {
    return *(double*) ((IntPtr) hSolePlate + 16);
  }

  /// <summary>
  /// Closed form of half the area of the circular segment cut off at depth x from the edge of a
  /// circle of radius R: at x = 0 it gives 0, at x = R it gives pi*R^2/4, at x = 2R it gives
  /// pi*R^2/2. The constant 0.7853981633974483 is pi/4, so that term adds the half-circle offset
  /// pi*R^2/4 on top of the asin term.
  /// </summary>
  internal static double F0(double R, double x)
  {
    // Differentiating gives sqrt(2Rx - x^2), so F0 is the integral of the half-chord from 0 to x.
    // For x outside [0, 2R], Math.Sqrt or Math.Asin returns NaN.
    double num = x - R;
    return Math.Sqrt(R * x * 2.0 - x * x) * (num * 0.5) + Math.Asin(num / R) * (R * R * 0.5) + R * 0.7853981633974483 * R;
  }

  /// <summary>
  /// Returns R times the segment area minus (2Rx - x^2)^(3/2)/3, the first moment of the segment
  /// measured from the tangent line at x = 0. For x = 2R the cube term vanishes and the result is
  /// pi*R^3/2.
  /// </summary>
  internal static double F1(double R, double x)
  {
    double d = R * x * 2.0 - x * x;
    // num1 keeps the original d because the loop below overwrites d with its square.
    double num1 = d;
    uint num3 = 3;
    double num2 = 1.0;
    // Raises d to the power 3 by repeated squaring. With exponent 3 (binary 11): first num2 = d
    // and d becomes d^2, then num2 = d * d^2 = d^3 and the exponent reaches 0.
    while (true)
    {
      if ((num3 & 1U) != 0U)
        num2 = num2 * d;
      num3 >>= 1;
      if (num3 == 0U)
        break;
      d = d * d;
    }
    // The derivative of this result is x*sqrt(2Rx - x^2), so F1 is the integral of t times the
    // half-chord. Example: R = 1, x = 1 gives (0 + 0 + pi/4)*1 - 1/3 ≈ 0.452.
    double num5 = x - R;
    return (Math.Asin(num5 / R) * (R * R * 0.5) + Math.Sqrt(num1) * (num5 * 0.5) + R * 0.7853981633974483 * R) * R - Math.Sqrt(num2) / 3.0;
  }

  /// <summary>
  /// Uses the same cube loop. The derivative of the result is x^2*sqrt(2Rx - x^2), so F2 is the
  /// integral of t^2 times the half-chord: F2(R,0) = 0 and F2(R,2R) = 5*pi*R^4/8.
  /// </summary>
  internal static double F2(double R, double x)
  {
    double d = R * x * 2.0 - x * x;
    uint num1 = 3;
    double num2 = 1.0;
    while (true)
    {
      if ((num1 & 1U) != 0U)
        num2 = num2 * d;
      num1 >>= 1;
      if (num1 == 0U)
        break;
      d = d * d;
    }
    return Module1.F1(R, x) * (R * 1.25) - Math.Sqrt(num2) * x * 0.25;
  }

  internal static double P(double R, double x)
  {
    // x*F1 - F2 equals the integral of (x - t)*t*sqrt(2Rt - t^2), and its x-derivative is F1. At x
    // = 2R it gives pi*R^4 - 5*pi*R^4/8 = 3*pi*R^4/8.
    return Module1.F1(R, x) * x - Module1.F2(R, x);
  }

  internal static double Q(double R, double x)
  {
    double num = x - R;
    // The bracket is F0 written out, so Q = x*F0 - F1, the integral of (x - t)*sqrt(2Rt - t^2),
    // with x-derivative F0. At x = 2R it gives pi*R^3 - pi*R^3/2 = pi*R^3/2.
    return (Math.Sqrt(R * x * 2.0 - x * x) * (num * 0.5) + Math.Asin(num / R) * (R * R * 0.5) + R * 0.7853981633974483 * R) * x - Module1.F1(R, x);
  }

  /// <summary>
  /// Layout of four doubles: R at 0, e at 8, u at 16, v at 24. The Two variant uses the same
  /// layout.
  /// </summary>
  internal static unsafe YFunction* InitYFunction(YFunction* e, double _R, double _e, double _u, double _v)
  {
    *(double*) e = _R;
    *(double*) ((IntPtr) e + 8) = _e;
    *(double*) ((IntPtr) e + 16) = _u;
    *(double*) ((IntPtr) e + 24) = _v;
    return e;
  }

  internal static unsafe double EvaluateYFunction(YFunction* e, double x)
  {
    // R and _R are read from the same slot and hold the same value.
    double R = *(double*) e;
    double _R = *(double*) e;
    double num = x - _R;
    // Computes 2*P(R,x) - 2*(R - e)*Q(R,x) + u*(x - v), with P and Q written inline. Example: R =
    // 1, e = 0, u = 0, x = 2 gives 2*(3pi/8) - 2*(pi/2) = -pi/4 ≈ -0.785.
    return (Module1.F1(R, x) * x - Module1.F2(R, x)) * 2.0 - ((Math.Sqrt(_R * x * 2.0 - x * x) * (num * 0.5) + Math.Asin(num / _R) * (_R * _R * 0.5) + _R * 0.7853981633974483 * _R) * x - Module1.F1(_R, x)) * ((*(double*) e - *(double*) ((IntPtr) e + 8)) * 2.0) + *(double*) ((IntPtr) e + 16) * x - *(double*) ((IntPtr) e + 24) * *(double*) ((IntPtr) e + 16);
  }

  internal static unsafe DyFunction* InitDyFunction(DyFunction* e, double _R, double _e, double _u)
  {
    *(double*) e = _R;
    *(double*) ((IntPtr) e + 8) = _e;
    *(double*) ((IntPtr) e + 16) = _u;
    return e;
  }

  internal static unsafe double EvaluateDyFunction(DyFunction* e, double x)
  {
    double _R = *(double*) e;
    double num = x - _R;
    // Computes 2*F1 - 2*(R - e)*F0 + u. Because P' = F1, Q' = F0 and (u*(x - v))' = u, this is
    // exactly the x-derivative of EvaluateYFunction. Example: R = 1, e = 0, x = 2 gives pi - pi +
    // u = u.
    return Module1.F1(*(double*) e, x) * 2.0 - (Math.Sqrt(_R * x * 2.0 - x * x) * (num * 0.5) + Math.Asin(num / _R) * (_R * _R * 0.5) + _R * 0.7853981633974483 * _R) * ((*(double*) e - *(double*) ((IntPtr) e + 8)) * 2.0) + *(double*) ((IntPtr) e + 16);
  }

  internal static unsafe YFunctionTwo* InitYFunctionTwo(YFunctionTwo* e, double _R, double _e, double _u, double _v)
  {
    *(double*) e = _R;
    *(double*) ((IntPtr) e + 8) = _e;
    *(double*) ((IntPtr) e + 16) = _u;
    *(double*) ((IntPtr) e + 24) = _v;
    return e;
  }

  internal static unsafe double EvaluateYFunctionTwo(YFunctionTwo* e, double x)
  {
    double R = *(double*) e;
    double _R = *(double*) e;
    double num = x - _R;
    // Identical to EvaluateYFunction except that the Q term is weighted by 2*(e + R) instead of
    // 2*(R - e).
    return (Module1.F1(R, x) * x - Module1.F2(R, x)) * 2.0 - ((Math.Sqrt(_R * x * 2.0 - x * x) * (num * 0.5) + Math.Asin(num / _R) * (_R * _R * 0.5) + _R * 0.7853981633974483 * _R) * x - Module1.F1(_R, x)) * ((*(double*) ((IntPtr) e + 8) + *(double*) e) * 2.0) + *(double*) ((IntPtr) e + 16) * x - *(double*) ((IntPtr) e + 24) * *(double*) ((IntPtr) e + 16);
  }

  internal static unsafe DyFunctionTwo* InitDyFunctionTwo(DyFunctionTwo* e, double _R, double _e, double _u)
  {
    *(double*) e = _R;
    *(double*) ((IntPtr) e + 8) = _e;
    *(double*) ((IntPtr) e + 16) = _u;
    return e;
  }

  internal static unsafe double EvaluateDyFunctionTwo(DyFunctionTwo* e, double x)
  {
    double _R = *(double*) e;
    double num = x - _R;
    // The x-derivative of EvaluateYFunctionTwo: 2*F1 - 2*(e + R)*F0 + u.
    return Module1.F1(*(double*) e, x) * 2.0 - (Math.Sqrt(_R * x * 2.0 - x * x) * (num * 0.5) + Math.Asin(num / _R) * (_R * _R * 0.5) + _R * 0.7853981633974483 * _R) * ((*(double*) ((IntPtr) e + 8) + *(double*) e) * 2.0) + *(double*) ((IntPtr) e + 16);
  }

  /// <summary>
  /// Fills caller-supplied memory in place with the same nine-double layout used by
  /// CreateCirclesSolePlate, without allocating, and returns e.
  /// </summary>
  internal static unsafe CirclesSolePlate* InitCirclesSolePlate(
    CirclesSolePlate* e,
    double _N,
    double _e,
    double _R,
    double _Lt,
    double _n,
    double _A)
  {
    *(double*) e = 0.0;
    *(double*) ((IntPtr) e + 8) = 0.0;
    *(double*) ((IntPtr) e + 16) = 0.0;
    *(double*) ((IntPtr) e + 24) = _N;
    *(double*) ((IntPtr) e + 32) = _e;
    *(double*) ((IntPtr) e + 40) = _R;
    *(double*) ((IntPtr) e + 48) = _Lt;
    *(double*) ((IntPtr) e + 56) = _n;
    *(double*) ((IntPtr) e + 64) = _A;
    return e;
  }

  internal static unsafe uint GetStoredSize(StoredSizeHolder* e)
  {
    // The size is stored as an int 28 bytes into the holder and reinterpreted as uint. A negative
    // stored value therefore reads back as a large unsigned count.
    return (uint) *(int*) ((IntPtr) e + 28);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsStoredSizeZero(StoredSizeHolder* e)
  {
    // Tests the same field at offset 28 that GetStoredSize reads.
    return Convert.ToBoolean((*(int*) ((IntPtr) e + 28) == 0 ? 1 : 0) != 0 ? 1 : 0);
  }

  internal static unsafe void FreeOwnedBlockW(OwnedBlockW* e)
  {
    // The first four bytes hold the pointer to the owned block, which is released through delete.
    // A stored 0 leaves nothing to free. The Z, Aa and Ab variants behave the same way.
    Module1.delete((void*) *(int*) e);
  }

  internal static unsafe void FreeOwnedBlockZ(OwnedBlockZ* e)
  {
    Module1.delete((void*) *(int*) e);
  }

  internal static unsafe void FreeOwnedBlockAa(OwnedBlockAa* e)
  {
    Module1.delete((void*) *(int*) e);
  }

  internal static unsafe void FreeOwnedBlockAb(OwnedBlockAb* e)
  {
    Module1.delete((void*) *(int*) e);
  }

  internal static unsafe sbyte* NodeIsNil(OwnedBlockAa._Node* _Pnode)
  {
    // Returns the address of the nil-flag byte at offset 25 of the node, not its value, so callers
    // can both test and set it.
    return (sbyte*) ((IntPtr) _Pnode + 25);
  }

  internal static unsafe double* NodeValue(OwnedBlockAa._Node* _Pnode)
  {
    // The node's double value sits at offset 16. Its address is returned so callers can write
    // through it.
    return (double*) ((IntPtr) _Pnode + 16);
  }

  internal static unsafe OwnedBlockAa._Node** NodeLeft(OwnedBlockAa._Node* _Pnode)
  {
    // The left-child link is at offset 0 and the right-child link at offset 8. Each accessor
    // returns the slot's address so the link can be reassigned.
    return (OwnedBlockAa._Node**) _Pnode;
  }

  internal static unsafe OwnedBlockAa._Node** NodeRight(OwnedBlockAa._Node* _Pnode)
  {
    return (OwnedBlockAa._Node**) ((IntPtr) _Pnode + 8);
  }
}
