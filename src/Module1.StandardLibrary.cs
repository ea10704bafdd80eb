using System;

internal partial class Module1
{
    /// <summary>
    /// Forwards to the range operation with the allocator stored 4 bytes into b.
    /// </summary>
    internal unsafe static BotInterface.BoundDevice.Action* ActionVectorUmove(std.hi* b, BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, BotInterface.BoundDevice.Action* _Ptr)
    {
        BotInterface.BoundDevice.Action* result;
        BotInterface.BoundDevice.Action* ptr = ActionUncheckedMove(_First, _Last, _Ptr, (std.ie*)((byte*)b + 4));
        result = ptr;
        return result;
    }

    internal unsafe static sbyte* CharVectorUmove(std.gq* b, sbyte* _First, sbyte* _Last, sbyte* _Ptr)
    {
        sbyte* result;
        sbyte* ptr = CharUncheckedMove(_First, _Last, _Ptr, (std.cb*)((byte*)b + 4));
        result = ptr;
        return result;
    }

    internal unsafe static std.ao* StringVectorUmove(std.hh* b, std.ao* _First, std.ao* _Last, std.ao* _Ptr)
    {
        std.ao* result;
        std.ao* ptr = StringUncheckedMove(_First, _Last, _Ptr, (std.il*)((byte*)b + 4));
        result = ptr;
        return result;
    }

    /// <summary>
    /// Swapping a byte with itself is skipped; otherwise the three-step exchange is used.
    /// </summary>
    internal unsafe static void SwapChars(sbyte* _Left, sbyte* _Right)
    {
        if (_Left != _Right)
        {
            sbyte b = *_Left;
            *_Left = *_Right;
            *_Right = b;
        }
    }

    internal unsafe static std.jy* ConstructAllocator(std.jy* b, std.jf* _Right)
    {
        return b;
    }

    internal unsafe static std.ka* ConstructAllocator(std.ka* b, std.jm* _Right)
    {
        return b;
    }

    internal unsafe static std.kb* ConstructAllocator(std.kb* b, std.hw* _Right)
    {
        return b;
    }

    /// <summary>
    /// Builds a 4-byte link in place at _Ptr and copies the pointer value into it. If placement
    /// returns null nothing is written.
    /// </summary>
    internal unsafe static void ConstructIzNodePointerInPlace(std.iz._Node** _Ptr, std.iz._Node** _Val)
    {
        std.iz._Node** ptr = (std.iz._Node**)@new(4u, (void*)_Ptr);
        if (ptr != null)
        {
            *(int*)ptr = *(int*)_Val;
        }
    }

    internal unsafe static std.jx* ConstructAllocator(std.jx* b, std.jf* _Right)
    {
        return b;
    }

    internal unsafe static void DestroyIxNodeInPlace(std.ix._Node* _Ptr)
    {
    }

    internal unsafe static void ConstructIxNodePointerInPlace(std.ix._Node** _Ptr, std.ix._Node** _Val)
    {
        std.ix._Node** ptr = (std.ix._Node**)@new(4u, (void*)_Ptr);
        if (ptr != null)
        {
            *(int*)ptr = *(int*)_Val;
        }
    }

    internal unsafe static std.jz* ConstructAllocator(std.jz* b, std.jm* _Right)
    {
        return b;
    }

    internal unsafe static void DestroyIyNodeInPlace(std.iy._Node* _Ptr)
    {
        DeleteIyNode(_Ptr, 0u);
    }

    internal unsafe static void ConstructIyNodePointerInPlace(std.iy._Node** _Ptr, std.iy._Node** _Val)
    {
        std.iy._Node** ptr = (std.iy._Node**)@new(4u, (void*)_Ptr);
        if (ptr != null)
        {
            *(int*)ptr = *(int*)_Val;
        }
    }

    internal unsafe static void DestroyIzNodeInPlace(std.iz._Node* _Ptr)
    {
    }

    /// <summary>
    /// Runs the node's destructor, and frees the memory only when bit 0 of flags is set; with flags
    /// 0 the storage stays with the caller. The pointer is returned either way, so it must not be
    /// used after a freeing call.
    /// </summary>
    internal unsafe static void* DeleteIyNode(std.iy._Node* b, uint flags)
    {
        DestroyIyNodeValue(b);
        if ((flags & 1u) != 0u)
        {
            delete((byte*)b);
        }
        return (void*)b;
    }

