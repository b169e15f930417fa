// Native types that the decompiled code names. Most stand only as names for pointers that the code
// reads and writes through byte offsets; fields are declared where code reads them by name.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// An empty struct has size 1 in C#, so these types carry no layout. They only give distinct
/// pointer types to the extern signatures below, and sizeof or pointer arithmetic on them says
/// nothing about the memory behind them.
/// </summary>
internal struct NativeBlock { }
internal struct NativeSegment { }
internal struct StringFormatHandle { }
internal struct GraphicsHandle { }
internal struct FontHandle { }
internal struct BrushHandle { }
internal struct PenHandle { }
internal struct GraphicsCanvas { }
internal struct HDC__ { }
internal struct _s__ThrowInfo { }
internal struct _EXCEPTION_POINTERS { }
/// <summary>
/// The same name also exists inside namespace std. The global and std types are distinct, so a
/// pointer to one does not convert to the other without a cast; OwnedBlockAa and OwnedBlockAb are
/// repeated the same way.
/// </summary>
internal struct StoredSizeHolder { }
internal struct OwnedBlockW { }
internal struct OwnedBlockZ { }
internal struct OwnedBlockAb { }
/// <summary>
/// The nested _Node gives a separate pointer type for this block's nodes.
/// </summary>
internal struct OwnedBlockAa { internal struct _Node { } }
internal struct Force_Dis { }
internal struct bz { }
internal struct ca { }
internal struct jl { }

/// <summary>Formula drawing target: a GCHandle to the Graphics, pointer-sized.</summary>
internal struct TextStringCanvas { public IntPtr hGraphics; }

/// <summary>Circular base plate: results T, Pc, Xn at 0/8/16, inputs at 24..64 (Module1.cs).</summary>
internal struct CirclesSolePlate { public double T, Pc, Xn, N, e, R, Lt, n, A; }
/// <summary>
/// SolveY declares these as stack locals, fills them through InitYFunction and InitYFunctionTwo and
/// passes their addresses. The value forms keep R, e, u and v.
/// </summary>
internal struct YFunction { public double R, e, u, v; }
internal struct YFunctionTwo { public double R, e, u, v; }
/// <summary>
/// The derivative forms keep only R, e and u; their Init functions take no v.
/// </summary>
internal struct DyFunction { public double R, e, u; }
internal struct DyFunctionTwo { public double R, e, u; }

internal static class CrtImplementationDetails
{
    /// <summary>
    /// An enum with no members; only its name is used.
    /// </summary>
    internal static class Progress { internal enum State { } }
}

