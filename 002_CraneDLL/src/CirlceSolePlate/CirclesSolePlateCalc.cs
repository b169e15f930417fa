using System;

/// <summary>
/// Solvers of the circular base plate (radius R, anchor bolts nA at Lt from the edge, so at
/// v = 2R - Lt from the compressed edge). Pressure grows linearly from 0 at depth x to Pc at the
/// edge; bolt force T = nA·Pc·(v - x)/x. The neutral-axis depth x is the root of the Y functions.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Newton on Y/Dy (Two: the tension case) for a root in [lo, hi], where Y changes sign; a step
    /// that leaves the bracket is replaced by bisection. NaN when Y keeps one sign.
    /// </summary>
    static unsafe double SolveY(bool two, double R, double e, double u, double v, double lo, double hi)
    {
        YFunction y; DyFunction dy; YFunctionTwo y2; DyFunctionTwo dy2;
        InitYFunction(&y, R, e, u, v); InitDyFunction(&dy, R, e, u);
        InitYFunctionTwo(&y2, R, e, u, v); InitDyFunctionTwo(&dy2, R, e, u);
        double flo = two ? EvaluateYFunctionTwo(&y2, lo) : EvaluateYFunction(&y, lo);
        double fhi = two ? EvaluateYFunctionTwo(&y2, hi) : EvaluateYFunction(&y, hi);
        if (flo == 0.0) return lo;
        if (fhi == 0.0) return hi;
        if ((flo < 0.0) == (fhi < 0.0)) return double.NaN;
        double x = (lo + hi) / 2.0;
        for (int i = 0; i < 200; i++)
        {
            double f = two ? EvaluateYFunctionTwo(&y2, x) : EvaluateYFunction(&y, x);
            if (f == 0.0) return x;
            if ((f < 0.0) == (flo < 0.0)) lo = x; else hi = x;
            double xn = x - f / (two ? EvaluateDyFunctionTwo(&dy2, x) : EvaluateDyFunction(&dy, x));
            if (!(xn > lo && xn < hi)) xn = (lo + hi) / 2.0;
            if (Math.Abs(xn - x) <= 1e-12 * R) return xn;
            x = xn;
        }
        return x;
    }

    /// <summary>
    /// Compression N at eccentricity e. 1: trapezoid, e ≤ R/4, Pc = N/A + N·e/W, T = 0, Xn = 2R;
    /// 2: triangle reaching past the bolts, T = 0; 3: small triangle, bolts in tension; 0: no root.
    /// </summary>
    internal static unsafe int SolveCompression(CirclesSolePlate* p)
    {
        double N = p->N, e = p->e, R = p->R, v = 2.0 * R - p->Lt, nA = p->n * p->A, x;
        if (e <= R / 4.0)
        {
            p->Pc = N / (Math.PI * R * R) * (1.0 + 4.0 * e / R);
            p->T = 0.0;
            p->Xn = 2.0 * R;
            return 1;
        }
        YFunction y0;
        InitYFunction(&y0, R, e, 0.0, v);
        if (EvaluateYFunction(&y0, v) <= 0.0)
        {
            x = SolveY(false, R, e, 0.0, v, v, 2.0 * R);
            if (double.IsNaN(x)) return 0;
            p->Pc = N * x / (2.0 * Q(R, x));
            p->T = 0.0;
            p->Xn = x;
            return 2;
        }
        x = SolveY(false, R, e, nA * (e + R - p->Lt), v, 0.0, v);
        double Pc = N * x / (2.0 * Q(R, x) - nA * (v - x));
        if (double.IsNaN(x) || !(Pc > 0.0)) return 0;
        p->Pc = Pc;
        p->T = nA * Pc * (v - x) / x;
        p->Xn = x;
        return 3;
    }

    /// <summary>
    /// Tension N at eccentricity e toward the bolts. 1: e within the bolt line (R - Lt), bolts alone
    /// carry it, T = N(R - Lt + e)/(2(R - Lt)), Pc = 0; 2: triangle of compression; 0: no root.
    /// </summary>
    internal static unsafe int SolveTension(CirclesSolePlate* p)
    {
        double N = p->N, e = p->e, R = p->R, a = R - p->Lt, v = 2.0 * R - p->Lt, nA = p->n * p->A;
        if (e <= a)
        {
            p->T = N * (a + e) / (2.0 * a);
            p->Pc = 0.0;
            p->Xn = 0.0;
            return 1;
        }
        double x = SolveY(true, R, e, nA * (a - e), v, 0.0, v);
        double Pc = N * x / (nA * (v - x) - 2.0 * Q(R, x));
        if (double.IsNaN(x) || !(Pc > 0.0)) return 0;
        p->Pc = Pc;
        p->T = nA * Pc * (v - x) / x;
        p->Xn = x;
        return 2;
    }
}