    internal unsafe static void DestroyIyNodeValue(std.iy._Node* b)
    {
        DestroyIyValue((std.gu*)((byte*)b + 12));
    }

    /// <summary>
    /// Less-than on the two bytes; sbyte-vs-byte sign does not matter because both are read as
    /// byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ByteLessFunctor(std.ev* b, byte* _Left, byte* _Right)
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
        bool result = num != 0;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool StringLessFunctor(std.ew* b, std.ao* _Left, std.ao* _Right)
    {
        bool result = StringLess(_Left, _Right);
        return result;
    }

    /// <summary>
    /// Less-than on signed ints.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IntLessFunctor(std.ex* b, int* _Left, int* _Right)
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
        bool result = num != 0;
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* CharIteratorCategory(std.random_access_iterator_tag* b, sbyte** _Iter)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag ActionPointerCategory(BotInterface.BoundDevice.Action** _Src, BotInterface.BoundDevice.Action** _Dest)
    {
        std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static std._Scalar_ptr_iterator_tag CharPointerCategory(sbyte** _Src, sbyte** _Dest)
    {
        std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static void CharUninitFill(sbyte* _First, uint _Count, sbyte* _Val, std.cb* _Al, std._Scalar_ptr_iterator_tag _PtrTag, std._Range_checked_iterator_tag _RangeTag)
    {
        CharFillN(_First, _Count, _Val, _RangeTag);
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag StringPointerCategory(std.ao** _Src, std.ao** _Dest)
    {
        std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
        return result;
    }

    /// <summary>
    /// Destroys each Action in [_First, _Last) without freeing memory. Records are 40 bytes apart,
    /// so both ends must lie on that stride or the loop never meets _Last. An empty range does
    /// nothing.
    /// </summary>
    internal unsafe static void DestroyActionRange(BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, std.ie* _Al, std._Nonscalar_ptr_iterator_tag _PtrTag)
    {
        while (_First != _Last)
        {
            DestroyAction(_Al, _First);
            _First = (BotInterface.BoundDevice.Action*)((byte*)_First + 40);
        }
    }

    internal unsafe static BotInterface.BoundDevice.Action* ActionCheckedBase(BotInterface.BoundDevice.Action** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tentative = default(std._Unchanged_checked_iterator_base_type_tag);
        return ActionCheckedBase(_It, tentative);
    }

    internal unsafe static std.random_access_iterator_tag* ActionIteratorRangeCategory(std.random_access_iterator_tag* b, BotInterface.BoundDevice.Action** _Iter1, BotInterface.BoundDevice.Action** _Iter2)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std._Undefined_move_tag ActionMoveCategory(BotInterface.BoundDevice.Action** _Dest)
    {
        std._Undefined_move_tag result = default(std._Undefined_move_tag);
        return result;
    }

    internal unsafe static void DestroyCharRange(sbyte* _First, sbyte* _Last, std.cb* _Al, std._Scalar_ptr_iterator_tag _PtrTag)
    {
    }

    internal unsafe static sbyte* CharCheckedBase(sbyte** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tentative = default(std._Unchanged_checked_iterator_base_type_tag);
        return CharCheckedBase(_It, tentative);
    }

    internal unsafe static std.random_access_iterator_tag* CharIteratorRangeCategory(std.random_access_iterator_tag* b, sbyte** _Iter1, sbyte** _Iter2)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std._Undefined_move_tag CharMoveCategory(sbyte** _Dest)
    {
        std._Undefined_move_tag result = default(std._Undefined_move_tag);
        return result;
    }

    /// <summary>
    /// Same as above for 32-byte elements.
    /// </summary>
    internal unsafe static void DestroyStringRange(std.ao* _First, std.ao* _Last, std.il* _Al, std._Nonscalar_ptr_iterator_tag _PtrTag)
    {
        while (_First != _Last)
        {
            DestroyString(_Al, _First);
            _First = (std.ao*)((byte*)_First + 32);
        }
    }

    internal unsafe static std.ao* StringCheckedBase(std.ao** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tentative = default(std._Unchanged_checked_iterator_base_type_tag);
        return StringCheckedBase(_It, tentative);
    }

    internal unsafe static std.random_access_iterator_tag* StringIteratorRangeCategory(std.random_access_iterator_tag* b, std.ao** _Iter1, std.ao** _Iter2)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std._Swap_move_tag StringMoveCategory(std.ao** _Dest)
    {
        std._Swap_move_tag result = default(std._Swap_move_tag);
        return result;
    }

    /// <summary>
    /// Assignment copies the int at 0, the byte at 4 and then the string at 8 through its own
    /// assignment, so the string's buffer is not shared.
    /// </summary>
    internal unsafe static BotInterface.BoundDevice.Action* AssignAction(BotInterface.BoundDevice.Action* b, BotInterface.BoundDevice.Action* _Right)
    {
        *(int*)b = *(int*)_Right;
        *(sbyte*)((byte*)b + 4) = *(sbyte*)((byte*)_Right + 4);
        AssignString((std.ao*)((byte*)b + 8), (std.ao*)((byte*)_Right + 8));
        return b;
    }

    internal unsafe static void ConstructString(std.il* b, std.ao* _Ptr, std.ao* _Val)
    {
        ConstructStringInPlace(_Ptr, _Val);
    }

    internal unsafe static void DestroyString(std.il* b, std.ao* _Ptr)
    {
        DestroyStringInPlace(_Ptr);
    }

    internal unsafe static void ConstructAction(std.ie* b, BotInterface.BoundDevice.Action* _Ptr, BotInterface.BoundDevice.Action* _Val)
    {
        ConstructActionInPlace(_Ptr, _Val);
    }

    internal unsafe static void DestroyAction(std.ie* b, BotInterface.BoundDevice.Action* _Ptr)
    {
        DestroyActionInPlace(_Ptr);
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag ActionVectorIteratorPointerCategory(std.gz* b, BotInterface.BoundDevice.Action** _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static std._Scalar_ptr_iterator_tag CharVectorIteratorPointerCategory(std.ij* b, sbyte** _Ptr)
    {
        std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag StringVectorIteratorPointerCategory(std.ip* b, std.ao** _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static BotInterface.BoundDevice.Action* ActionUninitMove(BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, BotInterface.BoundDevice.Action* _Dest, std.ie* _Al, std._Undefined_move_tag _MoveTag, std._Range_checked_iterator_tag _RangeTag)
    {
        BotInterface.BoundDevice.Action* result = ActionUninitCopy(_First, _Last, _Dest, _Al);
        return result;
    }

    internal unsafe static BotInterface.BoundDevice.Action* ActionCheckedBase(BotInterface.BoundDevice.Action** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        BotInterface.BoundDevice.Action* result = *_It;
        return result;
    }

    internal unsafe static sbyte* CharUninitMove(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.cb* _Al, std._Undefined_move_tag _MoveTag, std._Range_checked_iterator_tag _RangeTag)
    {
        sbyte* result = CharUninitCopy(_First, _Last, _Dest, _Al);
        return result;
    }

    internal unsafe static sbyte* CharCheckedBase(sbyte** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        sbyte* result = *_It;
        return result;
    }

    internal unsafe static std.ao* StringCheckedBase(std.ao** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        std.ao* result = *_It;
        return result;
    }

    internal unsafe static void DestroyStringInPlace(std.ao* _Ptr)
    {
        DeleteString(_Ptr, 0u);
    }

    internal unsafe static void DestroyActionInPlace(BotInterface.BoundDevice.Action* _Ptr)
    {
        DeleteAction(_Ptr, 0u);
    }

    /// <summary>
    /// Same destroy-then-optionally-free rule as above; callers pass 0 when the storage belongs to
    /// a container.
    /// </summary>
    internal unsafe static void* DeleteString(std.ao* b, uint flags)
    {
        StringDestructor(b);
        if ((flags & 1u) != 0u)
        {
            delete((byte*)b);
        }
        return (void*)b;
    }

    /// <summary>
    /// Same rule for an Action record; the callers here pass 0, leaving the memory to the owning
    /// array.
    /// </summary>
    internal unsafe static void* DeleteAction(BotInterface.BoundDevice.Action* b, uint flags)
    {
        ActionDestructor(b);
        if ((flags & 1u) != 0u)
        {
            delete((byte*)b);
        }
        return (void*)b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool StringVectorIteratorNotEqual(std.ip* b, std.ip* _Right)
    {
        int num;
        if (!StringVectorIteratorEqual(b, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool StringVectorIteratorEqual(std.ip* b, std.ip* _Right)
    {
        StringVectorIteratorCompat(b, _Right);
        int num;
        if (*(int*)((byte*)b + 8) == *(int*)((byte*)_Right + 8))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* ActionIteratorCategory(std.random_access_iterator_tag* b, BotInterface.BoundDevice.Action** _Iter)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static void SwapStrings(std.ao* _Left, std.ao* _Right)
    {
        StringSwap(_Left, _Right);
    }

    internal unsafe static std.random_access_iterator_tag* StringIteratorCategory(std.random_access_iterator_tag* b, std.ao** _Iter)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* ActionVectorIteratorCategory(std.random_access_iterator_tag* b, std.gz* _Iter)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* CharVectorIteratorCategory(std.random_access_iterator_tag* b, std.ij* _Iter)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* StringVectorIteratorCategory(std.random_access_iterator_tag* b, std.ip* _Iter)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    /// <summary>
    /// Writes *_Val into _Count bytes starting at _First. A count of zero writes nothing; the
    /// caller must ensure the span is that long.
    /// </summary>
    internal unsafe static void CharFillN(sbyte* _First, uint _Count, sbyte* _Val, std._Range_checked_iterator_tag _RangeTag)
    {
        while (0u < _Count)
        {
            *_First = *_Val;
            _Count = _Count - 1u;
            _First = _First + 1;
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ActionVectorIteratorLess(std.gz* b, std.gz* _Right)
    {
        ActionVectorIteratorCompat(b, _Right);
        int num;
        if ((uint)*(int*)((byte*)b + 8) < (uint)*(int*)((byte*)_Right + 8))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CharVectorIteratorNotEqual(std.ij* b, std.ij* _Right)
    {
        int num;
        if (!CharVectorIteratorEqual(b, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CharVectorIteratorLess(std.ij* b, std.ij* _Right)
    {
        CharVectorIteratorCompat(b, _Right);
        int num;
        if ((uint)*(int*)((byte*)b + 8) < (uint)*(int*)((byte*)_Right + 8))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool StringVectorIteratorLess(std.ip* b, std.ip* _Right)
    {
        StringVectorIteratorCompat(b, _Right);
        int num;
        if ((uint)*(int*)((byte*)b + 8) < (uint)*(int*)((byte*)_Right + 8))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CharVectorIteratorEqual(std.ij* b, std.ij* _Right)
    {
        CharVectorIteratorCompat(b, _Right);
        int num;
        if (*(int*)((byte*)b + 8) == *(int*)((byte*)_Right + 8))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    internal unsafe static void bdj(std.gz* b, char* chars, uint count)
    {
    }

    internal unsafe static void bdk(std.ij* b, char* chars, uint count)
    {
    }

    internal unsafe static void bdl(std.ip* b, char* chars, uint count)
    {
    }

    internal unsafe static void DestroyObjectSet(std.lk* b)
    {
        DestroyObjectTree((std.lp*)b);
    }

    internal unsafe static void DestroyPairMap(std.ll* b)
    {
        DestroyPairTree((std.ls*)b);
    }

    /// <summary>
    /// Returns the stored DirectInput interface pointer without adding a reference, so the caller
    /// must not release it.
    /// </summary>
    internal unsafe static IDirectInput8W* DxInputGetDirectInput(DxInput* b)
    {
        IDirectInput8W* result = *(IDirectInput8W**)((byte*)b + 72);
        return result;
    }

    internal unsafe static void bdt(std.lm* b)
    {
        StringDestructor((std.ao*)b);
    }

    internal unsafe static void DestroyObjectValue(std.ln* b)
    {
        StringDestructor((std.ao*)b);
    }

    internal unsafe static void DestroyObjectSetIterator(std.lo* b)
    {
        DestroyObjectTreeIterator((std.lp.iterator*)b);
    }

    internal unsafe static void DestroyObjectTreeIterator(std.lp.iterator* b)
    {
        DestroyObjectTreeConstIterator((std.lp.const_iterator*)b);
    }

    internal unsafe static void DestroyObjectTreeConstIterator(std.lp.const_iterator* b)
    {
        DestroyIteratorA((std.lq*)b);
    }

    internal unsafe static void DestroyIteratorA(std.lq* b)
    {
        DestroyIteratorBaseA((std.lr*)b);
    }

    internal unsafe static void DestroyIteratorBaseA(std.lr* b)
    {
        DestroyIteratorBase((std._Iterator_base*)b);
    }

    internal unsafe static std.lp.iterator* CopyObjectTreeIterator(std.lp.iterator* b, std.lp.iterator* _Right)
    {
        CopyObjectTreeConstIterator((std.lp.const_iterator*)b, (std.lp.const_iterator*)_Right);
        return b;
    }

    internal unsafe static std.lp.const_iterator* CopyObjectTreeConstIterator(std.lp.const_iterator* b, std.lp.const_iterator* _Right)
    {
        CopyIteratorA((std.lq*)b, (std.lq*)_Right);
        *(int*)((byte*)b + 8) = *(int*)((byte*)_Right + 8);
        return b;
    }

    internal unsafe static std.lq* CopyIteratorA(std.lq* b, std.lq* _Right)
    {
        CopyIteratorBaseA((std.lr*)b, (std.lr*)_Right);
        return b;
    }

    internal unsafe static std.lr* CopyIteratorBaseA(std.lr* b, std.lr* _Right)
    {
        CopyIteratorBase((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    /// <summary>
    /// Same rule for a Device.
    /// </summary>
    internal unsafe static void* DeleteDevice(Device* b, uint flags)
    {
        DestroyDevice(b);
        if ((flags & 1u) != 0u)
        {
            delete((byte*)b);
        }
        return (void*)b;
    }

    /// <summary>
    /// Only stores the flag at offset 13; nothing else on the object is touched here.
    /// </summary>
    internal unsafe static void DxInputEnable(DxInput* b, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool enable)
    {
        *(bool*)((byte*)b + 13) = enable;
    }

    internal unsafe static void DestroyPairTreeIterator(std.ls.iterator* b)
    {
        DestroyPairTreeConstIterator((std.ls.const_iterator*)b);
    }

    internal unsafe static void DestroyPairTreeConstIterator(std.ls.const_iterator* b)
    {
        DestroyIteratorB((std.lt*)b);
    }

    internal unsafe static void DestroyIteratorB(std.lt* b)
    {
        DestroyIteratorBaseB((std.lu*)b);
    }

    internal unsafe static void DestroyIteratorBaseB(std.lu* b)
    {
        DestroyIteratorBase((std._Iterator_base*)b);
    }

    internal unsafe static void DestroyPairMapIterator(std.lw* b)
    {
        DestroyPairTreeIterator((std.ls.iterator*)b);
    }

    internal unsafe static std.ls.iterator* CopyPairTreeIterator(std.ls.iterator* b, std.ls.iterator* _Right)
    {
        CopyPairTreeConstIterator((std.ls.const_iterator*)b, (std.ls.const_iterator*)_Right);
        return b;
    }

    internal unsafe static std.ls.const_iterator* CopyPairTreeConstIterator(std.ls.const_iterator* b, std.ls.const_iterator* _Right)
    {
        CopyIteratorB((std.lt*)b, (std.lt*)_Right);
        *(int*)((byte*)b + 8) = *(int*)((byte*)_Right + 8);
        return b;
    }

    internal unsafe static std.lt* CopyIteratorB(std.lt* b, std.lt* _Right)
    {
        CopyIteratorBaseB((std.lu*)b, (std.lu*)_Right);
        return b;
    }

    internal unsafe static std.lu* CopyIteratorBaseB(std.lu* b, std.lu* _Right)
    {
        CopyIteratorBase((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.lt* AssignIteratorB(std.lt* b, std.lt* _Right)
    {
        AssignIteratorBaseB((std.lu*)b, (std.lu*)_Right);
        return b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.lu* AssignIteratorBaseB(std.lu* b, std.lu* _Right)
    {
        AssignIteratorBase((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    /// <summary>
    /// Clears the tree held at offset 44 of the input object.
    /// </summary>
    internal unsafe static void DxInputClearTree(DxInput* b)
    {
        PairTreeClear((std.ls*)((byte*)b + 44));
    }

    /// <summary>
    /// Starts binding an input to actionId. Returns false and changes nothing while a binding is
    /// already in progress (byte at offset 80 nonzero); otherwise marks one as in progress, stores
    /// the id at 84 and zeroes the three ints at 88, 92 and 96 so nothing from an earlier binding
    /// is carried over.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool DxInputBeginBinding(DxInput* b, int actionId)
    {
        bool result;
        if (*(byte*)((byte*)b + 80) != 0)
        {
            result = false;
        }
        else
        {
            *(sbyte*)((byte*)b + 80) = 1;
            *(int*)((byte*)b + 84) = actionId;
            *(int*)((byte*)b + 88) = 0;
            *(int*)((byte*)b + 92) = 0;
            *(int*)((byte*)b + 96) = 0;
            result = true;
        }
        return result;
    }

    /// <summary>
    /// True while a binding begun by the method above has not yet been ended.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool DxInputIsBinding(DxInput* b)
    {
        bool result = *(byte*)((byte*)b + 80) != 0;
        return result;
    }

    internal unsafe static void InputCallbackInput(DxInput.InputCallbackType* b, int actionID, int data)
    {
    }

    internal unsafe static sbyte bfs(Device* b)
    {
        sbyte result = *(sbyte*)((byte*)b + 36);
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool bfu(Device* b)
    {
        bool result = *(byte*)((byte*)b + 1140) != 0;
        return result;
    }

    /// <summary>
    /// Empties the tree: the whole subtree under the root is freed first, then the root link is
    /// reset to the head node, the count at offset 24 is set to zero, and both extreme links also
    /// point back at the head, so an empty tree is one whose root, leftmost and rightmost are all
    /// the head.
    /// </summary>
    internal unsafe static void PairTreeClear(std.ls* b)
    {
        OrphanPairTreeIterators(b, b, 0);
        PairTreeErase(b, *(std.mh._Node**)PairTreeRoot(b));
        *(int*)PairTreeRoot(b) = *(int*)((byte*)b + 20);
        *(int*)((byte*)b + 24) = 0;
        *(int*)PairTreeLmost(b) = *(int*)((byte*)b + 20);
        *(int*)PairTreeRmost(b) = *(int*)((byte*)b + 20);
    }

    internal unsafe static std.lp.iterator* ConstructObjectTreeIterator(std.lp.iterator* b)
    {
        ConstructObjectTreeConstIterator((std.lp.const_iterator*)b);
        return b;
    }

    internal unsafe static std.ln* ObjectTreeIteratorValue(std.lp.iterator* b)
    {
        std.ln* result = ObjectNodeValue(ObjectTreeIteratorNode((std.lp.const_iterator*)b));
        return result;
    }

    internal unsafe static std.ln* ObjectTreeIteratorPointer(std.lp.iterator* b)
    {
        std.ln* result = ObjectTreeIteratorValue(b);
        return result;
    }

    internal unsafe static std.lp.iterator* PreIncrementObjectTreeIterator(std.lp.iterator* b)
    {
        IncrementObjectTreeConstIterator((std.lp.const_iterator*)b);
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ObjectTreeConstIteratorNotEqual(std.lp.const_iterator* b, std.lp.const_iterator* _Right)
    {
        int num;
        if (!ObjectTreeConstIteratorEqual(b, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    /// <summary>
    /// Fills a pair: the first 4 bytes take the Device pointer value and the next 4 the int.
    /// </summary>
    internal unsafe static std.kw* ConstructPairKey(std.kw* b, Device** _Val1, int* _Val2)
    {
        *(int*)b = *(int*)_Val1;
        *(int*)((byte*)b + 4) = *_Val2;
        return b;
    }

    internal unsafe static std.ls.iterator* ConstructPairTreeIterator(std.ls.iterator* b)
    {
        ConstructPairTreeConstIterator((std.ls.const_iterator*)b);
        return b;
    }

    internal unsafe static std.lx* PairTreeIteratorPointer(std.ls.iterator* b)
    {
        std.lx* result = PairTreeIteratorValue(b);
        return result;
    }

    internal unsafe static std.ls.iterator* PreIncrementPairTreeIterator(std.ls.iterator* b)
    {
        IncrementPairTreeConstIterator((std.ls.const_iterator*)b);
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool PairTreeConstIteratorNotEqual(std.ls.const_iterator* b, std.ls.const_iterator* _Right)
    {
        int num;
        if (!PairTreeConstIteratorEqual(b, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    internal unsafe static void DestroyObjectTreeBase4(std.ly* b)
    {
        DestroyObjectTreeBase3((std.md*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.lp.iterator* AssignObjectTreeIterator(std.lp.iterator* b, std.lp.iterator* _Right)
    {
        AssignObjectTreeConstIterator((std.lp.const_iterator*)b, (std.lp.const_iterator*)_Right);
        return b;
    }

    internal unsafe static void DestroyPairTreeBase4(std.ma* b)
    {
        DestroyPairTreeBase3((std.me*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.ls.iterator* AssignPairTreeIterator(std.ls.iterator* b, std.ls.iterator* _Right)
    {
        AssignPairTreeConstIterator((std.ls.const_iterator*)b, (std.ls.const_iterator*)_Right);
        return b;
    }

    internal unsafe static void DestroyDeviceVectorIterator(std.mb* b)
    {
        DestroyDeviceVectorConstIterator((std.mc*)b);
    }

    internal unsafe static void DestroyDeviceVectorConstIterator(std.mc* b)
    {
        DestroyIteratorC((std.mf*)b);
    }

    internal unsafe static void DestroyObjectTreeBase3(std.md* b)
    {
        DestroyObjectTreeBase2((std.mg*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.lq* AssignIteratorA(std.lq* b, std.lq* _Right)
    {
        AssignIteratorBaseA((std.lr*)b, (std.lr*)_Right);
        return b;
    }

    internal unsafe static void DestroyPairTreeBase3(std.me* b)
    {
        DestroyPairTreeBase2((std.mh*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.mf* AssignIteratorC(std.mf* b, std.mf* _Right)
    {
        AssignIteratorBaseC((std.mi*)b, (std.mi*)_Right);
        return b;
    }

    internal unsafe static void DestroyIteratorC(std.mf* b)
    {
        DestroyIteratorBaseC((std.mi*)b);
    }

    internal unsafe static void DestroyObjectTreeBase2(std.mg* b)
    {
        DestroyObjectTreeBase1((std.mj*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.lr* AssignIteratorBaseA(std.lr* b, std.lr* _Right)
    {
        AssignIteratorBase((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    internal unsafe static void DestroyPairTreeBase2(std.mh* b)
    {
        DestroyPairTreeBase1((std.mk*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.mi* AssignIteratorBaseC(std.mi* b, std.mi* _Right)
    {
        AssignIteratorBase((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    internal unsafe static void DestroyIteratorBaseC(std.mi* b)
    {
        DestroyIteratorBase((std._Iterator_base*)b);
    }

    internal unsafe static void DestroyObjectTreeBase1(std.mj* b)
    {
        DestroyObjectTreeBase((std.mr*)b);
    }

    internal unsafe static void DestroyPairTreeBase1(std.mk* b)
    {
        DestroyPairTreeBase((std.my*)b);
    }

    /// <summary>
    /// The byte at offset 49 of this node kind is the head flag for this tree.
    /// </summary>
    internal unsafe static sbyte* ObjectNodeHeadFlag(std.mg._Node* _Pnode)
    {
        sbyte* result = (sbyte*)_Pnode + 49;
        return result;
    }

    internal unsafe static std.ao* ObjectNodeKey(std.mg._Node* _Pnode)
    {
        std.ao* result = ObjectTreeKey(ObjectNodeValue(_Pnode));
        return result;
    }

    internal unsafe static std.mg._Node** ObjectNodeLeft(std.mg._Node* _Pnode)
    {
        std.mg._Node** result = (std.mg._Node**)_Pnode;
        return result;
    }

    internal unsafe static std.mg._Node** ObjectNodeRight(std.mg._Node* _Pnode)
    {
        std.mg._Node** result = (std.mg._Node**)((byte*)_Pnode + 8);
        return result;
    }

    internal unsafe static std.mg._Node** ObjectTreeLmost(std.lp* b)
    {
        std.mg._Node** result = ObjectNodeLeft(*(std.mg._Node**)((byte*)b + 20));
        return result;
    }

    internal unsafe static std.mg._Node** ObjectTreeRoot(std.lp* b)
    {
        std.mg._Node** result = ObjectNodeParent(*(std.mg._Node**)((byte*)b + 20));
        return result;
    }

    internal unsafe static std.ao* ObjectTreeKey(std.ln* _Val)
    {
        std.ao* result = (std.ao*)_Val;
        return result;
    }

    internal unsafe static void DestroyObjectTreeBase(std.mr* b)
    {
        DestroyContainerBase((std._Container_base_secure*)b);
    }

    internal unsafe static std.ml* ConstructObjectAllocator(std.ml* b)
    {
        return b;
    }

    /// <summary>
    /// Offset 32 is the color byte and offset 33 the head flag of this node kind.
    /// </summary>
    internal unsafe static sbyte* PairNodeColor(std.mh._Node* _Pnode)
    {
        sbyte* result = (sbyte*)_Pnode + 32;
        return result;
    }

    internal unsafe static sbyte* PairNodeHeadFlag(std.mh._Node* _Pnode)
    {
        sbyte* result = (sbyte*)_Pnode + 33;
        return result;
    }

    internal unsafe static std.kw* PairNodeKey(std.mh._Node* _Pnode)
    {
        std.kw* result = PairTreeKey(PairNodeValue(_Pnode));
        return result;
    }

    internal unsafe static std.mh._Node** PairNodeLeft(std.mh._Node* _Pnode)
    {
        std.mh._Node** result = (std.mh._Node**)_Pnode;
        return result;
    }

    internal unsafe static std.mh._Node** PairNodeParent(std.mh._Node* _Pnode)
    {
        std.mh._Node** result = (std.mh._Node**)((byte*)_Pnode + 4);
        return result;
    }

    internal unsafe static std.mh._Node** PairNodeRight(std.mh._Node* _Pnode)
    {
        std.mh._Node** result = (std.mh._Node**)((byte*)_Pnode + 8);
        return result;
    }

    /// <summary>
    /// Frees a subtree. The right child is handled by recursion and the left by looping, so
    /// recursion depth follows the right spine only. The loop stops at a node whose byte at offset
    /// 33 is nonzero, which is how every link that ends at the head is recognised. The left link is
    /// read before the node is freed, because it cannot be read afterwards.
    /// </summary>
    internal unsafe static void PairTreeErase(std.ls* b, std.mh._Node* _Rootnode)
    {
        std.mh._Node* ptr = _Rootnode;
        while (*PairNodeHeadFlag(ptr) == 0)
        {
            PairTreeErase(b, *PairNodeRight(ptr));
            ptr = *PairNodeLeft(ptr);
            // Destroys the node's value before its storage is released on the next line; the count
            // of 1 frees one node.
            DestroyPairNode((std.mz*)((byte*)b + 8), _Rootnode);
            DeallocatePairNode((std.mz*)((byte*)b + 8), _Rootnode, 1u);
            _Rootnode = ptr;
        }
    }

    internal unsafe static std.mh._Node** PairTreeLmost(std.ls* b)
    {
        std.mh._Node** result = PairNodeLeft(*(std.mh._Node**)((byte*)b + 20));
        return result;
    }

    /// <summary>
    /// Rotates left around _Wherenode: its right child (ptr) takes its place and _Wherenode becomes
    /// ptr's left child. Links sit at offset 0 (left), 4 (parent) and 8 (right).
    /// </summary>
    internal unsafe static void PairTreeLrotate(std.ls* b, std.mh._Node* _Wherenode)
    {
        std.mh._Node* ptr = *PairNodeRight(_Wherenode);
        *PairNodeRight(_Wherenode) = *PairNodeLeft(ptr);
        // The moved subtree's parent link is only written when it is a real node; the head's
        // parent link must not be overwritten.
        if (*PairNodeHeadFlag(*PairNodeLeft(ptr)) == 0)
        {
            *PairNodeParent(*PairNodeLeft(ptr)) = _Wherenode;
        }
        *PairNodeParent(ptr) = *PairNodeParent(_Wherenode);
        // When _Wherenode is the root, the root link held by the tree is updated instead of a
        // parent's child link.
        if (_Wherenode != *(std.mh._Node**)PairTreeRoot(b))
        {
            if (_Wherenode != *PairNodeLeft(*PairNodeParent(_Wherenode)))
            {
                *PairNodeRight(*PairNodeParent(_Wherenode)) = ptr;
            }
            else
            {
                *PairNodeLeft(*PairNodeParent(_Wherenode)) = ptr;
            }
        }
        else
        {
            *(std.mh._Node**)PairTreeRoot(b) = ptr;
        }
        *PairNodeLeft(ptr) = _Wherenode;
        *PairNodeParent(_Wherenode) = ptr;
    }

    /// <summary>
    /// Walks right links until the next right link reaches a head-flagged node, giving the largest
    /// node under _Pnode. _Pnode itself must be a real node.
    /// </summary>
    internal unsafe static std.mh._Node* PairTreeMax(std.mh._Node* _Pnode)
    {
        while (*PairNodeHeadFlag(*PairNodeRight(_Pnode)) == 0)
        {
            _Pnode = *PairNodeRight(_Pnode);
        }
        std.mh._Node* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Same walk along left links, giving the smallest node under _Pnode.
    /// </summary>
    internal unsafe static std.mh._Node* PairTreeMin(std.mh._Node* _Pnode)
    {
        while (*PairNodeHeadFlag(*PairNodeLeft(_Pnode)) == 0)
        {
            _Pnode = *PairNodeLeft(_Pnode);
        }
        std.mh._Node* result = _Pnode;
        return result;
    }
}
