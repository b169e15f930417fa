/*
 * Holds formula text and a native formula handle created at construction. The first read of Size
 * passes the text to the native side, which reports width and height. Draw uses that result before
 * asking the native side to paint onto a Graphics, and Dispose frees the handle.
 */
namespace Formula;

using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public unsafe class Canvas : IDisposable
{
    private string m_strContent;
    private void* m_hFormula;
    private float m_fHeight;
    private float m_fCanvasWidth;
    private float m_fCanvasHeight;
    private bool bParsed;

    // Private copy constructor
    private Canvas(Canvas other)
    {
    }

    // Constructor that takes a string and a float
    public Canvas(string strContent, float fHeight)
    {
        m_strContent = strContent.Clone() as string;
        m_fHeight = fHeight;
        // Width and height stay 1 by 1 until the first Size read replaces them.
        m_fCanvasWidth = 1.0F;
        m_fCanvasHeight = 1.0F;
        bParsed = false;
        m_hFormula = Module1._CreateFormula_(m_fHeight);
    }

    /// <summary>
    /// Size of the formula; the first call hands the content to the native formula, which lays it
    /// out.
    /// </summary>
    public SizeF Size
    {
        get
        {
            if (!bParsed)
            {
                float w, h;
                // fixed pins the string so the native call gets a stable char pointer; evaluation
                // happens once, and later reads return the cached size.
                fixed (char* s = m_strContent)
                    Module1._FormulaEval_(m_hFormula, s, &w, &h);
                m_fCanvasWidth = w;
                m_fCanvasHeight = h;
                bParsed = true;
            }
            return new SizeF(m_fCanvasWidth, m_fCanvasHeight);
        }
    }

    public void Draw(Graphics g)
    {
        // Reading Size forces the evaluation before drawing.
        SizeF size = Size;
        // The Graphics reaches native code as a GCHandle pointer, which is freed in finally so it
        // does not outlive the call even if drawing throws.
        GCHandle hg = GCHandle.Alloc(g);
        TextStringCanvas tcs;
        tcs.hGraphics = GCHandle.ToIntPtr(hg);
        try
        {
            Module1._FormulaDraw2_(m_hFormula, &tcs);
        }
        finally
        {
            hg.Free();
        }
    }

    private void Release()
    {
        Module1._DeleteFormula_(m_hFormula);
        m_hFormula = null;
    }

    private void Destroy()
    {
        Module1._DeleteFormula_(m_hFormula);
        m_hFormula = null;
    }

    [SpecialName]
    private Canvas op_Assign(Canvas other)
    {
        return this;
    }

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
