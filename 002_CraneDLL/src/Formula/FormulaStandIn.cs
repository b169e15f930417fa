// STAND-IN for the native formula renderer (_CreateFormula_, _FormulaEval_, _FormulaDraw2_,
// _DeleteFormula_), which is not part of this build. It does not lay out the formula markup: it
// measures and draws the formula's text as one line with System.Drawing ('#' separators shown as
// spaces), black on white, at the height given to the canvas (pixels).
using System;
using System.Drawing;
using System.Runtime.InteropServices;

internal partial class Module1
{
    sealed class FormulaText
    {
        public Font Font;
        public string Text = "";
    }

    static unsafe FormulaText GetFormulaText(void* hFormula)
    {
        return (FormulaText)GCHandle.FromIntPtr((IntPtr)hFormula).Target;
    }

    public static unsafe void* _CreateFormula_(float p0)
    {
        FormulaText f = new FormulaText { Font = new Font(FontFamily.GenericSerif, p0, GraphicsUnit.Pixel) };
        return (void*)GCHandle.ToIntPtr(GCHandle.Alloc(f));
    }

    public static unsafe void _DeleteFormula_(void* p0)
    {
        if (p0 == null) return;
        GCHandle h = GCHandle.FromIntPtr((IntPtr)p0);
        ((FormulaText)h.Target).Font.Dispose();
        h.Free();
    }

    // Keeps the text for drawing and gives its size.
    public static unsafe void _FormulaEval_(void* p0, char* p1, float* p2, float* p3)
    {
        FormulaText f = GetFormulaText(p0);
        f.Text = new string(p1).Replace('#', ' ');
        using (Bitmap bm = new Bitmap(1, 1))
        using (Graphics g = Graphics.FromImage(bm))
        {
            SizeF s = g.MeasureString(f.Text, f.Font);
            *p2 = s.Width;
            *p3 = s.Height;
        }
    }

    public static unsafe void _FormulaDraw2_(void* p0, TextStringCanvas* p1)
    {
        FormulaText f = GetFormulaText(p0);
        Graphics g = (Graphics)GCHandle.FromIntPtr(p1->hGraphics).Target;
        g.Clear(Color.White);
        g.DrawString(f.Text, f.Font, Brushes.Black, 0f, 0f);
    }
}