namespace std
{
    /// <summary>
    /// These types are reached with the namespace prefix, as in std.ForceDisVector, which keeps
    /// them apart from same-named global types.
    /// </summary>
    internal struct exception { }
    internal struct logic_error { }
    internal struct locale { internal struct facet { } }
    internal struct _Aux_cont { }
    internal struct _Container_base_aux { }
    internal struct _Iterator_base_aux { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct NativeTag { }
    internal struct NativeCell { }
    internal struct NativeRef { }
    internal struct NativeSlice { }
    internal struct NativeCursor { }
    internal struct NativeStringBuffer { }
    /// <summary>
    /// Nested iterator types; ada and adl take pointers to const_iterator.
    /// </summary>
    internal struct StoredSizeHolder { internal struct iterator { } internal struct const_iterator { } }
    internal struct OwnedBlockAa { internal struct _Node { } }
    internal struct OwnedBlockAb { }
    internal struct LineVector { }
    internal struct LineVectorProxy { }
    internal struct LineAllocatorProxy { }
    internal struct LineIterator { }
    internal struct LineConstIterator { }
    internal struct EmptyLineIterator { }
    internal struct EmptyLineConstIterator { }
    internal struct ArcVector { }
    internal struct ArcVectorProxy { }
    internal struct ArcAllocatorProxy { }
    internal struct ArcIterator { }
    internal struct ArcConstIterator { }
    internal struct EmptyArcIterator { }
    internal struct EmptyArcConstIterator { }
    internal struct aj { }
    internal struct am { }
    internal struct an { }
    internal struct ao { }
    internal struct ap { }
    internal struct aq { }
    internal struct LessDouble { }
    internal struct cb { internal struct dh { } }
    internal struct cc { internal struct dj { } }
    internal struct cd { internal struct dl { } }
    internal struct ForceDisVector { }
    internal struct ForceDisIterator { }
    internal struct ForceDisConstIterator { }
    internal struct ch { }
    internal struct ci { }
    internal struct cj { }
    internal struct cp { }
    internal struct cq { }
    internal struct cr { }
    internal struct cs { }
    internal struct ct { internal struct _Node { } }
    internal struct cu { internal struct _Node { } }
    internal struct cv { internal struct _Node { } }
    internal struct cw { }
    internal struct cx { }
    internal struct cy { }
    internal struct cz { }
    internal struct da { }
    internal struct db { }
    internal struct dc { }
    internal struct dd { }
    internal struct de { }
    internal struct df { }
}

namespace LGS
{
    /// <summary>
    /// Pointer types for the light-gauge section externs from ConstructGaugeSection to EraseAllArcs
    /// below.
    /// </summary>
    internal struct LightGaugeSectionDef { }
    internal struct GeLine { }
    internal struct ArcSegment2D { }
}

namespace Section
{
    /// <summary>Native section results; offsets as the 32-bit code reads them (Ix at 80, AN at 240).</summary>
    [StructLayout(LayoutKind.Explicit, Size = 376)]
    public struct SectionData
    {
        /// <summary>
        /// Explicit layout fixes each field at its byte offset regardless of declaration order.
        /// Bytes 0 to 15, 192 to 239 and 249 to 375 belong to the struct through Size but have no
        /// named field.
        /// </summary>
        [FieldOffset(16)] public double X_Min;
        [FieldOffset(24)] public double X_Max;
        [FieldOffset(32)] public double Y_Min;
        [FieldOffset(40)] public double Y_Max;
        [FieldOffset(48)] public double NeutralAxisX;
        [FieldOffset(56)] public double NeutralAxisY;
        [FieldOffset(64)] public double A_Per;
        [FieldOffset(72)] public double A_Area;
        [FieldOffset(80)] public double Ix;
        [FieldOffset(88)] public double Iy;
        [FieldOffset(96)] public double Wx1;
        [FieldOffset(104)] public double Wx2;
        [FieldOffset(112)] public double Wy1;
        [FieldOffset(120)] public double Wy2;
        [FieldOffset(128)] public double Ixy;
        [FieldOffset(136)] public double Alpha;
        [FieldOffset(144)] public double Ix0;
        [FieldOffset(152)] public double Iy0;
        [FieldOffset(160)] public double CntX;
        [FieldOffset(168)] public double CntY;
        [FieldOffset(176)] public double Wpx;
        [FieldOffset(184)] public double Wpy;
        [FieldOffset(240)] public double AN;
        /// <summary>
        /// One byte wide at offset 248; declaring it sbyte keeps exactly that width.
        /// </summary>
        [FieldOffset(248)] public sbyte IsAN;
    }
    /// <summary>
    /// Section shape types used only as pointer parameters and returns of the copy externs bcb
    /// through bfb.
    /// </summary>
    internal struct BeBase { }
    internal struct RectangleSection { }
    internal struct AngleSection { }
    internal struct BoxSection { }
    internal struct TeeSection { }
    internal struct CompositeTeeSection { }
    internal struct TriangleSection { }
    internal struct CurvedSection { }
    internal struct HollowCircleSection { }
    internal struct SolidCircleSection { }
    internal struct ThinWallSection { }
    internal struct PlateSection { }

    public partial class Region
    {
        // Frees the native section (Dispose).
        unsafe void FreeNativeRegion()
        {
            // Setting pRegion to null after the free makes a repeated call, such as a second
            // Dispose, do nothing.
            if (pRegion != null) Module1.delete(pRegion);
            pRegion = null;
        }
    }
}

internal partial class Module1
{
    // The native half of the mixed-mode DLL; no such library ships. Externs still declared against
    // it are reached by no entry point that 001 uses.
    internal const string NativeLib = "CraneDLL.Native";

