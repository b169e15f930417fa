/*
 * Reads and writes 32-bit native container layouts through raw offsets, with every link and
 * pointer held in a 4-byte int. It covers tree nodes carrying a double, checked iterators, vectors
 * of 16-byte Force_Dis elements, and holders tied to a separately allocated 4-byte block.
 * Iterators are two words: an owner word copied from the container's first word, then a node or
 * element address. Comparisons and constructors report a null owner, a mismatched owner or an
 * out-of-range pointer through _invalid_parameter_noinfo. It also has an integer power routine,
 * thin section and formula wrappers, and CraneBeam helpers that sum segment values or copy a
 * selected list.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The double sits at +16 and not +12: ConstructNode writes the three 4-byte links at +0, +4
    /// and +8, leaves bytes 12 to 15 untouched, and writes the value at +16.
    /// </summary>
    internal static unsafe double* GetNodeValuePtr(std.OwnedBlockAa._Node* _Pnode)
    {
        return (double*)((nint)_Pnode + 16);
    }

    /// <summary>
    /// The head node pointer is stored at +24 of the list. Its link at +0 is the first (leftmost)
    /// node, its link at +4 the root and its link at +8 the last (rightmost).
    /// </summary>
    internal static unsafe std.OwnedBlockAa._Node** GetListHeadPtr(std.StoredSizeHolder* self)
    {
        // Only the low 32 bits are read, so the head address must fit in an int, as every link in
        // this file does.
        return (std.OwnedBlockAa._Node**)*(int*)((nint)self + 24);
    }

    /// <summary>
    /// Returns the address of the head's +4 word, not the node stored there, so callers can
    /// overwrite that link in place.
    /// </summary>
    internal static unsafe std.OwnedBlockAa._Node** GetListHeadLinkPtr(std.StoredSizeHolder* self)
    {
        return (std.OwnedBlockAa._Node**)(*(int*)((nint)self + 24) + 4);
    }

    /// <summary>
    /// Returns the caller's own pointer, so writes through the result change the caller's double.
    /// </summary>
    internal static unsafe double* PassThroughDouble(double* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Frees the block whose address is held in self's first word, the block ConstructHandle stores
    /// there. self is not freed and its word is left holding the old address.
    /// </summary>
    internal static unsafe void FreeHandle(std.aj* self)
    {
        delete(*(int*)self);
    }

    internal static unsafe std.NativeTag* GetAllocatorRef(std.NativeTag* self)
    {
        return self;
    }

    /// <summary>
    /// Strict less-than on the pointed-to doubles; the comparer argument is never read. Equal keys
    /// give false in both directions (2.0 &lt; 2.0 is false), and so does any comparison with NaN.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessThan(std.LessDouble* comparer, double* _Left, double* _Right)
    {
        int num;
        if (*_Left < *_Right)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }

        // The 0/1 int is narrowed to a byte before testing, matching the single-byte bool
        // marshalled on return.
        return (byte)num != 0;
    }

    /// <summary>
    /// Builds an iterator: word +4 takes the node and word +0 the list's first word as owner. The
    /// owner is zeroed first, so it reads 0 until the copy at the end.
    /// </summary>
    internal static unsafe std.StoredSizeHolder.iterator* InitIterator(std.StoredSizeHolder.iterator* self, std.OwnedBlockAa._Node* _Pnode, std.StoredSizeHolder* _Plist)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = (int)_Pnode;
        // A null list is reported before its first word is read for the owner copy.
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)self = *(int*)_Plist;
        return self;
    }

    internal static unsafe std.StoredSizeHolder.iterator* AdvanceIterator(std.StoredSizeHolder.iterator* self)
    {
        // Reuses the const-iterator step adl through a cast; both iterator kinds have the same
        // two-word layout.
        adl((std.StoredSizeHolder.const_iterator*)self);
        return self;
    }

    internal static unsafe std.StoredSizeHolder.const_iterator* PrepareConstIterator(std.StoredSizeHolder.const_iterator* self)
    {
        // Runs ada on the iterator in place and returns the same pointer so calls can be chained.
        ada(self);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorEquals(std.StoredSizeHolder.const_iterator* self, std.StoredSizeHolder.const_iterator* _Right)
    {
        // Both iterators must share the same nonzero owner word; otherwise the mismatch is
        // reported before the node words are compared.
        uint num = (uint)(*(int*)self);
        int num2;
        if (num == 0u)
        {
            num2 = 0;
        }
        else
        {
            num2 = 1;
        }

        // A zero owner marks an iterator never tied to a list, so it cannot be compared.
        if ((byte)num2 == 0 || num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        // Only node addresses decide the result, for example two iterators on the head node
        // compare equal.
        return *(int*)((nint)self + 4) == *(int*)((nint)_Right + 4);
    }

    internal static unsafe std.OwnedBlockAa._Node* GetIteratorNode(std.StoredSizeHolder.const_iterator* self)
    {
        // Returns the raw node word at +4 without any owner check.
        return (std.OwnedBlockAa._Node*)*(int*)((nint)self + 4);
    }

    /// <summary>
    /// Points at the byte ConstructNode fills from _Carg; the byte after it, +25, is the stop flag
    /// DestroyNodeTree tests.
    /// </summary>
    internal static unsafe sbyte* GetNodeValueChars(std.OwnedBlockAa._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 24);
    }

    /// <summary>
    /// Returns the address of the node's +4 link, the slot ConstructNode fills from _Parg.
    /// </summary>
    internal static unsafe std.OwnedBlockAa._Node** GetNodeHeadLink(std.OwnedBlockAa._Node* _Pnode)
    {
        return (std.OwnedBlockAa._Node**)((nint)_Pnode + 4);
    }

    /// <summary>
    /// Begin is the head's link at +0, the leftmost node; the head itself is end. The owner word
    /// is copied from the list's first field.
    /// </summary>
    internal static unsafe std.StoredSizeHolder.iterator* BeginIterator(std.StoredSizeHolder* self, std.StoredSizeHolder.iterator* result)
    {
        *(int*)((nint)result + 4) = (int)*GetListHeadPtr(self);
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// The limit does not depend on self. 536870911 is 2^29 − 1, and that count times 8 bytes stays
    /// below 2^32.
    /// </summary>
    internal static unsafe uint GetListMaxSize(std.StoredSizeHolder* self)
    {
        return 536870911u;
    }

    /// <summary>
    /// Address of the head's +8 link, so the caller can update it in place.
    /// </summary>
    internal static unsafe std.OwnedBlockAa._Node** GetListEndLinkPtr(std.StoredSizeHolder* self)
    {
        return (std.OwnedBlockAa._Node**)(*(int*)((nint)self + 24) + 8);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeTag* AssignAllocator(std.NativeTag* self, std.NativeTag* other)
    {
        // self is returned unchanged and other is never read, so the assignment copies nothing.
        return self;
    }

    internal static unsafe void DeallocateBlock(std.am* self, std._Aux_cont* _Ptr, uint count)
    {
        // count is ignored; the whole block is released with a single delete however many elements
        // it held.
        delete(_Ptr);
    }

    internal static unsafe void DeallocateNode(std.an* self, std.OwnedBlockAa._Node* _Ptr, uint count)
    {
        // As with DeallocateBlock, count is ignored and one delete frees the node.
        delete(_Ptr);
    }

    internal static unsafe void DestroyNodePtr(std.ao* self, std.OwnedBlockAa._Node** _Ptr)
    {
    }

    /// <summary>
    /// Same construction and null check as InitIterator, for the const iterator type.
    /// </summary>
    internal static unsafe std.StoredSizeHolder.const_iterator* InitConstIterator(std.StoredSizeHolder.const_iterator* self, std.OwnedBlockAa._Node* _Pnode, std.StoredSizeHolder* _Plist)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = (int)_Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)self = *(int*)_Plist;
        return self;
    }

    internal static unsafe std.StoredSizeHolder.const_iterator* IncrementConstIterator(std.StoredSizeHolder.const_iterator* self)
    {
        // Steps the iterator in place through adl and returns it for chaining.
        adl(self);
        return self;
    }

    /// <summary>
    /// Only the first word is cleared; the rest of the holder is not touched.
    /// </summary>
    internal static unsafe std.ap* ClearPointerHolder(std.ap* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe std.aq* ClearCountHolder(std.aq* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Same fixed 2^29 − 1 limit as GetListMaxSize, whatever the tag holds.
    /// </summary>
    internal static unsafe uint GetMaxAllocationSize(std.NativeTag* self)
    {
        return 536870911u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorNotEquals(std.StoredSizeHolder.const_iterator* self, std.StoredSizeHolder.const_iterator* _Right)
    {
        uint num = (uint)(*(int*)self);
        int num2;
        if (num == 0u)
        {
            num2 = 0;
        }
        else
        {
            num2 = 1;
        }

        if ((byte)num2 == 0 || num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)self + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Fills a node laid out as three links at +0, +4 and +8, the double at +16, the _Carg byte at
    /// +24 and a stop flag at +25. The flag is set to 0, so DestroyNodeTree treats the new node as
    /// one to free. The node must span at least 26 bytes.
    /// </summary>
    internal static unsafe std.OwnedBlockAa._Node* ConstructNode(std.OwnedBlockAa._Node* self, std.OwnedBlockAa._Node* _Larg, std.OwnedBlockAa._Node* _Parg, std.OwnedBlockAa._Node* _Rarg, double* _Val, sbyte _Carg)
    {
        *(int*)self = (int)_Larg;
        *(int*)((nint)self + 4) = (int)_Parg;
        *(int*)((nint)self + 8) = (int)_Rarg;
        *(double*)((nint)self + 16) = *_Val;
        *(sbyte*)((nint)self + 24) = _Carg;
        *(sbyte*)((nint)self + 25) = 0;
        return self;
    }

    /// <summary>
    /// Frees a subtree. It recurses down +8 links and loops along +0 links, stopping at any node
    /// whose +25 byte is nonzero, and such nodes are never freed. Trace: root R with +8 child B and
    /// +0 child A, both leading to flagged nodes. It frees B by recursion, moves to A and frees R,
    /// then frees A and stops.
    /// </summary>
    internal static unsafe void DestroyNodeTree(std.StoredSizeHolder* self, std.OwnedBlockAa._Node* _Rootnode)
    {
        std.OwnedBlockAa._Node* ptr = _Rootnode;
        // A root whose flag is already set is an empty tree, and nothing is freed.
        if (*(sbyte*)((nint)_Rootnode + 25) == 0)
        {
            do
            {
                DestroyNodeTree(self, (std.OwnedBlockAa._Node*)*(int*)((nint)ptr + 8));
                // The +0 link is read before delete so the walk never reads a node after it is
                // freed.
                ptr = (std.OwnedBlockAa._Node*)*(int*)ptr;
                delete(_Rootnode);
                _Rootnode = ptr;
            }
            while (*(sbyte*)((nint)ptr + 25) == 0);
        }
    }

    /// <summary>
    /// Allocates a 4-byte block that holds self's address and stores the block's address in self's
    /// first word, so the two point at each other. A null allocation leaves 0 in that word. _Parg
    /// and _Al are not read.
    /// </summary>
    internal static unsafe std.OwnedBlockAa* ConstructTreeWithAllocator(std.OwnedBlockAa* self, std.LessDouble* _Parg, std.NativeTag* _Al)
    {
        void* ptr = @new(4u);
        std._Aux_cont* ptr2;
        std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
        bool flag = false;
        try
        {
            if (ptr != null)
            {
                *(int*)ptr = (int)self;
                ptr2 = (std._Aux_cont*)ptr;
            }
            else
            {
                ptr2 = null;
            }

            flag = true;
        }
        finally
        {
            // flag is set only after the block is filled, so the block is freed here only if the
            // try body is left early.
            if (!flag)
            {
                delete(ptr3, ptr);
            }
        }

        *(int*)self = (int)ptr2;
        return self;
    }

    internal static unsafe void DestroyNodeHandle(std.an* self, std.OwnedBlockAa._Node* _Ptr)
    {
    }

    internal static unsafe void AssignNodeLink(std.ao* self, std.OwnedBlockAa._Node** _Ptr, std.OwnedBlockAa._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    /// <summary>
    /// Same two-way link as ConstructTreeWithAllocator; the comparer is taken by value and not
    /// used.
    /// </summary>
    internal static unsafe std.OwnedBlockAb* ConstructAbWrapper(std.OwnedBlockAb* self, std.LessDouble _Parg, std.NativeTag* _Al)
    {
        void* ptr = @new(4u);
        std._Aux_cont* ptr2;
        std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
        bool flag = false;
        try
        {
            if (ptr != null)
            {
                *(int*)ptr = (int)self;
                ptr2 = (std._Aux_cont*)ptr;
            }
            else
            {
                ptr2 = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr3, ptr);
            }
        }

        *(int*)self = (int)ptr2;
        return self;
    }

    /// <summary>
    /// Creates the block that FreeHandle later releases through self's first word.
    /// </summary>
    internal static unsafe std.aj* ConstructHandle(std.aj* self, std.NativeTag* _Al)
    {
        void* ptr = @new(4u);
        std._Aux_cont* ptr2;
        std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
        bool flag = false;
        try
        {
            if (ptr != null)
            {
                *(int*)ptr = (int)self;
                ptr2 = (std._Aux_cont*)ptr;
            }
            else
            {
                ptr2 = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr3, ptr);
            }
        }

        *(int*)self = (int)ptr2;
        return self;
    }

    /// <summary>
    /// Computes _X raised to an integer power by repeated squaring, with about log2|_Y|
    /// multiplications. Trace for 3^5: bits 101 give result 3, then square to 9, skip, square to
    /// 81, multiply to 243. _Y = 0 returns 1.0 without multiplying, even for NaN. Negative powers
    /// return the reciprocal, so 2^-2 gives 0.25.
    /// </summary>
    internal static double PowerInt(double _X, int _Y)
    {
        uint num;
        if (_Y >= 0)
        {
            num = (uint)_Y;
        }
        else
        {
            // For int.MinValue the negation wraps back to the same value, and the uint cast still
            // yields 2147483648, the right magnitude.
            num = (uint)(-_Y);
        }

        double num2 = 1.0;
        while (true)
        {
            if ((num & 1u) != 0)
            {
                num2 *= _X;
            }

            // The shift and break come before the squaring, so _X is not squared again after the
            // last bit is used.
            num >>= 1;
            if (num == 0)
            {
                break;
            }

            _X *= _X;
        }

        double result;
        if (_Y < 0)
        {
            result = 1.0 / num2;
        }
        else
        {
            result = num2;
        }

        return result;
    }

    internal static unsafe void DestroyNodeLinkNoop(std.OwnedBlockAa._Node** _Ptr)
    {
    }

    /// <summary>
    /// Swaps two bytes and leaves them unchanged when both pointers name the same address.
    /// </summary>
    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        if ((nint)_Left != (nint)_Right)
        {
            sbyte b = *_Left;
            *_Left = *_Right;
            *_Right = b;
        }
    }

    internal static unsafe std.ao* ConstructLinkHolder(std.ao* self, std.NativeTag* allocator)
    {
        return self;
    }

    internal static unsafe std.an* ConstructNodeHolder(std.an* self, std.NativeTag* allocator)
    {
        return self;
    }

    internal static unsafe void DestroyNodeNoop(std.OwnedBlockAa._Node* _Ptr)
    {
    }

    internal static unsafe void AssignNodeLinkPtr(std.OwnedBlockAa._Node** _Ptr, std.OwnedBlockAa._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    internal static unsafe std.am* ConstructBlockHolder(std.am* self, std.NativeTag* allocator)
    {
        return self;
    }

    /// <summary>
    /// Runs RunCraneBeamDestructor, then frees the memory only when bit 0 of flags is set. The
    /// pointer is returned either way, even when it no longer points to live memory.
    /// </summary>
    internal static unsafe void* DeleteCraneBeam(CraneBeam* self, uint flags)
    {
        RunCraneBeamDestructor(self);
        if ((flags & 1u) != 0)
        {
            delete(self);
        }

        return self;
    }

    /// <summary>
    /// FreeSection and the DrawSection and formula functions below pass their arguments straight to
    /// the matching underscored functions and return their results unchanged.
    /// </summary>
    internal static unsafe void FreeSection(void* hSection)
    {
        FreeSection_(hSection);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DrawSection(void* hSection, HDC__* hDC, int iWidth, int iHeight)
    {
        return DrawSection_(hSection, hDC, iWidth, iHeight);
    }

    internal static unsafe void* _CreateFormula(float textHeight)
    {
        return _CreateFormula_(textHeight);
    }

    internal static unsafe void _FormulaEval(void* hFormula, char* strFormula, float* width, float* height)
    {
        _FormulaEval_(hFormula, strFormula, width, height);
    }

    internal static unsafe void _FormulaDraw2(void* hFormula, TextStringCanvas* pTCS)
    {
        _FormulaDraw2_(hFormula, pTCS);
    }

    internal static unsafe void _DeleteFormula(void* hFormula)
    {
        _DeleteFormula_(hFormula);
    }

    /// <summary>
    /// The vector keeps its owner at +0, an allocator cell at +8, and first, last and
    /// end-of-storage at +12, +16 and +20. This builds an iterator at first and reports a vector
    /// whose first lies above last.
    /// </summary>
    internal static unsafe std.ForceDisIterator* MakeFirstIterator(std.ForceDisVector* self, std.ForceDisIterator* result)
    {
        Force_Dis* ptr = (Force_Dis*)*(int*)((nint)self + 12);
        *(int*)result = 0;
        if ((nuint)(nint)ptr > (uint)(*(int*)((nint)self + 16)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)result = *(int*)self;
        *(int*)((nint)result + 4) = (int)ptr;
        return result;
    }

    /// <summary>
    /// Builds an iterator at last, the one-past-end position, with the same ordering check as
    /// MakeFirstIterator.
    /// </summary>
    internal static unsafe std.ForceDisIterator* MakeLastIterator(std.ForceDisVector* self, std.ForceDisIterator* result)
    {
        Force_Dis* ptr = (Force_Dis*)*(int*)((nint)self + 16);
        *(int*)result = 0;
        if ((uint)(*(int*)((nint)self + 12)) > (nuint)(nint)ptr)
        {
            _invalid_parameter_noinfo();
        }

        *(int*)result = *(int*)self;
        *(int*)((nint)result + 4) = (int)ptr;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsVectorEmpty(std.ForceDisVector* self)
    {
        // The byte distance is masked down to whole 16-byte elements, so 32 bytes (two elements)
        // is not empty and 0 is.
        return (*(int*)((nint)self + 16) - *(int*)((nint)self + 12) & -16) == 0;
    }

    /// <summary>
    /// Checks owners like ConstIteratorEquals, then returns true only when the two element pointers
    /// differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IterEquals(std.ForceDisConstIterator* self, std.ForceDisConstIterator* _Right)
    {
        uint num = (uint)(*(int*)self);
        int num2;
        if (num == 0u)
        {
            num2 = 0;
        }
        else
        {
            num2 = 1;
        }

        if ((byte)num2 == 0 || num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)self + 4) != *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// ReleaseChHandle and the Release handles after it each free the block held in the holder's
    /// first word. For ch, ci, cj, cp, cq, cr, cs and cw, that block comes from the Construct
    /// holder of the same letters in this file.
    /// </summary>
    internal static unsafe void ReleaseChHandle(std.ch* self)
    {
        delete(*(int*)self);
    }

    internal static unsafe void ReleaseCiHandle(std.ci* self)
    {
        delete(*(int*)self);
    }

    internal static unsafe void ReleaseCjHandle(std.cj* self)
    {
        delete(*(int*)self);
    }

    internal static unsafe void ReleaseCpHandle(std.cp* self)
    {
        delete(*(int*)self);
    }

    internal static unsafe void ReleaseCqHandle(std.cq* self)
    {
        delete(*(int*)self);
    }

    internal static unsafe void ReleaseCrHandle(std.cr* self)
    {
        delete(*(int*)self);
    }

    internal static unsafe void ReleaseCsHandle(std.cs* self)
    {
        delete(*(int*)self);
    }

    internal static unsafe void ReleaseCtHandle(std.ct* self)
    {
        delete(*(int*)self);
    }

    internal static unsafe void ReleaseCuHandle(std.cu* self)
    {
        delete(*(int*)self);
    }

    internal static unsafe void ReleaseCvHandle(std.cv* self)
    {
        delete(*(int*)self);
    }

    internal static unsafe void ReleaseCwHandle(std.cw* self)
    {
        delete(*(int*)self);
    }

    internal static unsafe std.NativeCell* GetAllocatorSelf(std.NativeCell* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeCell* CopyAssignAllocator(std.NativeCell* self, std.NativeCell* other)
    {
        return self;
    }

    /// <summary>
    /// Runs agk, frees the block at +20, then zeroes the word so it no longer holds the freed
    /// address.
    /// </summary>
    internal static unsafe void ClearVectorStorage(std.cd* self)
    {
        agk(self);
        delete(*(int*)((nint)self + 20));
        *(int*)((nint)self + 20) = 0;
    }

    internal static unsafe void ReleaseCxHandle(std.cx* self)
    {
        delete(*(int*)self);
    }

    /// <summary>
    /// Size is the byte distance divided by 16. For example, first 0x1000 and last 0x1030 give 48
    /// bytes, or 3 elements.
    /// </summary>
    internal static unsafe uint GetVectorSize(std.ForceDisVector* self)
    {
        return (uint)(*(int*)((nint)self + 16) - *(int*)((nint)self + 12) >> 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveVector(std.ForceDisVector* self, uint _Capacity)
    {
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
        if (_Capacity == 0)
        {
            return false;
        }
        // 268435455 is 2^28 − 1, so capacity × 16 is at most 4294967280 and still fits in 32 bits;
        // larger requests go to agp.
        if (268435455u < _Capacity)
        {
            agp();
        }

        Force_Dis* ptr = agf((std.NativeCell*)((nint)self + 8), _Capacity);
        *(int*)((nint)self + 12) = (int)ptr;
        *(int*)((nint)self + 16) = (int)ptr;
        *(int*)((nint)self + 20) = (int)((int)_Capacity * 16 + (nint)ptr);
        return true;
    }

    /// <summary>
    /// Frees only a nonzero first pointer, then zeroes all three words, after which GetVectorSize
    /// and GetVectorCapacity both read 0.
    /// </summary>
    internal static unsafe void ReleaseVectorStorage(std.ForceDisVector* self)
    {
        uint num = (uint)(*(int*)((nint)self + 12));
        if (num != 0u)
        {
            delete(num);
        }
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
    }

    /// <summary>
    /// Same self-linked 4-byte block as ConstructTreeWithAllocator; ReleaseCpHandle frees it.
    /// </summary>
    internal static unsafe std.cp* ConstructCpHolder(std.cp* self, std.NativeCell* _Al)
    {
        void* ptr = @new(4u);
        std._Aux_cont* ptr2;
        std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
        bool flag = false;
        try
        {
            if (ptr != null)
            {
                *(int*)ptr = (int)self;
                ptr2 = (std._Aux_cont*)ptr;
            }
            else
            {
                ptr2 = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr3, ptr);
            }
        }

        *(int*)self = (int)ptr2;
        return self;
    }

    /// <summary>
    /// The equality counterpart of IterEquals: same owner check, true when the element pointers
    /// match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IterIsSame(std.ForceDisConstIterator* self, std.ForceDisConstIterator* _Right)
    {
        uint num = (uint)(*(int*)self);
        int num2;
        if (num == 0u)
        {
            num2 = 0;
        }
        else
        {
            num2 = 1;
        }

        if ((byte)num2 == 0 || num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }

        return *(int*)((nint)self + 4) == *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Accepts any pointer from first through last inclusive, so the one-past-end position is
    /// valid. A null vector or a pointer outside that range is reported before the owner word is
    /// copied.
    /// </summary>
    internal static unsafe std.ForceDisIterator* ConstructVectorIterator(std.ForceDisIterator* self, Force_Dis* _Ptr, std._Container_base_aux* _Pvector)
    {
        *(int*)self = 0;
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || (nuint)(nint)_Ptr > (uint)(*(int*)((nint)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)self = *(int*)_Pvector;
        *(int*)((nint)self + 4) = (int)_Ptr;
        return self;
    }

    /// <summary>
    /// ct, cu and cv nodes hold one link at +0 and another at +4; these getters return the address
    /// of each.
    /// </summary>
    internal static unsafe std.ct._Node** GetCtNodeHead(std.ct._Node* _Pnode)
    {
        return (std.ct._Node**)_Pnode;
    }

    internal static unsafe std.ct._Node** GetCtNodeLink(std.ct._Node* _Pnode)
    {
        return (std.ct._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe void DeallocateCtNode(std.cy* self, std.ct._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal static unsafe void DestroyCtNodePtr(std.cz* self, std.ct._Node** _Ptr)
    {
    }

    internal static unsafe std.cu._Node** GetCuNodeHead(std.cu._Node* _Pnode)
    {
        return (std.cu._Node**)_Pnode;
    }

    internal static unsafe std.cu._Node** GetCuNodeLink(std.cu._Node* _Pnode)
    {
        return (std.cu._Node**)((nint)_Pnode + 4);
    }

    /// <summary>
    /// Builds the block that ReleaseCwHandle frees, linked back to self as in the other holders.
    /// </summary>
    internal static unsafe std.cw* ConstructCwHolder(std.cw* self, std.NativeCell* _Al)
    {
        void* ptr = @new(4u);
        std._Aux_cont* ptr2;
        std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
        bool flag = false;
        try
        {
            if (ptr != null)
            {
                *(int*)ptr = (int)self;
                ptr2 = (std._Aux_cont*)ptr;
            }
            else
            {
                ptr2 = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr3, ptr);
            }
        }

        *(int*)self = (int)ptr2;
        return self;
    }

    /// <summary>
    /// count is ignored, and the element block is freed with one delete.
    /// </summary>
    internal static unsafe void DeallocateVectorElements(std.NativeCell* self, Force_Dis* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal static unsafe void DeallocateCuNode(std.da* self, std.cu._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal static unsafe void DestroyCuNodePtr(std.db* self, std.cu._Node** _Ptr)
    {
    }

    internal static unsafe std.cv._Node** GetCvNodeHead(std.cv._Node* _Pnode)
    {
        return (std.cv._Node**)_Pnode;
    }

    internal static unsafe std.cv._Node** GetCvNodeLink(std.cv._Node* _Pnode)
    {
        return (std.cv._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe void DeallocateCvNode(std.dc* self, std.cv._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal static unsafe void DestroyCvNodePtr(std.dd* self, std.cv._Node** _Ptr)
    {
    }

    /// <summary>
    /// Same 2^28 − 1 limit that ReserveVector enforces before computing the storage size.
    /// </summary>
    internal static unsafe uint GetVectorMaxSize(std.ForceDisVector* self)
    {
        return 268435455u;
    }

    internal static unsafe void EraseVectorRange(std.ForceDisVector* self, Force_Dis* _First, Force_Dis* _Last)
    {
    }

    /// <summary>
    /// Const variant of ConstructVectorIterator with the same inclusive range check.
    /// </summary>
    internal static unsafe std.ForceDisConstIterator* ConstructConstVectorIterator(std.ForceDisConstIterator* self, Force_Dis* _Ptr, std._Container_base_aux* _Pvector)
    {
        *(int*)self = 0;
        if (_Pvector == null || (uint)(*(int*)((nint)_Pvector + 12)) > (nuint)(nint)_Ptr || (nuint)(nint)_Ptr > (uint)(*(int*)((nint)_Pvector + 16)))
        {
            _invalid_parameter_noinfo();
        }

        *(int*)self = *(int*)_Pvector;
        *(int*)((nint)self + 4) = (int)_Ptr;
        return self;
    }

    internal static unsafe std.de* ClearDeHolder(std.de* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe std.df* ClearDfHolder(std.df* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe void DestroyCyNode(std.cy* self, std.ct._Node* _Ptr)
    {
    }

    internal static unsafe uint GetAllocatorMaxSize(std.NativeCell* self)
    {
        return 268435455u;
    }

    internal static unsafe void DestroyDaNode(std.da* self, std.cu._Node* _Ptr)
    {
    }

    /// <summary>
    /// Unlike the empty ct and cu node hooks, a cv node runs ahh when destroyed.
    /// </summary>
    internal static unsafe void DestroyDcNode(std.dc* self, std.cv._Node* _Ptr)
    {
        ahh(_Ptr);
    }

    internal static unsafe void DestroyCtNodeLink(std.ct._Node** _Ptr)
    {
    }

    internal static unsafe std.am* ConstructAmHolder(std.am* self, std.NativeCell* allocator)
    {
        return self;
    }

    internal static unsafe void DestroyCuNodeLink(std.cu._Node** _Ptr)
    {
    }

    internal static unsafe void DestroyCvNodeLink(std.cv._Node** _Ptr)
    {
    }

    internal static unsafe void DestroyRange(Force_Dis* _First, Force_Dis* _Last, std.NativeCell* _Al)
    {
    }

    internal static unsafe void DestroyCtNode(std.ct._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyCuNode(std.cu._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyCvNode(std.cv._Node* _Ptr)
    {
        ahh(_Ptr);
    }

    /// <summary>
    /// Runs ahh and frees the node only when bit 0 of flags is set, returning the pointer either
    /// way, as DeleteCraneBeam does.
    /// </summary>
    internal static unsafe void* DeleteCvNode(std.cv._Node* self, uint flags)
    {
        ahh(self);
        if ((flags & 1u) != 0)
        {
            delete(self);
        }

        return self;
    }

    /// <summary>
    /// Neither argument is read; the result is always a default tag value, passed on to overloads
    /// such as DestroyRangeTagged.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag GetNonscalarIteratorTag(Force_Dis** first, Force_Dis** last)
    {
        std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal static unsafe void DestroyRangeTagged(Force_Dis* _First, Force_Dis* _Last, std.NativeCell* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe void DeallocateElement(std.NativeCell* self, Force_Dis* _Ptr)
    {
    }

    internal static unsafe void DestroyElement(Force_Dis* _Ptr)
    {
    }

    /// <summary>
    /// Sums the double at +8 of each entry from min(i,j) up to max(i,j) − 1 in the beam's list at
    /// +128. It returns 0.0 when i equals j and −1.0 for an empty list or any index that is
    /// negative or past the end. Trace: values 2, 3 and 5 at indices 0 to 2 with i = 2, j = 0 give
    /// 2 + 3 = 5.
    /// </summary>
    internal static unsafe double GetSegmentLengthSum(CraneBeam* beam, int i, int j)
    {
        double result;
        if (*(int*)((nint)beam + 152) != 0 && i >= 0 && j >= 0)
        {
            int lastIndex = *(int*)((nint)beam + 152) - 1;
            if (i <= lastIndex && j <= lastIndex)
            {
                if (i == j)
                {
                    return 0.0;
                }

                if (i > j)
                {
                    int swap = i;
                    i = j;
                    j = swap;
                }

                double sum = 0.0;
                int k = i;
                if (i < j)
                {
                    // The count checked at beam+152 lies at +24 of this list, the same offset
                    // ListDis reads as the list's count.
                    bz* ptr = (bz*)((nint)beam + 128);
                    do
                    {
                        sum = *(double*)((nint)aic(ptr, k) + 8) + sum;
                        k++;
                    }
                    while (k < j);
                }

                return sum;
            }
        }

        result = -1.0;
        return result;
    }

    /// <summary>
    /// Same range rules and summation as GetSegmentLengthSum, for a list passed in directly and
    /// read through bxm, with the count at cur_list+24.
    /// </summary>
    internal static unsafe double ListDis(int i, int j, bz* cur_list)
    {
        double result;
        if (*(int*)((nint)cur_list + 24) != 0 && i >= 0 && j >= 0)
        {
            int lastIndex = *(int*)((nint)cur_list + 24) - 1;
            if (i <= lastIndex && j <= lastIndex)
            {
                if (i == j)
                {
                    return 0.0;
                }

                if (i > j)
                {
                    int swap = i;
                    i = j;
                    j = swap;
                }

                double sum = 0.0;
                int k = i;
                if (i < j)
                {
                    do
                    {
                        sum = *(double*)((nint)bxm(cur_list, k) + 8) + sum;
                        k++;
                    }
                    while (k < j);
                }

                return sum;
            }
        }

        result = -1.0;
        return result;
    }

    /// <summary>
    /// Returns false and leaves lf untouched when the word at beam+180 is 0; that word is +24 of
    /// the collection at +156. Otherwise it runs aio on lf, then appends each entry of the list
    /// that aii picks using the index at beam+244. The list and its count are fetched again on
    /// every pass. An empty selected list still returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FillFirstList(CraneBeam* beam, std.ForceDisVector* lf)
    {
        if (*(int*)((nint)beam + 180) == 0)
        {
            return false;
        }

        aio(lf);
        int num = 0;
        std.cc* depth = (std.cc*)aii((ca*)((nint)beam + 156), *(int*)((nint)beam + 244));
        if (0 < *(int*)((nint)depth + 24))
        {
            do
            {
                ain(lf, aic(aii((ca*)((nint)beam + 156), *(int*)((nint)beam + 244)), num));
                num++;
                depth = (std.cc*)aii((ca*)((nint)beam + 156), *(int*)((nint)beam + 244));
            }
            while (num < *(int*)((nint)depth + 24));
        }

        return true;
    }

    /// <summary>
    /// Same steps as FillFirstList, with the collection at +184 (count word +208) and the index at
    /// +240.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FillSecondList(CraneBeam* beam, std.ForceDisVector* lf)
    {
        if (*(int*)((nint)beam + 208) == 0)
        {
            return false;
        }

        aio(lf);
        int num = 0;
        std.cc* depth = (std.cc*)aii((ca*)((nint)beam + 184), *(int*)((nint)beam + 240));
        if (0 < *(int*)((nint)depth + 24))
        {
            do
            {
                ain(lf, aic(aii((ca*)((nint)beam + 184), *(int*)((nint)beam + 240)), num));
                num++;
                depth = (std.cc*)aii((ca*)((nint)beam + 184), *(int*)((nint)beam + 240));
            }
            while (num < *(int*)((nint)depth + 24));
        }

        return true;
    }

    /// <summary>
    /// Same steps again, with the collection at +212 (count word +236) and the index at +248.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FillThirdList(CraneBeam* beam, std.ForceDisVector* lf)
    {
        if (*(int*)((nint)beam + 236) == 0)
        {
            return false;
        }

        aio(lf);
        int num = 0;
        std.cc* depth = (std.cc*)aii((ca*)((nint)beam + 212), *(int*)((nint)beam + 248));
        if (0 < *(int*)((nint)depth + 24))
        {
            do
            {
                ain(lf, aic(aii((ca*)((nint)beam + 212), *(int*)((nint)beam + 248)), num));
                num++;
                depth = (std.cc*)aii((ca*)((nint)beam + 212), *(int*)((nint)beam + 248));
            }
            while (num < *(int*)((nint)depth + 24));
        }

        return true;
    }

    /// <summary>
    /// The count word at +24 is returned as unsigned without any check.
    /// </summary>
    internal static unsafe uint GetCbSize(std.cb* self)
    {
        return (uint)(*(int*)((nint)self + 24));
    }

    internal static unsafe uint GetCcSize(std.cc* self)
    {
        return (uint)(*(int*)((nint)self + 24));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCcEmpty(std.cc* self)
    {
        return *(int*)((nint)self + 24) == 0;
    }

    internal static unsafe uint GetCdSize(std.cd* self)
    {
        return (uint)(*(int*)((nint)self + 24));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCdEmpty(std.cd* self)
    {
        return *(int*)((nint)self + 24) == 0;
    }

    /// <summary>
    /// The iterator takes the word at +20 of the container as its position and the first word as
    /// its owner.
    /// </summary>
    internal static unsafe std.cb.dh* MakeCbIterator(std.cb* self, std.cb.dh* result)
    {
        *(int*)((nint)result + 4) = *(int*)((nint)self + 20);
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe std.ch* ConstructChHolder(std.ch* self, std.NativeTag* _Al)
    {
        void* ptr = @new(4u);
        std._Aux_cont* ptr2;
        std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
        bool flag = false;
        try
        {
            if (ptr != null)
            {
                *(int*)ptr = (int)self;
                ptr2 = (std._Aux_cont*)ptr;
            }
            else
            {
                ptr2 = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr3, ptr);
            }
        }

        *(int*)self = (int)ptr2;
        return self;
    }

    internal static unsafe std.cc.dj* MakeCcIterator(std.cc* self, std.cc.dj* result)
    {
        *(int*)((nint)result + 4) = *(int*)((nint)self + 20);
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe std.ci* ConstructCiHolder(std.ci* self, std.NativeCell* _Al)
    {
        void* ptr = @new(4u);
        std._Aux_cont* ptr2;
        std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
        bool flag = false;
        try
        {
            if (ptr != null)
            {
                *(int*)ptr = (int)self;
                ptr2 = (std._Aux_cont*)ptr;
            }
            else
            {
                ptr2 = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr3, ptr);
            }
        }

        *(int*)self = (int)ptr2;
        return self;
    }

    internal static unsafe std.cd.dl* MakeCdIterator(std.cd* self, std.cd.dl* result)
    {
        *(int*)((nint)result + 4) = *(int*)((nint)self + 20);
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe std.cj* ConstructCjHolder(std.cj* self, std.NativeRef* _Al)
    {
        void* ptr = @new(4u);
        std._Aux_cont* ptr2;
        std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
        bool flag = false;
        try
        {
            if (ptr != null)
            {
                *(int*)ptr = (int)self;
                ptr2 = (std._Aux_cont*)ptr;
            }
            else
            {
                ptr2 = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr3, ptr);
            }
        }

        *(int*)self = (int)ptr2;
        return self;
    }

    internal static unsafe std.NativeRef* GetDqSelf(std.NativeRef* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.NativeRef* CopyAssignDq(std.NativeRef* self, std.NativeRef* other)
    {
        return self;
    }

    /// <summary>
    /// Returns 0 when no storage is held; otherwise (end − first) / 16. For example, after
    /// ReserveVector(4) it gives 4.
    /// </summary>
    internal static unsafe uint GetVectorCapacity(std.ForceDisVector* self)
    {
        uint num = (uint)(*(int*)((nint)self + 12));
        int num2;
        if (num == 0)
        {
            num2 = 0;
        }
        else
        {
            num2 = *(int*)((nint)self + 20) - (int)num >> 4;
        }

        return (uint)num2;
    }

    internal static unsafe std.cq* ConstructCqHolder(std.cq* self, std.NativeTag* _Al)
    {
        void* ptr = @new(4u);
        std._Aux_cont* ptr2;
        std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
        bool flag = false;
        try
        {
            if (ptr != null)
            {
                *(int*)ptr = (int)self;
                ptr2 = (std._Aux_cont*)ptr;
            }
            else
            {
                ptr2 = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr3, ptr);
            }
        }

        *(int*)self = (int)ptr2;
        return self;
    }

    /// <summary>
    /// A null target slot is skipped silently; otherwise the link word is copied across.
    /// </summary>
    internal static unsafe void AssignCtNodeLink(std.cz* self, std.ct._Node** _Ptr, std.ct._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    /// <summary>
    /// The Force_Dis value starts right after the two 4-byte links, at +8.
    /// </summary>
    internal static unsafe Force_Dis* GetCuNodeValue(std.cu._Node* _Pnode)
    {
        return (Force_Dis*)((nint)_Pnode + 8);
    }

    internal static unsafe std.cr* ConstructCrHolder(std.cr* self, std.NativeCell* _Al)
    {
        void* ptr = @new(4u);
        std._Aux_cont* ptr2;
        std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
        bool flag = false;
        try
        {
            if (ptr != null)
            {
                *(int*)ptr = (int)self;
                ptr2 = (std._Aux_cont*)ptr;
            }
            else
            {
                ptr2 = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr3, ptr);
            }
        }

        *(int*)self = (int)ptr2;
        return self;
    }

    internal static unsafe void AssignCuNodeLink(std.db* self, std.cu._Node** _Ptr, std.cu._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    internal static unsafe std.cs* ConstructCsHolder(std.cs* self, std.NativeRef* _Al)
    {
        void* ptr = @new(4u);
        std._Aux_cont* ptr2;
        std._Aux_cont* ptr3 = (std._Aux_cont*)ptr;
        bool flag = false;
        try
        {
            if (ptr != null)
            {
                *(int*)ptr = (int)self;
                ptr2 = (std._Aux_cont*)ptr;
            }
            else
            {
                ptr2 = null;
            }

            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete(ptr3, ptr);
            }
        }

        *(int*)self = (int)ptr2;
        return self;
    }

    internal static unsafe void AssignCvNodeLink(std.dd* self, std.cv._Node** _Ptr, std.cv._Node** _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

}
