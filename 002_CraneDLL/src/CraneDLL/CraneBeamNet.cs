/*
 * Wraps a native crane beam. The constructor copies the span length and paired load arrays into
 * unmanaged memory and builds the native beam. Calc runs its moving-load scan and copies three
 * results back, and GetMaxVatMaxM reads one more result of that same scan. The native object is
 * owned through pCB until Dispose tears it down, so Calc must come before GetMaxVatMaxM and
 * neither may follow Dispose.
 */
namespace CraneDLL;

using System;
using System.Runtime.InteropServices;

public unsafe class CraneBeamNet : IDisposable
{
    public double MomentCapacity;
    public double ShearCapacity;
    // cppWrapper pointer
    private CraneBeam* pCB;
    // Constructor implementation
    public CraneBeamNet(double L, double[] F, double[] D)
    {
        // Only matching pairs are passed: with 3 entries in F and 2 in D, count is 2 and F[2] is
        // ignored.
        int count = Math.Min(F.Length, D.Length);
        double* FArr = null;
        double* DArr = null;
        int i;
        // With no pairs, the beam is built with null load pointers and a count of zero.
        if (count < 1)
        {
            // 296 bytes are requested and the beam is built in place. If the constructor throws,
            // the finally block returns the raw memory; otherwise ownership passes to pCB, and a
            // failed allocation leaves pCB null.
            CraneBeam* mem = (CraneBeam*)Module1.@new(296u);
            bool constructed = false;
            CraneBeam* beam;
            try
            {
                beam = (mem != null) ? Module1.ConstructCraneBeam(mem, L, null, null, 0) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed) Module1.delete(mem);
            }
            pCB = beam;
        }
        else
        {
            // The managed arrays are copied to unmanaged buffers that exist only for the
            // constructor call and are freed right after it.
            FArr = (double*)Marshal.AllocHGlobal(count * sizeof(double));
            DArr = (double*)Marshal.AllocHGlobal(count * sizeof(double));

            for (i = 0; i < count; i++)
            {
                FArr[i] = F[i];
                DArr[i] = D[i];
            }
            CraneBeam* mem = (CraneBeam*)Module1.@new(296u);
            bool constructed = false;
            CraneBeam* beam;
            try
            {
                beam = (mem != null) ? Module1.ConstructCraneBeam(mem, L, FArr, DArr, count) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed) Module1.delete(mem);
            }
            pCB = beam;
            Marshal.FreeHGlobal((IntPtr)FArr);
            Marshal.FreeHGlobal((IntPtr)DArr);
        }
    }

    /// <summary>
    /// Runs the moving-load scan: M = absolute maximum moment (kN·m), V = maximum shear (kN),
    /// D = place of the maximum-moment section (m from the left support).
    /// </summary>
    public void Calc(ref double M, ref double V, ref double D)
    {
        Module1.CalcCraneBeam(pCB);
        M = pCB->MaxM;
        V = pCB->MaxV;
        D = pCB->XatMaxM;
    }

    // Shear at the maximum-moment section, as the last Calc found it.
    public void GetMaxVatMaxM(ref double V)
    {
        V = pCB->VatMaxM;
    }

    private void Release()
    {
        CraneBeam* beam = pCB;
        if (beam != null)
        {
            Module1.DestructCraneBeam(beam);
            Module1.delete(beam);
        }
        pCB = null;
    }

    private void Destroy()
    {
        CraneBeam* beam = pCB;
        if (beam != null)
        {
            Module1.DestructCraneBeam(beam);
            Module1.delete(beam);
        }
        pCB = null;
    }

    /// <summary>
    /// Both branches run the same teardown of destruct, free and clear pCB, so a second Dispose
    /// finds pCB null and does nothing.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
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
