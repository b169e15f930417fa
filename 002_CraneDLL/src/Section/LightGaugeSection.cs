/*
 * Mirrors a native light-gauge section definition in managed fields. Construction allocates and
 * builds the native definition, and CalcParam runs the native calculation and copies 22 results
 * into the public fields. The copy constructor and op_Assign duplicate both the fields and the
 * native contents. All fields stay zero until a successful CalcParam, and Dispose tears down the
 * native object owned through pLGS.
 */
namespace Section;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public unsafe class LightGaugeSection : IDisposable
{
    // Public fields
    public double MinX;
    public double MaxX;
    public double MinY;
    public double MaxY;
    public double NeutralAxisX;
    public double NeutralAxisY;
    public double Peri;
    public double Area;
    public double Ix;
    public double Iy;
    public double Wx1;
    public double Wx2;
    public double Wy1;
    public double Wy2;
    public double Ixy;
    public double Alpha;
    public double Ix0;
    public double Iy0;
    public double CntX;
    public double CntY;
    public double Wpx;
    public double Wpy;
    // Private field
    private LGS.LightGaugeSectionDef* pLGS;

    // Copy constructor
    public LightGaugeSection(LightGaugeSection other) : this()
    {
        MinX = other.MinX;
        MaxX = other.MaxX;
        MinY = other.MinY;
        MaxY = other.MaxY;
        NeutralAxisX = other.NeutralAxisX;
        NeutralAxisY = other.NeutralAxisY;
        Peri = other.Peri;
        Area = other.Area;
        Ix = other.Ix;
        Iy = other.Iy;
        Wx1 = other.Wx1;
        Wx2 = other.Wx2;
        Wy1 = other.Wy1;
        Wy2 = other.Wy2;
        Ixy = other.Ixy;
        Alpha = other.Alpha;
        Ix0 = other.Ix0;
        Iy0 = other.Iy0;
        CntX = other.CntX;
        CntY = other.CntY;
        Wpx = other.Wpx;
        Wpy = other.Wpy;
        // When other has no native definition, only the managed fields are copied and this object
        // keeps its freshly built one.
        if (other.pLGS != null)
        {
            Module1.CopyGaugeSection(this.pLGS, other.pLGS);
        }
    }

    // Parameterless constructor
    public LightGaugeSection()
    {
        MinX = 0.0;
        MaxX = 0.0;
        MinY = 0.0;
        MaxY = 0.0;
        NeutralAxisX = 0.0;
        NeutralAxisY = 0.0;
        Peri = 0.0;
        Area = 0.0;
        Ix = 0.0;
        Iy = 0.0;
        Wx1 = 0.0;
        Wx2 = 0.0;
        Wy1 = 0.0;
        Wy2 = 0.0;
        Ixy = 0.0;
        Alpha = 0.0;
        Ix0 = 0.0;
        Iy0 = 0.0;
        CntX = 0.0;
        CntY = 0.0;
        Wpx = 0.0;
        Wpy = 0.0;

        // 248 bytes are requested and the definition is built in place. If construction throws,
        // the finally block frees the raw memory; otherwise ownership passes to pLGS, and a failed
        // allocation leaves pLGS null.
        LGS.LightGaugeSectionDef* tempPtr = (LGS.LightGaugeSectionDef*)Module1.@new(248u);
        bool constructed = false;
        LGS.LightGaugeSectionDef* def;
        try
        {
            def = (tempPtr != null) ? Module1.ConstructGaugeSection(tempPtr) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed) Module1.delete(tempPtr);
        }
        pLGS = def;
    }

    private void Release()
    {
        LGS.LightGaugeSectionDef* temp = pLGS;
        // Destructs and frees the definition, then clears pLGS so a second call does nothing.
        if (temp != null)
        {
            Module1.DestructGaugeSection(temp);
            Module1.delete(temp);
        }
        pLGS = null;
    }

    // Releases the native section definition
    private void Destroy()
    {
        if (pLGS != null)
        {
            // pLGS is cleared before the native teardown, so if that teardown throws, the field no
            // longer points at a half-destroyed definition.
            var temp = pLGS;
            pLGS = null;
            Module1.DestructGaugeSection(temp);
            Module1.delete(temp);
        }
        pLGS = null;
    }

    // Assignment operator
    [SpecialName]
    public LightGaugeSection op_Assign(LightGaugeSection other)
    {
        // The fields are overwritten from other, but the native definition is copied only when
        // other has one; returning this allows chained assignment.
        MinX = other.MinX;
        MaxX = other.MaxX;
        MinY = other.MinY;
        MaxY = other.MaxY;
        NeutralAxisX = other.NeutralAxisX;
        NeutralAxisY = other.NeutralAxisY;
        Peri = other.Peri;
        Area = other.Area;
        Ix = other.Ix;
        Iy = other.Iy;
        Wx1 = other.Wx1;
        Wx2 = other.Wx2;
        Wy1 = other.Wy1;
        Wy2 = other.Wy2;
        Ixy = other.Ixy;
        Alpha = other.Alpha;
        Ix0 = other.Ix0;
        Iy0 = other.Iy0;
        CntX = other.CntX;
        CntY = other.CntY;
        Wpx = other.Wpx;
        Wpy = other.Wpy;
        if (other.pLGS != null)
        {
            Module1.CopyGaugeSection(this.pLGS, other.pLGS);
        }
        return this;
    }

    // Equivalent of the CalcParam method
    [return: MarshalAs(UnmanagedType.U1)]
    public bool CalcParam()
    {
        // On failure the method returns false before touching any field, so they keep their
        // previous values.
        if (!Module1.CalcGaugeSection(this.pLGS))
        {
            return false;
        }
        LGS.LightGaugeSectionDef* pTmp = pLGS;
        // The results are read as 22 consecutive doubles from the start of the native definition,
        // 8 bytes apart, in the order of the public fields. Area, the eighth, sits at 7 × 8 = 56
        // and Wpy, the last, at 21 × 8 = 168, so only the first 176 bytes are read.
        MinX = *(double*)((LGS.LightGaugeSectionDef*)pTmp);
        MaxX = *(double*)((nint)pTmp + 8);
        MinY = *(double*)((nint)pTmp + 16);
        MaxY = *(double*)((nint)pTmp + 24);
        NeutralAxisX = *(double*)((nint)pTmp + 32);
        NeutralAxisY = *(double*)((nint)pTmp + 40);
        Peri = *(double*)((nint)pTmp + 48);
        Area = *(double*)((nint)pTmp + 56);
        Ix = *(double*)((nint)pTmp + 64);
        Iy = *(double*)((nint)pTmp + 72);
        Wx1 = *(double*)((nint)pTmp + 80);
        Wx2 = *(double*)((nint)pTmp + 88);
        Wy1 = *(double*)((nint)pTmp + 96);
        Wy2 = *(double*)((nint)pTmp + 104);
        Ixy = *(double*)((nint)pTmp + 112);
        Alpha = *(double*)((nint)pTmp + 120);
        Ix0 = *(double*)((nint)pTmp + 128);
        Iy0 = *(double*)((nint)pTmp + 136);
        CntX = *(double*)((nint)pTmp + 144);
        CntY = *(double*)((nint)pTmp + 152);
        Wpx = *(double*)((nint)pTmp + 160);
        Wpy = *(double*)((nint)pTmp + 168);
        return true;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both branches end in the same teardown, so a second Dispose finds pLGS null and does
        // nothing.
        if (disposing)
        {
            Destroy();
        }
        else
        {
            Release();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
