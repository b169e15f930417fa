using System;

/// <summary>
/// Crane beam under a moving wheel train, simply supported over span L (m). Wheel i carries F[i]
/// (kN) and D[i] is the spacing (m) from wheel i to wheel i+1. The beam keeps its own copies of F
/// and D; pointers are full width, so the layout holds on 64-bit.
/// </summary>
internal unsafe struct CraneBeam
{
    public double L;
    public double* F;
    public double* D;
    public int Count;
    public double MaxM, MaxV, VatMaxM, XatMaxM;
}

internal partial class Module1
{
    internal static unsafe CraneBeam* ConstructCraneBeam(CraneBeam* self, double L, double* F, double* D, int count)
    {
        self->L = L;
        self->Count = count;
        self->F = count > 0 ? (double*)@new((uint)(count * sizeof(double))) : null;
        self->D = count > 0 ? (double*)@new((uint)(count * sizeof(double))) : null;
        for (int i = 0; i < count; i++)
        {
            self->F[i] = F[i];
            self->D[i] = D[i];
        }
        self->MaxM = self->MaxV = self->VatMaxM = self->XatMaxM = 0.0;
        return self;
    }

    internal static unsafe void DestructCraneBeam(CraneBeam* self)
    {
        delete(self->F);
        delete(self->D);
        self->F = self->D = null;
    }

    /// <summary>
    /// Moment M and shears left/right of section x (m from the left support) with wheel 0 at s; only
    /// wheels on the span [0, L] act.
    /// </summary>
    static unsafe void TrainEffects(CraneBeam* b, double s, double x, out double M, out double Vl, out double Vr)
    {
        double L = b->L, eps = 1e-9 * L, pos = s, RA = 0.0, left = 0.0, at = 0.0;
        M = 0.0;
        for (int i = 0; i < b->Count; pos += b->D[i], i++)
        {
            if (pos < -eps || pos > L + eps) continue;
            RA += b->F[i] * (L - pos) / L;
            if (pos < x - eps) { left += b->F[i]; M -= b->F[i] * (x - pos); }
            else if (pos <= x + eps) at += b->F[i];
        }
        M += RA * x;
        Vl = RA - left;
        Vr = Vl - at;
    }

    /// <summary>
    /// The moving-load scan. Absolute maximum moment: for each wheel k and each run of wheels i..k..j
    /// on the span, the moment under k is greatest where k and the run's resultant stand equally
    /// about midspan; that place is held within the positions that keep i..j on the span. Maximum
    /// shear: the greater support reaction with a wheel at either support. Also keeps the shear at
    /// the maximum-moment section (the greater side) and that section's place.
    /// </summary>
    internal static unsafe void CalcCraneBeam(CraneBeam* b)
    {
        int n = b->Count;
        double L = b->L, M, Vl, Vr;
        double* x = stackalloc double[Math.Max(n, 1)];
        for (int i = 1; i < n; i++) x[i] = x[i - 1] + b->D[i - 1];
        b->MaxM = b->MaxV = b->VatMaxM = b->XatMaxM = 0.0;
        for (int k = 0; k < n; k++)
            for (int i = 0; i <= k; i++)
                for (int j = k; j < n; j++)
                {
                    double lo = x[k] - x[i], hi = L - (x[j] - x[k]), W = 0.0, Wx = 0.0;
                    if (lo > hi + 1e-9 * L) continue;
                    for (int m = i; m <= j; m++) { W += b->F[m]; Wx += b->F[m] * x[m]; }
                    if (W <= 0.0) continue;
                    double a = Math.Min(hi, Math.Max(lo, (L - (Wx / W - x[k])) / 2.0));
                    TrainEffects(b, a - x[k], a, out M, out Vl, out Vr);
                    if (M > b->MaxM)
                    {
                        b->MaxM = M;
                        b->VatMaxM = Math.Max(Math.Abs(Vl), Math.Abs(Vr));
                        b->XatMaxM = a;
                    }
                }
        for (int k = 0; k < n; k++)
        {
            TrainEffects(b, -x[k], 0.0, out M, out Vl, out Vr);
            b->MaxV = Math.Max(b->MaxV, Math.Abs(Vl));
            TrainEffects(b, L - x[k], L, out M, out Vl, out Vr);
            b->MaxV = Math.Max(b->MaxV, Math.Abs(Vr));
        }
    }
}
