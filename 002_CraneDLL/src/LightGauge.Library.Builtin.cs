/*
 * Low-level helpers for a gauge-drawing module that work on raw native records at fixed byte
 * offsets, assuming 4-byte pointers throughout. One group wraps GDI+ objects (Graphics, Font,
 * Brush, Pen, StringFormat) in GCHandles and stores each 32-bit handle value in a native slot. A
 * canvas record holds these handles at offsets 4 to 20, and the drawing routines turn them back
 * into objects each time they need one. Another group builds a rotation matrix and copies
 * gauge-section records. The rest implements growable arrays of 48-byte lines and 56-byte arcs,
 * laid out as a container pointer, an allocator, and first, last and end-of-storage pointers, with
 * checked iterators that pair a container pointer with an element pointer.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal partial class Module1
{
    /// <summary>
    /// Fills a 4x4 matrix of doubles (16 values, 8 bytes apart, row by row) with the rotation by
    /// Ceta radians about axis N and returns the same pointer. It uses the axis-angle form c +
    /// n_i·n_j·(1 - c), plus or minus the sine terms. N is read as three doubles x, y, z and is not
    /// normalized, so the result is a pure rotation only for a unit axis. The +z·sin term sits at
    /// row 0, column 1, which makes this the transpose of the usual column-vector matrix. Example:
    /// N = (0,0,1) and Ceta = π/2 give rows (0,1,0,0), (-1,0,0,0) and (0,0,1,0).
    /// </summary>
    internal unsafe static GeMatrix44* BuildRotationMatrix(GeMatrix44* matrix, double Ceta, GeVecPt3D* N)
    {
        double nx = *(double*) ((nint) N);
        double ny = *(double*) ((nint) N + 8);
        // nzy and nzx are the z·y and z·x products that the off-diagonal terms below reuse.
        double nzy = *(double*) ((nint) N + 16) * ny;
        double nzx = *(double*) ((nint) N + 16) * nx;
        double cos = Math.Cos(Ceta);
        double sin = Math.Sin(Ceta);
        // This holds N.x itself, despite its name; the square is taken on the next line.
        double nxSquare = *(double*) ((nint) N);
        double oneMinusCos = 1 - cos;
        *(double*) matrix = ((nxSquare * nxSquare) * oneMinusCos) + cos;
        // The x·y·(1 - c) term is shared by the entries at offsets 8 and 32, which differ only in
        // the sign of z·sin.
        double xyTerm = oneMinusCos * (ny * nx);
        double zSin = *(double*) ((nint) N + 16) * sin;
        *(double*) ((nint) matrix + 8) = zSin + xyTerm;
        // Likewise, x·z·(1 - c) and y·sin serve offsets 16 and 64 with opposite signs.
        double xzTerm = oneMinusCos * nzx;
        double ySin = sin * *(double*) ((nint) N + 8);
        *(double*) ((nint) matrix + 16) = xzTerm - ySin;
        *(double*) ((nint) matrix + 24) = 0;
        *(double*) ((nint) matrix + 32) = xyTerm - zSin;
        double nySquare = *(double*) ((nint) N + 8);
        *(double*) ((nint) matrix + 40) = ((nySquare * nySquare) * oneMinusCos) + cos;
        // y·z·(1 - c) and x·sin serve offsets 48 and 72 with opposite signs.
        double yzTerm = oneMinusCos * nzy;
        double xSin = *(double*) ((nint) N) * sin;
        *(double*) ((nint) matrix + 48) = xSin + yzTerm;
        *(double*) ((nint) matrix + 56) = 0;
        *(double*) ((nint) matrix + 64) = ySin + xzTerm;
        *(double*) ((nint) matrix + 72) = yzTerm - xSin;
        // N.z is squared for the last diagonal entry. The remaining writes zero the fourth column
        // and the bottom row and put 1 at offset 120, so the matrix carries no translation.
        double nzSquare = *(double*) ((nint) N + 16);
        *(double*) ((nint) matrix + 80) = ((nzSquare * nzSquare) * oneMinusCos) + cos;
        *(double*) ((nint) matrix + 88) = 0;
        *(double*) ((nint) matrix + 96) = 0;
        *(double*) ((nint) matrix + 104) = 0;
        *(double*) ((nint) matrix + 112) = 0;
        *(double*) ((nint) matrix + 120) = 1;
        return matrix;
    }

    /// <summary>
    /// Exchanges two doubles in place; when both pointers hold the same address, nothing is
    /// written.
    /// </summary>
    internal unsafe static void SwapDoubles(double* _Left, double* _Right)
    {
        if (_Left != _Right)
        {
            double temp = *_Left;
            *_Left = *_Right;
            *_Right = temp;
        }
    }

    /// <summary>
    /// Reads the UTF-16 pointer stored in the slot that _from_object points to and copies the
    /// zero-terminated text into a new string. A null slot yields null, not an empty string.
    /// </summary>
    internal unsafe static string ReadNativeString(char** _from_object)
    {
        char* value = *_from_object;
        if (value == null)
        {
            return null;
        }
        return new string(value);
    }

    internal unsafe static void DrawTextScaled(TextStringCanvas* canvas, char* text, float x, float y, float fTextScaleX, float fTextScaleY)
    {
    }

    internal unsafe static void DrawTextLine(TextStringCanvas* canvas, float x1, float y1, float x2, float y2)
    {
    }

    /// <summary>
    /// Draws text with GDI+, scaled by fScaleX and fScaleY, while keeping its anchor at (x, y) in
    /// unscaled coordinates. The canvas holds 32-bit GCHandle values: Graphics at offset 4, Font at
    /// 8, Brush at 12 and StringFormat at 20. The current transform is saved first and put back at
    /// the end, so the scale does not carry into later drawing. The smoothing mode is left at
    /// AntiAlias.
    /// </summary>
    internal unsafe static void DrawScaledString(GraphicsCanvas* canvas, char* str, float x, float y, float fScaleX, float fScaleY)
    {
        string text;
        // A null str becomes a null string and is passed to DrawString as is.
        if (str == null)
        {
            text = null;
        }
        else
        {
            text = new string(str);
        }
        IntPtr transformPtr = new IntPtr(*(int*) ((nint) canvas + 4));
        GCHandle transformHandle = (GCHandle) transformPtr;
        // Graphics.Transform returns a copy, so this matrix is unaffected by the ScaleTransform
        // below and can restore the earlier state.
        Matrix transform = ((Graphics) transformHandle.Target).Transform;
        IntPtr smoothingPtr = new IntPtr(*(int*) ((nint) canvas + 4));
        GCHandle smoothingHandle = (GCHandle) smoothingPtr;
        ((Graphics) smoothingHandle.Target).SmoothingMode = SmoothingMode.AntiAlias;
        IntPtr scalePtr = new IntPtr(*(int*) ((nint) canvas + 4));
        GCHandle scaleHandle = (GCHandle) scalePtr;
        ((Graphics) scaleHandle.Target).ScaleTransform(fScaleX, fScaleY);
        IntPtr formatPtr = new IntPtr(*(int*) ((nint) canvas + 20));
        GCHandle formatHandle = (GCHandle) formatPtr;
        StringFormat format = (StringFormat) formatHandle.Target;
        IntPtr brushPtr = new IntPtr(*(int*) ((nint) canvas + 12));
        GCHandle brushHandle = (GCHandle) brushPtr;
        Brush brush = (Brush) brushHandle.Target;
        IntPtr fontPtr = new IntPtr(*(int*) ((nint) canvas + 8));
        GCHandle fontHandle = (GCHandle) fontPtr;
        Font font = (Font) fontHandle.Target;
        // The position is divided by the scale so that, once the scale is applied, the text lands
        // at (x, y). For example, x = 100 with fScaleX = 2 draws at 50, which the transform maps
        // back to 100. A zero scale factor makes these divisions infinite.
        IntPtr drawPtr = new IntPtr(*(int*) ((nint) canvas + 4));
        GCHandle drawHandle = (GCHandle) drawPtr;
        ((Graphics) drawHandle.Target).DrawString(text, font, brush, (float) (((double) x) / ((double) fScaleX)), (float) (((double) y) / ((double) fScaleY)), format);
        // Putting back the saved matrix undoes the ScaleTransform.
        IntPtr restorePtr = new IntPtr(*(int*) ((nint) canvas + 4));
        GCHandle restoreHandle = (GCHandle) restorePtr;
        ((Graphics) restoreHandle.Target).Transform = transform;
    }

    /// <summary>
    /// Draws an anti-aliased line from (x1, y1) to (x2, y2) using the Graphics handle at canvas
    /// offset 4 and the Pen handle at offset 16. The smoothing mode stays AntiAlias afterwards.
    /// </summary>
    internal unsafe static void DrawLine2(GraphicsCanvas* canvas, float x1, float y1, float x2, float y2)
    {
        IntPtr smoothingPtr = new IntPtr(*(int*) ((nint) canvas + 4));
        GCHandle smoothingHandle = (GCHandle) smoothingPtr;
        ((Graphics) smoothingHandle.Target).SmoothingMode = SmoothingMode.AntiAlias;
        IntPtr penPtr = new IntPtr(*(int*) ((nint) canvas + 0x10));
        GCHandle penHandle = (GCHandle) penPtr;
        Pen pen = (Pen) penHandle.Target;
        IntPtr drawPtr = new IntPtr(*(int*) ((nint) canvas + 4));
        GCHandle drawHandle = (GCHandle) drawPtr;
        ((Graphics) drawHandle.Target).DrawLine(pen, x1, y1, x2, y2);
    }

    /// <summary>
    /// Stores _Ptr in the buffer's first slot without copying the bytes, so the buffer now refers
    /// to the caller's memory; returns the buffer.
    /// </summary>
    internal unsafe static std.NativeStringBuffer* SetNativeString(std.NativeStringBuffer* buffer, sbyte* _Ptr)
    {
        *((sbyte**) buffer) = _Ptr;
        return buffer;
    }

    /// <summary>
    /// Deletes the memory referenced from the first slot; the slot still holds the old address
    /// afterwards.
    /// </summary>
    internal unsafe static void FreeNativeString(std.NativeStringBuffer* buffer)
    {
        delete(*((void**) buffer));
    }

    /// <summary>
    /// Returns the stored pointer without changing the slot.
    /// </summary>
    internal unsafe static sbyte* GetNativeString(std.NativeStringBuffer* buffer)
    {
        return *((sbyte**) buffer);
    }

    /// <summary>
    /// Hands the stored pointer to the caller and zeroes the slot, so the buffer no longer refers
    /// to that memory.
    /// </summary>
    internal unsafe static sbyte* ReleaseNativeString(std.NativeStringBuffer* buffer)
    {
        sbyte* value = *((sbyte**) buffer);
        *((int*) buffer) = 0;
        return value;
    }

    /// <summary>
    /// Allocates a normal GCHandle for the Graphics, which keeps the object reachable until the
    /// handle is freed, and writes the handle value into the first slot. GetGraphics and
    /// FreeGraphicsHandle read that slot back, so this must run first.
    /// </summary>
    internal unsafe static GraphicsHandle* CreateGraphicsHandle(GraphicsHandle* handle, Graphics _Hgr)
    {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(_Hgr);
        *((void**) handle) = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the GCHandle in the first slot and zeroes the slot, so the Graphics is no longer kept
    /// alive through it and the slot reads zero.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeGraphicsHandle(GraphicsHandle* handle)
    {
        IntPtr ptr = new IntPtr(*((int*) handle));
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *((int*) handle) = 0;
    }

    /// <summary>
    /// Turns the 32-bit slot value back into its GCHandle and returns the target cast to Graphics;
    /// the cast throws if the handle holds another type.
    /// </summary>
    internal unsafe static Graphics GetGraphics(GraphicsHandle* handle)
    {
        IntPtr ptr = new IntPtr(*((int*) handle));
        GCHandle gcHandle = (GCHandle) ptr;
        return (Graphics) gcHandle.Target;
    }

    /// <summary>
    /// Same pattern as CreateGraphicsHandle, for a Font: the handle value in slot 0 keeps the Font
    /// reachable until FreeFontHandle runs.
    /// </summary>
    internal unsafe static FontHandle* CreateFontHandle(FontHandle* handle, Font _Hfont)
    {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(_Hfont);
        *((void**) handle) = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the Font handle and zeroes its slot.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeFontHandle(FontHandle* handle)
    {
        IntPtr ptr = new IntPtr(*((int*) handle));
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *((int*) handle) = 0;
    }

    /// <summary>
    /// Recovers the Font from the handle value in slot 0.
    /// </summary>
    internal unsafe static Font GetFont(FontHandle* handle)
    {
        IntPtr ptr = new IntPtr(*((int*) handle));
        GCHandle gcHandle = (GCHandle) ptr;
        return (Font) gcHandle.Target;
    }

    /// <summary>
    /// Same pattern, for a Brush; DrawScaledString reads such a handle at canvas offset 12.
    /// </summary>
    internal unsafe static BrushHandle* CreateBrushHandle(BrushHandle* handle, Brush _Hbr)
    {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(_Hbr);
        *((void**) handle) = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the Brush handle and zeroes its slot.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeBrushHandle(BrushHandle* handle)
    {
        IntPtr ptr = new IntPtr(*((int*) handle));
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *((int*) handle) = 0;
    }

    /// <summary>
    /// Recovers the Brush from the handle value in slot 0.
    /// </summary>
    internal unsafe static Brush GetBrush(BrushHandle* handle)
    {
        IntPtr ptr = new IntPtr(*((int*) handle));
        GCHandle gcHandle = (GCHandle) ptr;
        return (Brush) gcHandle.Target;
    }

    /// <summary>
    /// Same pattern, for a Pen; DrawLine2 reads such a handle at canvas offset 16.
    /// </summary>
    internal unsafe static PenHandle* CreatePenHandle(PenHandle* handle, Pen _Hpen)
    {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(_Hpen);
        *((void**) handle) = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the Pen handle and zeroes its slot.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreePenHandle(PenHandle* handle)
    {
        IntPtr ptr = new IntPtr(*((int*) handle));
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *((int*) handle) = 0;
    }

    /// <summary>
    /// Recovers the Pen from the handle value in slot 0.
    /// </summary>
    internal unsafe static Pen GetPen(PenHandle* handle)
    {
        IntPtr ptr = new IntPtr(*((int*) handle));
        GCHandle gcHandle = (GCHandle) ptr;
        return (Pen) gcHandle.Target;
    }

    /// <summary>
    /// Allocates a GCHandle with a null target, so the slot holds a valid handle before any
    /// StringFormat exists. SetStringFormat fills in the target later without changing the handle
    /// value.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static StringFormatHandle* CreateStringFormatHandle(StringFormatHandle* handle)
    {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *((void**) handle) = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the StringFormat handle and zeroes its slot.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeStringFormatHandle(StringFormatHandle* handle)
    {
        IntPtr ptr = new IntPtr(*((int*) handle));
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *((int*) handle) = 0;
    }

    /// <summary>
    /// Replaces the handle's target with _Hnew; any copy of the same handle value now yields the
    /// new format.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static StringFormatHandle* SetStringFormat(StringFormatHandle* handle, StringFormat _Hnew)
    {
        IntPtr ptr = new IntPtr(*((int*) handle));
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = _Hnew;
        return handle;
    }

    /// <summary>
    /// Returns the current target cast to StringFormat; before SetStringFormat runs, this is null.
    /// </summary>
    internal unsafe static StringFormat GetStringFormat(StringFormatHandle* handle)
    {
        IntPtr ptr = new IntPtr(*((int*) handle));
        GCHandle gcHandle = (GCHandle) ptr;
        return (StringFormat) gcHandle.Target;
    }

    /// <summary>
    /// Performs the same read as GetStringFormat.
    /// </summary>
    internal unsafe static StringFormat GetStringFormatAlias(StringFormatHandle* handle)
    {
        IntPtr ptr = new IntPtr(*((int*) handle));
        GCHandle gcHandle = (GCHandle) ptr;
        return (StringFormat) gcHandle.Target;
    }

    /// <summary>
    /// Copies a zero-terminated UTF-16 string into a managed string and maps a null pointer to
    /// null.
    /// </summary>
    internal unsafe static string ToManagedString(char* _from_object)
    {
        string text;
        if (_from_object == null)
        {
            text = null;
        }
        else
        {
            text = new string(_from_object);
        }
        return text;
    }

    /// <summary>
    /// Runs GaugeSectionDestructor on section, then deletes its memory only when bit 0 of _Ondelete
    /// is set. With 0, the object is torn down in place and the storage stays with the caller.
    /// Returns section in both cases, even after the memory has been deleted.
    /// </summary>
    internal unsafe static void* DestroyGaugeSection(LGS.LightGaugeSectionDef* section, uint _Ondelete)
    {
        GaugeSectionDestructor(section);
        if ((_Ondelete & 1) != 0)
        {
            delete(section);
        }
        return section;
    }

    /// <summary>
    /// Copies one gauge section into another. The first 176 bytes are 22 doubles copied by value.
    /// The line arrays at offsets 176 and 200 and the arc array at 224 are then assigned element by
    /// element, so the destination gets its own buffers instead of sharing the source's. Returns
    /// the destination.
    /// </summary>
    internal unsafe static LGS.LightGaugeSectionDef* CopyGaugeSection(LGS.LightGaugeSectionDef* section, LGS.LightGaugeSectionDef* _Right)
    {
        *((double*) section) = *((double*) _Right);
        *((double*) ((nint) section + 8)) = *((double*) ((nint) _Right + 8));
        *((double*) ((nint) section + 16)) = *((double*) ((nint) _Right + 16));
        *((double*) ((nint) section + 24)) = *((double*) ((nint) _Right + 24));
        *((double*) ((nint) section + 32)) = *((double*) ((nint) _Right + 32));
        *((double*) ((nint) section + 40)) = *((double*) ((nint) _Right + 40));
        *((double*) ((nint) section + 48)) = *((double*) ((nint) _Right + 48));
        *((double*) ((nint) section + 56)) = *((double*) ((nint) _Right + 56));
        *((double*) ((nint) section + 64)) = *((double*) ((nint) _Right + 64));
        *((double*) ((nint) section + 72)) = *((double*) ((nint) _Right + 72));
        *((double*) ((nint) section + 80)) = *((double*) ((nint) _Right + 80));
        *((double*) ((nint) section + 88)) = *((double*) ((nint) _Right + 88));
        *((double*) ((nint) section + 96)) = *((double*) ((nint) _Right + 96));
        *((double*) ((nint) section + 104)) = *((double*) ((nint) _Right + 104));
        *((double*) ((nint) section + 112)) = *((double*) ((nint) _Right + 112));
        *((double*) ((nint) section + 120)) = *((double*) ((nint) _Right + 120));
        *((double*) ((nint) section + 128)) = *((double*) ((nint) _Right + 128));
        *((double*) ((nint) section + 136)) = *((double*) ((nint) _Right + 136));
        *((double*) ((nint) section + 144)) = *((double*) ((nint) _Right + 144));
        *((double*) ((nint) section + 152)) = *((double*) ((nint) _Right + 152));
        *((double*) ((nint) section + 160)) = *((double*) ((nint) _Right + 160));
        *((double*) ((nint) section + 168)) = *((double*) ((nint) _Right + 168));
        // Each array record is 24 bytes, which is why the second line array starts at 200 and the
        // arc array at 224.
        AssignLineVector((std.LineVector*) ((nint) section + 176), (std.LineVector*) ((nint) _Right + 176));
        AssignLineVector((std.LineVector*) ((nint) section + 200), (std.LineVector*) ((nint) _Right + 200));
        AssignArcVector((std.ArcVector*) ((nint) section + 224), (std.ArcVector*) ((nint) _Right + 224));
        return section;
    }

    /// <summary>
    /// Makes vector hold a copy of the 48-byte line records of _Right; both keep first, last and
    /// end-of-storage at offsets 12, 16 and 20. The source count picks one of four paths. An empty
    /// source erases everything. A count within the current size overwrites in place. A count
    /// within capacity overwrites the live part and constructs the rest after it. A larger count
    /// drops the old buffer and allocates exactly count elements. Self-assignment does nothing.
    /// </summary>
    internal unsafe static std.LineVector* AssignLineVector(std.LineVector* vector, std.LineVector* _Right)
    {
        if (vector != _Right)
        {
            int rightLast = *((int*) ((nint) _Right + 0x10));
            int rightFirst = *((int*) ((nint) _Right + 12));
            // The byte distance is divided by the 48-byte element size; for example, last - first
            // = 144 gives 3 lines.
            int count = (rightLast - rightFirst) / 0x30;
            if (count == 0)
            {
                EraseAllLines(vector);
            }
            else
            {
                int first = *((int*) ((nint) vector + 12));
                int size = (*((int*) ((nint) vector + 0x10)) - first) / 0x30;
                if ((uint) count <= (uint) size)
                {
                    // The source fits within the live elements, so the lines are copied over them
                    // and last moves to first + count*48.
                    CopyLines((LGS.GeLine*) rightFirst, (LGS.GeLine*) rightLast, (LGS.GeLine*) first);
                    *((int*) ((nint) vector + 0x10)) = (*((int*) ((nint) _Right + 0x10)) - *((int*) ((nint) _Right + 12))) / 0x30 * 0x30 + *((int*) ((nint) vector + 12));
                }
                else
                {
                    // A null first means no buffer, so capacity is 0 without reading the end
                    // pointer.
                    int capacity;
                    if (first == 0)
                    {
                        capacity = 0;
                    }
                    else
                    {
                        capacity = (*((int*) ((nint) vector + 20)) - first) / 0x30;
                    }
                    if ((uint) count <= (uint) capacity)
                    {
                        // Example: size 2, capacity 5, count 4. The first 2 source lines are
                        // copied over the live ones, the other 2 are constructed into raw space
                        // starting at the old last, and last becomes the end that
                        // UninitializedCopyLines returns.
                        int sourceFirst = *((int*) ((nint) _Right + 12));
                        LGS.GeLine* middle = (LGS.GeLine*) (size * 0x30 + sourceFirst);
                        CopyLines((LGS.GeLine*) sourceFirst, middle, (LGS.GeLine*) first);
                        *((int*) ((nint) vector + 0x10)) = (int) UninitializedCopyLines(vector, middle, (LGS.GeLine*) (*((int*) ((nint) _Right + 0x10))), (LGS.GeLine*) (*((int*) ((nint) vector + 0x10))));
                    }
                    else
                    {
                        // There is too little room, so the old buffer is freed before
                        // ReserveLineVector resets the three pointers and allocates exactly
                        // newCount lines; all source lines are then constructed into it.
                        if (first != 0)
                        {
                            delete((void*) first);
                        }
                        uint newCount = (uint) ((*((int*) ((nint) _Right + 0x10)) - *((int*) ((nint) _Right + 12))) / 0x30);
                        // ReserveLineVector returns false only for a zero count, which cannot
                        // reach this point because the empty case was handled above. Too large a
                        // count goes to ThrowLineVectorTooLong instead.
                        if (ReserveLineVector(vector, newCount))
                        {
                            *((int*) ((nint) vector + 0x10)) = (int) UninitializedCopyLines(vector, (LGS.GeLine*) (*((int*) ((nint) _Right + 12))), (LGS.GeLine*) (*((int*) ((nint) _Right + 0x10))), (LGS.GeLine*) (*((int*) ((nint) vector + 12))));
                        }
                    }
                }
            }
        }
        return vector;
    }

    /// <summary>
    /// Builds a checked begin iterator at _Pnext: slot 0 gets the container pointer from vector
    /// offset 0, and slot 4 gets the first element. A first beyond last is reported through
    /// _invalid_parameter_noinfo before the fields are filled.
    /// </summary>
    internal unsafe static std.LineIterator* LineVectorBegin(std.LineVector* vector, std.LineIterator* _Pnext)
    {
        LGS.GeLine* first = (LGS.GeLine*) (*((int*) ((nint) vector + 12)));
        *((int*) _Pnext) = 0;
        if ((uint) first > ((uint) (*((int*) ((nint) vector + 0x10)))))
        {
            _invalid_parameter_noinfo();
        }
        *((int*) _Pnext) = *((int*) vector);
        *((int*) ((nint) _Pnext + 4)) = (int) first;
        return _Pnext;
    }

    /// <summary>
    /// Builds an end iterator with the same layout as LineVectorBegin, but pointing at last, one
    /// past the final line.
    /// </summary>
    internal unsafe static std.LineIterator* LineVectorEnd(std.LineVector* vector, std.LineIterator* _Plast)
    {
        LGS.GeLine* last = (LGS.GeLine*) (*((int*) ((nint) vector + 0x10)));
        *((int*) _Plast) = 0;
        if ((uint) (*((int*) ((nint) vector + 12))) > ((uint) last))
        {
            _invalid_parameter_noinfo();
        }
        *((int*) _Plast) = *((int*) vector);
        *((int*) ((nint) _Plast + 4)) = (int) last;
        return _Plast;
    }

    /// <summary>
    /// True when last - first spans no whole 48-byte element, including a never-allocated vector
    /// where both are 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool LineVectorIsEmpty(std.LineVector* vector)
    {
        return ((*((int*) ((nint) vector + 0x10)) - *((int*) ((nint) vector + 12))) / 0x30) == 0;
    }

    /// <summary>
    /// Arc counterpart of AssignLineVector, with 56-byte elements, the same four paths and the same
    /// offsets for first, last and end of storage.
    /// </summary>
    internal unsafe static std.ArcVector* AssignArcVector(std.ArcVector* vector, std.ArcVector* _Right)
    {
        if (vector != _Right)
        {
            int rightLast = *((int*) ((nint) _Right + 0x10));
            int rightFirst = *((int*) ((nint) _Right + 12));
            // For example, a 168-byte span gives 3 arcs.
            int count = (rightLast - rightFirst) / 0x38;
            if (count == 0)
            {
                EraseAllArcs(vector);
            }
            else
            {
                int first = *((int*) ((nint) vector + 12));
                int size = (*((int*) ((nint) vector + 0x10)) - first) / 0x38;
                if ((uint) count <= (uint) size)
                {
                    // Overwrites the live arcs in place and sets last to first + count*56.
                    CopyArcs((LGS.ArcSegment2D*) rightFirst, (LGS.ArcSegment2D*) rightLast, (LGS.ArcSegment2D*) first);
                    *((int*) ((nint) vector + 0x10)) = (*((int*) ((nint) _Right + 0x10)) - *((int*) ((nint) _Right + 12))) / 0x38 * 0x38 + *((int*) ((nint) vector + 12));
                }
                else
                {
                    int capacity;
                    if (first == 0)
                    {
                        capacity = 0;
                    }
                    else
                    {
                        capacity = (*((int*) ((nint) vector + 20)) - first) / 0x38;
                    }
                    if ((uint) count <= (uint) capacity)
                    {
                        // Copies the first size arcs over the live ones and constructs the rest
                        // past the old last.
                        int sourceFirst = *((int*) ((nint) _Right + 12));
                        LGS.ArcSegment2D* middle = (LGS.ArcSegment2D*) (size * 0x38 + sourceFirst);
                        CopyArcs((LGS.ArcSegment2D*) sourceFirst, middle, (LGS.ArcSegment2D*) first);
                        *((int*) ((nint) vector + 0x10)) = (int) UninitializedCopyArcs(vector, middle, (LGS.ArcSegment2D*) (*((int*) ((nint) _Right + 0x10))), (LGS.ArcSegment2D*) (*((int*) ((nint) vector + 0x10))));
                    }
                    else
                    {
                        // Frees the old buffer before ReserveArcVector resets the pointers and
                        // allocates exactly newCount arcs.
                        if (first != 0)
                        {
                            delete((void*) first);
                        }
                        uint newCount = (uint) ((*((int*) ((nint) _Right + 0x10)) - *((int*) ((nint) _Right + 12))) / 0x38);
                        if (ReserveArcVector(vector, newCount))
                        {
                            *((int*) ((nint) vector + 0x10)) = (int) UninitializedCopyArcs(vector, (LGS.ArcSegment2D*) (*((int*) ((nint) _Right + 12))), (LGS.ArcSegment2D*) (*((int*) ((nint) _Right + 0x10))), (LGS.ArcSegment2D*) (*((int*) ((nint) vector + 12))));
                        }
                    }
                }
            }
        }
        return vector;
    }

    /// <summary>
    /// Begin iterator over arcs: the container pointer comes from vector offset 0 and the element
    /// pointer is first, after checking that first does not pass last.
    /// </summary>
    internal unsafe static std.ArcIterator* ArcVectorBegin(std.ArcVector* vector, std.ArcIterator* _Pnext)
    {
        LGS.ArcSegment2D* first = (LGS.ArcSegment2D*) (*((int*) ((nint) vector + 12)));
        *((int*) _Pnext) = 0;
        if ((uint) first > ((uint) (*((int*) ((nint) vector + 0x10)))))
        {
            _invalid_parameter_noinfo();
        }
        *((int*) _Pnext) = *((int*) vector);
        *((int*) ((nint) _Pnext + 4)) = (int) first;
        return _Pnext;
    }

    /// <summary>
    /// Same as ArcVectorBegin, but fills a const iterator.
    /// </summary>
    internal unsafe static std.ArcConstIterator* ArcVectorBeginConst(std.ArcVector* vector, std.ArcConstIterator* _Pnext)
    {
        LGS.ArcSegment2D* first = (LGS.ArcSegment2D*) (*((int*) ((nint) vector + 12)));
        *((int*) _Pnext) = 0;
        if ((uint) first > ((uint) (*((int*) ((nint) vector + 0x10)))))
        {
            _invalid_parameter_noinfo();
        }
        *((int*) _Pnext) = *((int*) vector);
        *((int*) ((nint) _Pnext + 4)) = (int) first;
        return _Pnext;
    }

    /// <summary>
    /// End iterator over arcs, pointing at last.
    /// </summary>
    internal unsafe static std.ArcIterator* ArcVectorEnd(std.ArcVector* vector, std.ArcIterator* _Plast)
    {
        LGS.ArcSegment2D* last = (LGS.ArcSegment2D*) (*((int*) ((nint) vector + 0x10)));
        *((int*) _Plast) = 0;
        if ((uint) (*((int*) ((nint) vector + 12))) > ((uint) last))
        {
            _invalid_parameter_noinfo();
        }
        *((int*) _Plast) = *((int*) vector);
        *((int*) ((nint) _Plast + 4)) = (int) last;
        return _Plast;
    }

    /// <summary>
    /// Const end iterator over arcs, with the same check.
    /// </summary>
    internal unsafe static std.ArcConstIterator* ArcVectorEndConst(std.ArcVector* vector, std.ArcConstIterator* _Plast)
    {
        LGS.ArcSegment2D* last = (LGS.ArcSegment2D*) (*((int*) ((nint) vector + 0x10)));
        *((int*) _Plast) = 0;
        if ((uint) (*((int*) ((nint) vector + 12))) > ((uint) last))
        {
            _invalid_parameter_noinfo();
        }
        *((int*) _Plast) = *((int*) vector);
        *((int*) ((nint) _Plast + 4)) = (int) last;
        return _Plast;
    }

    /// <summary>
    /// True when the arc span holds no whole 56-byte element.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ArcVectorIsEmpty(std.ArcVector* vector)
    {
        return ((*((int*) ((nint) vector + 0x10)) - *((int*) ((nint) vector + 12))) / 0x38) == 0;
    }

    /// <summary>
    /// Both iterators must belong to the same non-null container, otherwise
    /// _invalid_parameter_noinfo is called. The result is true when the element pointers differ, so
    /// it answers inequality.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ArcIteratorEquals(std.ArcConstIterator* iterator, std.ArcConstIterator* _Right)
    {
        uint container = (uint) (*((int*) iterator));
        if (container == 0 || (int) container != *((int*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return *((int*) ((nint) iterator + 4)) != *((int*) ((nint) _Right + 4));
    }

    /// <summary>
    /// Line version of ArcIteratorEquals; it likewise returns true when the element pointers
    /// differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool LineIteratorEquals(std.LineIterator* iterator, std.LineIterator* _Right)
    {
        uint container = (uint) (*((int*) iterator));
        if (container == 0 || (int) container != *((int*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return *((int*) ((nint) iterator + 4)) != *((int*) ((nint) _Right + 4));
    }

    /// <summary>
    /// Deletes the helper block whose address the proxy keeps in slot 0.
    /// </summary>
    internal unsafe static void FreeLineVectorProxy(std.LineVectorProxy* proxy)
    {
        delete(*((void**) proxy));
    }

    /// <summary>
    /// Deletes the arc proxy's helper block in the same way.
    /// </summary>
    internal unsafe static void FreeArcVectorProxy(std.ArcVectorProxy* proxy)
    {
        delete(*((void**) proxy));
    }

    /// <summary>
    /// Returns how many 48-byte lines the buffer can hold, (end of storage - first) / 48, or 0 when
    /// no buffer is allocated.
    /// </summary>
    internal unsafe static uint LineVectorCapacity(std.LineVector* vector)
    {
        uint first = (uint) (*((int*) ((nint) vector + 12)));
        int capacity;
        if (first == 0)
        {
            capacity = 0;
        }
        else
        {
            capacity = (*((int*) ((nint) vector + 20)) - ((int) first)) / 0x30;
        }
        return (uint) capacity;
    }

    /// <summary>
    /// Const end iterator for lines, pointing at last.
    /// </summary>
    internal unsafe static std.LineConstIterator* LineVectorEndConst(std.LineVector* vector, std.LineConstIterator* _Plast)
    {
        LGS.GeLine* last = (LGS.GeLine*) (*((int*) ((nint) vector + 0x10)));
        *((int*) _Plast) = 0;
        if ((uint) (*((int*) ((nint) vector + 12))) > ((uint) last))
        {
            _invalid_parameter_noinfo();
        }
        *((int*) _Plast) = *((int*) vector);
        *((int*) ((nint) _Plast + 4)) = (int) last;
        return _Plast;
    }

    /// <summary>
    /// Returns the live line count, (last - first) / 48.
    /// </summary>
    internal unsafe static uint LineVectorSize(std.LineVector* vector)
    {
        return (uint) ((*((int*) ((nint) vector + 0x10)) - *((int*) ((nint) vector + 12))) / 0x30);
    }

    /// <summary>
    /// Resets vector to empty and, for a nonzero _Capacity, allocates room for that many lines.
    /// first and last both start at the new buffer, and end of storage is first + _Capacity*48. The
    /// pointers are overwritten without freeing, so an old buffer must be released beforehand, as
    /// AssignLineVector does. Returns false only for zero, which leaves an empty vector with no
    /// buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReserveLineVector(std.LineVector* vector, uint _Capacity)
    {
        *((int*) ((nint) vector + 12)) = 0;
        *((int*) ((nint) vector + 0x10)) = 0;
        *((int*) ((nint) vector + 20)) = 0;
        if (_Capacity == 0)
        {
            return false;
        }
        // 0x5555555 lines of 48 bytes is 0xFFFFFFF0, the largest multiple of 48 below 2^32, so the
        // byte size fits in 32 bits. Larger requests go to ThrowLineVectorTooLong.
        if (0x5555555 < _Capacity)
        {
            ThrowLineVectorTooLong();
        }
        LGS.GeLine* first = AllocateLines((std.NativeSlice*) ((nint) vector + 8), _Capacity);
        *((int*) ((nint) vector + 12)) = (int) first;
        *((int*) ((nint) vector + 0x10)) = (int) first;
        *((int*) ((nint) vector + 20)) = (int) _Capacity * 0x30 + (int) first;
        return true;
    }

    internal unsafe static void ClearLineRange(std.LineVector* vector, LGS.GeLine* _First, LGS.GeLine* _Last)
    {
    }

    /// <summary>
    /// Frees the line buffer if there is one and zeroes all three pointers, so the vector reads as
    /// empty with capacity 0.
    /// </summary>
    internal unsafe static void ClearLineVector(std.LineVector* vector)
    {
        uint first = (uint) (*((int*) ((nint) vector + 12)));
        if (first != 0)
        {
            delete((void*) first);
        }
        *((int*) ((nint) vector + 12)) = 0;
        *((int*) ((nint) vector + 0x10)) = 0;
        *((int*) ((nint) vector + 20)) = 0;
    }

    internal unsafe static std.LineVectorProxy* CreateLineVectorProxy(std.LineVectorProxy* proxy, std.NativeSlice* _Al)
    {
        void* memory = @new(4);
        std._Aux_cont* container;
        std._Aux_cont* allocated = (std._Aux_cont*) memory;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                *((int*) memory) = (int) proxy;
                container = (std._Aux_cont*) memory;
            }
            else
            {
                container = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*) allocated, memory);
            }
        }
        *((int*) proxy) = (int) container;
        return proxy;
    }

    /// <summary>
    /// Deletes the block referenced from slot 0 of the allocator proxy.
    /// </summary>
    internal unsafe static void FreeLineAllocatorProxy(std.LineAllocatorProxy* proxy)
    {
        delete(*((void**) proxy));
    }

    /// <summary>
    /// The allocator carries no state, so the same pointer comes back.
    /// </summary>
    internal unsafe static std.NativeSlice* GetLineAllocator(std.NativeSlice* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Assignment between allocators changes nothing and returns the target.
    /// </summary>
    [SpecialName]
    internal unsafe static std.NativeSlice* AssignLineAllocator(std.NativeSlice* allocator, std.NativeSlice* _Right)
    {
        return allocator;
    }

    /// <summary>
    /// Frees the whole block; _Count is not used.
    /// </summary>
    internal unsafe static void FreeLineNodes(std.NativeSlice* allocator, LGS.GeLine* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Returns the arc capacity, (end of storage - first) / 56, or 0 when no buffer is allocated.
    /// </summary>
    internal unsafe static uint ArcVectorCapacity(std.ArcVector* vector)
    {
        uint first = (uint) (*((int*) ((nint) vector + 12)));
        int capacity;
        if (first == 0)
        {
            capacity = 0;
        }
        else
        {
            capacity = (*((int*) ((nint) vector + 20)) - ((int) first)) / 0x38;
        }
        return (uint) capacity;
    }

    /// <summary>
    /// Returns the live arc count, (last - first) / 56.
    /// </summary>
    internal unsafe static uint ArcVectorSize(std.ArcVector* vector)
    {
        return (uint) ((*((int*) ((nint) vector + 0x10)) - *((int*) ((nint) vector + 12))) / 0x38);
    }

    /// <summary>
    /// Arc version of ReserveLineVector, with 56-byte elements and the same reset-then-allocate
    /// steps.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ReserveArcVector(std.ArcVector* vector, uint _Capacity)
    {
        *((int*) ((nint) vector + 12)) = 0;
        *((int*) ((nint) vector + 0x10)) = 0;
        *((int*) ((nint) vector + 20)) = 0;
        if (_Capacity == 0)
        {
            return false;
        }
        // 0x4924924 arcs of 56 bytes is 0xFFFFFFE0, the largest multiple of 56 below 2^32, so the
        // allocation size fits in 32 bits.
        if (0x4924924 < _Capacity)
        {
            ThrowArcVectorTooLong();
        }
        LGS.ArcSegment2D* first = AllocateArcs((std.NativeCursor*) ((nint) vector + 8), _Capacity);
        *((int*) ((nint) vector + 12)) = (int) first;
        *((int*) ((nint) vector + 0x10)) = (int) first;
        *((int*) ((nint) vector + 20)) = (int) _Capacity * 0x38 + (int) first;
        return true;
    }

    internal unsafe static void ClearArcRange(std.ArcVector* vector, LGS.ArcSegment2D* _First, LGS.ArcSegment2D* _Last)
    {
    }

    /// <summary>
    /// Frees the arc buffer if there is one and zeroes first, last and end of storage.
    /// </summary>
    internal unsafe static void ClearArcVector(std.ArcVector* vector)
    {
        uint first = (uint) (*((int*) ((nint) vector + 12)));
        if (first != 0)
        {
            delete((void*) first);
        }
        *((int*) ((nint) vector + 12)) = 0;
        *((int*) ((nint) vector + 0x10)) = 0;
        *((int*) ((nint) vector + 20)) = 0;
    }

    /// <summary>
    /// Arc proxy built the same way as CreateLineVectorProxy: a 4-byte block points back at proxy,
    /// and its address is stored in proxy slot 0.
    /// </summary>
    internal unsafe static std.ArcVectorProxy* CreateArcVectorProxy(std.ArcVectorProxy* proxy, std.NativeCursor* _Al)
    {
        void* memory = @new(4);
        std._Aux_cont* container;
        std._Aux_cont* allocated = (std._Aux_cont*) memory;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                *((int*) memory) = (int) proxy;
                container = (std._Aux_cont*) memory;
            }
            else
            {
                container = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*) allocated, memory);
            }
        }
        *((int*) proxy) = (int) container;
        return proxy;
    }

    /// <summary>
    /// Deletes the block referenced from slot 0 of the arc allocator proxy.
    /// </summary>
    internal unsafe static void FreeArcAllocatorProxy(std.ArcAllocatorProxy* proxy)
    {
        delete(*((void**) proxy));
    }

    /// <summary>
    /// Returns the stateless arc allocator unchanged.
    /// </summary>
    internal unsafe static std.NativeCursor* GetArcAllocator(std.NativeCursor* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Arc allocator assignment changes nothing.
    /// </summary>
    [SpecialName]
    internal unsafe static std.NativeCursor* AssignArcAllocator(std.NativeCursor* allocator, std.NativeCursor* _Right)
    {
        return allocator;
    }

    /// <summary>
    /// Frees the whole arc block; _Count is not used.
    /// </summary>
    internal unsafe static void FreeArcNodes(std.NativeCursor* allocator, LGS.ArcSegment2D* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Builds an arc iterator for _Ptr after checking that _Pvector is non-null and that first
    /// &lt;= _Ptr &lt;= last, read at _Pvector offsets 12 and 16. The upper bound is inclusive, so
    /// an end iterator is accepted. The container slot copies _Pvector offset 0.
    /// </summary>
    internal unsafe static std.ArcIterator* CreateArcIterator(std.ArcIterator* iterator, LGS.ArcSegment2D* _Ptr, std._Container_base_aux* _Pvector)
    {
        *((int*) iterator) = 0;
        if (_Pvector == null || (uint) (*((int*) ((nint) _Pvector + 12))) > ((uint) _Ptr) || (uint) _Ptr > (uint) (*((int*) ((nint) _Pvector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *((int*) iterator) = *((int*) _Pvector);
        *((int*) ((nint) iterator + 4)) = (int) _Ptr;
        return iterator;
    }

    /// <summary>
    /// Const counterpart of CreateArcIterator, with the same range check.
    /// </summary>
    internal unsafe static std.ArcConstIterator* CreateArcConstIterator(std.ArcConstIterator* iterator, LGS.ArcSegment2D* _Ptr, std._Container_base_aux* _Pvector)
    {
        *((int*) iterator) = 0;
        if (_Pvector == null || (uint) (*((int*) ((nint) _Pvector + 12))) > ((uint) _Ptr) || (uint) _Ptr > (uint) (*((int*) ((nint) _Pvector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *((int*) iterator) = *((int*) _Pvector);
        *((int*) ((nint) iterator + 4)) = (int) _Ptr;
        return iterator;
    }

    /// <summary>
    /// Same container check as ArcIteratorEquals, but true when the element pointers are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ArcConstIteratorEquals(std.ArcConstIterator* iterator, std.ArcConstIterator* _Right)
    {
        uint container = (uint) (*((int*) iterator));
        if (container == 0 || (int) container != *((int*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return *((int*) ((nint) iterator + 4)) == *((int*) ((nint) _Right + 4));
    }

    /// <summary>
    /// Line counterpart of CreateArcIterator; the range check reads the same offsets, so _Pvector
    /// must have the vector layout.
    /// </summary>
    internal unsafe static std.LineIterator* CreateLineIterator(std.LineIterator* iterator, LGS.GeLine* _Ptr, std._Container_base_aux* _Pvector)
    {
        *((int*) iterator) = 0;
        if (_Pvector == null || (uint) (*((int*) ((nint) _Pvector + 12))) > ((uint) _Ptr) || (uint) _Ptr > (uint) (*((int*) ((nint) _Pvector + 16))))
        {
            _invalid_parameter_noinfo();
        }
        *((int*) iterator) = *((int*) _Pvector);
        *((int*) ((nint) iterator + 4)) = (int) _Ptr;
        return iterator;
    }

    /// <summary>
    /// True when both line iterators point at the same element, after checking that they share a
    /// non-null container.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool LineConstIteratorEquals(std.LineIterator* iterator, std.LineIterator* _Right)
    {
        uint container = (uint) (*((int*) iterator));
        if (container == 0 || (int) container != *((int*) _Right))
        {
            _invalid_parameter_noinfo();
        }
        return *((int*) ((nint) iterator + 4)) == *((int*) ((nint) _Right + 4));
    }

    /// <summary>
    /// Zeroes the container slot, leaving an iterator tied to no vector; the comparisons above
    /// reject such an iterator as their left operand.
    /// </summary>
    internal unsafe static std.EmptyLineIterator* ResetEmptyLineIterator(std.EmptyLineIterator* iterator)
    {
        *((int*) iterator) = 0;
        return iterator;
    }

    /// <summary>
    /// Applies the same reset to a const line iterator.
    /// </summary>
    internal unsafe static std.EmptyLineConstIterator* ResetEmptyLineConstIterator(std.EmptyLineConstIterator* iterator)
    {
        *((int*) iterator) = 0;
        return iterator;
    }

    /// <summary>
    /// Applies the same reset to an arc iterator.
    /// </summary>
    internal unsafe static std.EmptyArcIterator* ResetEmptyArcIterator(std.EmptyArcIterator* iterator)
    {
        *((int*) iterator) = 0;
        return iterator;
    }

    /// <summary>
    /// Applies the same reset to a const arc iterator.
    /// </summary>
    internal unsafe static std.EmptyArcConstIterator* ResetEmptyArcConstIterator(std.EmptyArcConstIterator* iterator)
    {
        *((int*) iterator) = 0;
        return iterator;
    }

    /// <summary>
    /// Const begin iterator for lines, with the first-not-past-last check.
    /// </summary>
    internal unsafe static std.LineConstIterator* LineVectorBeginConst(std.LineVector* vector, std.LineConstIterator* _Pnext)
    {
        LGS.GeLine* first = (LGS.GeLine*) (*((int*) ((nint) vector + 12)));
        *((int*) _Pnext) = 0;
        if ((uint) first > ((uint) (*((int*) ((nint) vector + 0x10)))))
        {
            _invalid_parameter_noinfo();
        }
        *((int*) _Pnext) = *((int*) vector);
        *((int*) ((nint) _Pnext + 4)) = (int) first;
        return _Pnext;
    }

    /// <summary>
    /// Matches the limit that ReserveLineVector enforces.
    /// </summary>
    internal unsafe static uint LineVectorMaxSize(std.LineVector* vector)
    {
        return 0x5555555;
    }

    /// <summary>
    /// Allocator proxy built like CreateLineVectorProxy.
    /// </summary>
    internal unsafe static std.LineAllocatorProxy* CreateLineAllocatorProxy(std.LineAllocatorProxy* proxy, std.NativeSlice* _Al)
    {
        void* memory = @new(4);
        std._Aux_cont* container;
        std._Aux_cont* allocated = (std._Aux_cont*) memory;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                *((int*) memory) = (int) proxy;
                container = (std._Aux_cont*) memory;
            }
            else
            {
                container = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*) allocated, memory);
            }
        }
        *((int*) proxy) = (int) container;
        return proxy;
    }

    /// <summary>
    /// Matches the limit that ReserveArcVector enforces.
    /// </summary>
    internal unsafe static uint ArcVectorMaxSize(std.ArcVector* vector)
    {
        return 0x4924924;
    }

    /// <summary>
    /// Arc allocator proxy built like CreateArcVectorProxy.
    /// </summary>
    internal unsafe static std.ArcAllocatorProxy* CreateArcAllocatorProxy(std.ArcAllocatorProxy* proxy, std.NativeCursor* _Al)
    {
        void* memory = @new(4);
        std._Aux_cont* container;
        std._Aux_cont* allocated = (std._Aux_cont*) memory;
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                *((int*) memory) = (int) proxy;
                container = (std._Aux_cont*) memory;
            }
            else
            {
                container = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*) allocated, memory);
            }
        }
        *((int*) proxy) = (int) container;
        return proxy;
    }
}