    // Native helpers with no body in the decompilation.
    [DllImport(NativeLib)] internal static extern unsafe bz* aii(ca* p0, int p1);
    /// <summary>
    /// DllImport binds lazily: the library and each entry point are looked up on the first call to
    /// that function. A DllNotFoundException or EntryPointNotFoundException therefore appears at
    /// that call, not when the type loads.
    /// </summary>
    [DllImport(NativeLib)] internal static extern unsafe Force_Dis* aic(bz* p0, int p1);
    [DllImport(NativeLib)] internal static extern unsafe Force_Dis* bxm(bz* p0, int p1);
    [DllImport(NativeLib)] internal static extern unsafe void ain(std.ForceDisVector* p0, Force_Dis* p1);
    [DllImport(NativeLib)] internal static extern unsafe void aio(std.ForceDisVector* p0);
    [DllImport(NativeLib)] internal static extern unsafe void agk(std.cd* p0);
    [DllImport(NativeLib)] internal static extern unsafe void agp();
    [DllImport(NativeLib)] internal static extern unsafe Force_Dis* agf(std.NativeCell* p0, uint p1);
    [DllImport(NativeLib)] internal static extern unsafe void ahh(std.cv._Node* p0);
    [DllImport(NativeLib)] internal static extern unsafe void ada(std.StoredSizeHolder.const_iterator* p0);
    [DllImport(NativeLib)] internal static extern unsafe void adl(std.StoredSizeHolder.const_iterator* p0);
    /// <summary>
    /// The two overloads differ only in int versus uint, and C# overload resolution picks between
    /// them by the argument's type.
    /// </summary>
    [DllImport(NativeLib)] internal static extern unsafe void delete(int p0);
    [DllImport(NativeLib)] internal static extern unsafe void delete(uint p0);
    /// <summary>
    /// SectionData is passed by pointer, so the callee sees the full 376 bytes reserved by Size.
    /// </summary>
    [DllImport(NativeLib)] internal static extern unsafe void bby(Section.SectionData* p0);
    [DllImport(NativeLib)] internal static extern unsafe Section.SectionData* bgy(Section.SectionData* p0, Section.SectionData* p1);
    [DllImport(NativeLib)] internal static extern unsafe Section.RectangleSection* bcb(Section.RectangleSection* p0, Section.RectangleSection* p1);
    [DllImport(NativeLib)] internal static extern unsafe Section.AngleSection* bck(Section.AngleSection* p0, Section.AngleSection* p1);
    [DllImport(NativeLib)] internal static extern unsafe Section.BoxSection* bco(Section.BoxSection* p0, Section.BoxSection* p1);
    [DllImport(NativeLib)] internal static extern unsafe Section.TeeSection* bcs(Section.TeeSection* p0, Section.TeeSection* p1);
    [DllImport(NativeLib)] internal static extern unsafe Section.CompositeTeeSection* bej(Section.CompositeTeeSection* p0, Section.CompositeTeeSection* p1);
    [DllImport(NativeLib)] internal static extern unsafe Section.TriangleSection* bes(Section.TriangleSection* p0, Section.TriangleSection* p1);
    [DllImport(NativeLib)] internal static extern unsafe Section.CurvedSection* bfb(Section.CurvedSection* p0, Section.CurvedSection* p1);
    [DllImport(NativeLib)] internal static extern unsafe jl* bgv(jl* p0);
    [DllImport(NativeLib)] internal static extern unsafe LGS.LightGaugeSectionDef* ConstructGaugeSection(LGS.LightGaugeSectionDef* p0);
    [DllImport(NativeLib)] internal static extern unsafe void DestructGaugeSection(LGS.LightGaugeSectionDef* p0);
    [DllImport(NativeLib)] internal static extern unsafe void GaugeSectionDestructor(LGS.LightGaugeSectionDef* p0);
    /// <summary>
    /// U1 marshals the return as a one-byte boolean. The default for bool is the four-byte Win32
    /// BOOL, which would also read three more bytes of the return value.
    /// </summary>
    [DllImport(NativeLib)] [return: MarshalAs(UnmanagedType.U1)] internal static extern unsafe bool CalcGaugeSection(LGS.LightGaugeSectionDef* p0);
    [DllImport(NativeLib)] internal static extern unsafe void CopyLines(LGS.GeLine* p0, LGS.GeLine* p1, LGS.GeLine* p2);
    [DllImport(NativeLib)] internal static extern unsafe LGS.GeLine* UninitializedCopyLines(std.LineVector* p0, LGS.GeLine* p1, LGS.GeLine* p2, LGS.GeLine* p3);
    [DllImport(NativeLib)] internal static extern unsafe LGS.GeLine* AllocateLines(std.NativeSlice* p0, uint p1);
    [DllImport(NativeLib)] internal static extern unsafe void EraseAllLines(std.LineVector* p0);
    [DllImport(NativeLib)] internal static extern unsafe void ThrowLineVectorTooLong();
    /// <summary>
    /// Line and arc externs come in parallel sets with matching parameter shapes: LGS.GeLine goes
    /// with std.LineVector, and LGS.ArcSegment2D with std.ArcVector.
    /// </summary>
    [DllImport(NativeLib)] internal static extern unsafe void CopyArcs(LGS.ArcSegment2D* p0, LGS.ArcSegment2D* p1, LGS.ArcSegment2D* p2);
    [DllImport(NativeLib)] internal static extern unsafe LGS.ArcSegment2D* UninitializedCopyArcs(std.ArcVector* p0, LGS.ArcSegment2D* p1, LGS.ArcSegment2D* p2, LGS.ArcSegment2D* p3);
    [DllImport(NativeLib)] internal static extern unsafe LGS.ArcSegment2D* AllocateArcs(std.NativeCursor* p0, uint p1);
    [DllImport(NativeLib)] internal static extern unsafe void EraseAllArcs(std.ArcVector* p0);
    [DllImport(NativeLib)] internal static extern unsafe void ThrowArcVectorTooLong();

    // The beam's destructor (DeleteCraneBeam).
    internal static unsafe void RunCraneBeamDestructor(CraneBeam* self) { DestructCraneBeam(self); }
}
