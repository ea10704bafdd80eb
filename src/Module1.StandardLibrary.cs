using System;

internal partial class Module1
{
    /// <summary>
    /// Forwards to the range operation with the allocator stored 4 bytes into b.
    /// </summary>
    internal unsafe static BotInterface.BoundDevice.Action* ayr(std.hi* b, BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, BotInterface.BoundDevice.Action* _Ptr)
    {
        BotInterface.BoundDevice.Action* result;
        BotInterface.BoundDevice.Action* ptr = bai(_First, _Last, _Ptr, (std.ie*)((byte*)b + 4));
        result = ptr;
        return result;
    }

    internal unsafe static sbyte* ayw(std.gq* b, sbyte* _First, sbyte* _Last, sbyte* _Ptr)
    {
        sbyte* result;
        sbyte* ptr = bao(_First, _Last, _Ptr, (std.cb*)((byte*)b + 4));
        result = ptr;
        return result;
    }

    internal unsafe static std.ao* aza(std.hh* b, std.ao* _First, std.ao* _Last, std.ao* _Ptr)
    {
        std.ao* result;
        std.ao* ptr = bau(_First, _Last, _Ptr, (std.il*)((byte*)b + 4));
        result = ptr;
        return result;
    }

    /// <summary>
    /// Swapping a byte with itself is skipped; otherwise the three-step exchange is used.
    /// </summary>
    internal unsafe static void azd(sbyte* _Left, sbyte* _Right)
    {
        if (_Left != _Right)
        {
            sbyte b = *_Left;
            *_Left = *_Right;
            *_Right = b;
        }
    }

    internal unsafe static std.jy* aze(std.jy* b, std.jf* _Right)
    {
        return b;
    }

    internal unsafe static std.ka* azg(std.ka* b, std.jm* _Right)
    {
        return b;
    }

    internal unsafe static std.kb* azi(std.kb* b, std.hw* _Right)
    {
        return b;
    }

    /// <summary>
    /// Builds a 4-byte link in place at _Ptr and copies the pointer value into it. If placement
    /// returns null nothing is written.
    /// </summary>
    internal unsafe static void azk(std.iz._Node** _Ptr, std.iz._Node** _Val)
    {
        std.iz._Node** ptr = (std.iz._Node**)@new(4u, (void*)_Ptr);
        if (ptr != null)
        {
            *(int*)ptr = *(int*)_Val;
        }
    }

    internal unsafe static std.jx* azl(std.jx* b, std.jf* _Right)
    {
        return b;
    }

    internal unsafe static void azm(std.ix._Node* _Ptr)
    {
    }

    internal unsafe static void azn(std.ix._Node** _Ptr, std.ix._Node** _Val)
    {
        std.ix._Node** ptr = (std.ix._Node**)@new(4u, (void*)_Ptr);
        if (ptr != null)
        {
            *(int*)ptr = *(int*)_Val;
        }
    }

    internal unsafe static std.jz* azo(std.jz* b, std.jm* _Right)
    {
        return b;
    }

    internal unsafe static void azp(std.iy._Node* _Ptr)
    {
        azs(_Ptr, 0u);
    }

    internal unsafe static void azq(std.iy._Node** _Ptr, std.iy._Node** _Val)
    {
        std.iy._Node** ptr = (std.iy._Node**)@new(4u, (void*)_Ptr);
        if (ptr != null)
        {
            *(int*)ptr = *(int*)_Val;
        }
    }

    internal unsafe static void azr(std.iz._Node* _Ptr)
    {
    }

    /// <summary>
    /// Runs the node's destructor, and frees the memory only when bit 0 of flags is set; with flags
    /// 0 the storage stays with the caller. The pointer is returned either way, so it must not be
    /// used after a freeing call.
    /// </summary>
    internal unsafe static void* azs(std.iy._Node* b, uint flags)
    {
        azt(b);
        if ((flags & 1u) != 0u)
        {
            delete((byte*)b);
        }
        return (void*)b;
    }

    internal unsafe static void azt(std.iy._Node* b)
    {
        ajk((std.gu*)((byte*)b + 12));
    }

    /// <summary>
    /// Less-than on the two bytes; sbyte-vs-byte sign does not matter because both are read as
    /// byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool azu(std.ev* b, byte* _Left, byte* _Right)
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
    internal unsafe static bool azv(std.ew* b, std.ao* _Left, std.ao* _Right)
    {
        bool result = ceb(_Left, _Right);
        return result;
    }

    /// <summary>
    /// Less-than on signed ints.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool azw(std.ex* b, int* _Left, int* _Right)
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

    internal unsafe static std.random_access_iterator_tag* azx(std.random_access_iterator_tag* b, sbyte** _Iter)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag bac(BotInterface.BoundDevice.Action** _Src, BotInterface.BoundDevice.Action** _Dest)
    {
        std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static std._Scalar_ptr_iterator_tag bae(sbyte** _Src, sbyte** _Dest)
    {
        std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static void baf(sbyte* _First, uint _Count, sbyte* _Val, std.cb* _Al, std._Scalar_ptr_iterator_tag _PtrTag, std._Range_checked_iterator_tag _RangeTag)
    {
        bcn(_First, _Count, _Val, _RangeTag);
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag bag(std.ao** _Src, std.ao** _Dest)
    {
        std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
        return result;
    }

    /// <summary>
    /// Destroys each Action in [_First, _Last) without freeing memory. Records are 40 bytes apart,
    /// so both ends must lie on that stride or the loop never meets _Last. An empty range does
    /// nothing.
    /// </summary>
    internal unsafe static void ayq(BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, std.ie* _Al, std._Nonscalar_ptr_iterator_tag _PtrTag)
    {
        while (_First != _Last)
        {
            bbe(_Al, _First);
            _First = (BotInterface.BoundDevice.Action*)((byte*)_First + 40);
        }
    }

    internal unsafe static BotInterface.BoundDevice.Action* baj(BotInterface.BoundDevice.Action** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tentative = default(std._Unchanged_checked_iterator_base_type_tag);
        return baj(_It, tentative);
    }

    internal unsafe static std.random_access_iterator_tag* bal(std.random_access_iterator_tag* b, BotInterface.BoundDevice.Action** _Iter1, BotInterface.BoundDevice.Action** _Iter2)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std._Undefined_move_tag bam(BotInterface.BoundDevice.Action** _Dest)
    {
        std._Undefined_move_tag result = default(std._Undefined_move_tag);
        return result;
    }

    internal unsafe static void ayv(sbyte* _First, sbyte* _Last, std.cb* _Al, std._Scalar_ptr_iterator_tag _PtrTag)
    {
    }

    internal unsafe static sbyte* bap(sbyte** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tentative = default(std._Unchanged_checked_iterator_base_type_tag);
        return bap(_It, tentative);
    }

    internal unsafe static std.random_access_iterator_tag* bar(std.random_access_iterator_tag* b, sbyte** _Iter1, sbyte** _Iter2)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std._Undefined_move_tag bas(sbyte** _Dest)
    {
        std._Undefined_move_tag result = default(std._Undefined_move_tag);
        return result;
    }

    /// <summary>
    /// Same as above for 32-byte elements.
    /// </summary>
    internal unsafe static void ayz(std.ao* _First, std.ao* _Last, std.il* _Al, std._Nonscalar_ptr_iterator_tag _PtrTag)
    {
        while (_First != _Last)
        {
            bbc(_Al, _First);
            _First = (std.ao*)((byte*)_First + 32);
        }
    }

    internal unsafe static std.ao* bav(std.ao** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tentative = default(std._Unchanged_checked_iterator_base_type_tag);
        return bav(_It, tentative);
    }

    internal unsafe static std.random_access_iterator_tag* bax(std.random_access_iterator_tag* b, std.ao** _Iter1, std.ao** _Iter2)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std._Swap_move_tag bay(std.ao** _Dest)
    {
        std._Swap_move_tag result = default(std._Swap_move_tag);
        return result;
    }

    /// <summary>
    /// Assignment copies the int at 0, the byte at 4 and then the string at 8 through its own
    /// assignment, so the string's buffer is not shared.
    /// </summary>
    internal unsafe static BotInterface.BoundDevice.Action* bba(BotInterface.BoundDevice.Action* b, BotInterface.BoundDevice.Action* _Right)
    {
        *(int*)b = *(int*)_Right;
        *(sbyte*)((byte*)b + 4) = *(sbyte*)((byte*)_Right + 4);
        cdj((std.ao*)((byte*)b + 8), (std.ao*)((byte*)_Right + 8));
        return b;
    }

    internal unsafe static void bbb(std.il* b, std.ao* _Ptr, std.ao* _Val)
    {
        bbx(_Ptr, _Val);
    }

    internal unsafe static void bbc(std.il* b, std.ao* _Ptr)
    {
        bby(_Ptr);
    }

    internal unsafe static void bbd(std.ie* b, BotInterface.BoundDevice.Action* _Ptr, BotInterface.BoundDevice.Action* _Val)
    {
        bbz(_Ptr, _Val);
    }

    internal unsafe static void bbe(std.ie* b, BotInterface.BoundDevice.Action* _Ptr)
    {
        bca(_Ptr);
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag bbg(std.gz* b, BotInterface.BoundDevice.Action** _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static std._Scalar_ptr_iterator_tag bbj(std.ij* b, sbyte** _Ptr)
    {
        std._Scalar_ptr_iterator_tag result = default(std._Scalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag bbm(std.ip* b, std.ao** _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal unsafe static BotInterface.BoundDevice.Action* bbp(BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, BotInterface.BoundDevice.Action* _Dest, std.ie* _Al, std._Undefined_move_tag _MoveTag, std._Range_checked_iterator_tag _RangeTag)
    {
        BotInterface.BoundDevice.Action* result = bco(_First, _Last, _Dest, _Al);
        return result;
    }

    internal unsafe static BotInterface.BoundDevice.Action* baj(BotInterface.BoundDevice.Action** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        BotInterface.BoundDevice.Action* result = *_It;
        return result;
    }

    internal unsafe static sbyte* bbs(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.cb* _Al, std._Undefined_move_tag _MoveTag, std._Range_checked_iterator_tag _RangeTag)
    {
        sbyte* result = bcs(_First, _Last, _Dest, _Al);
        return result;
    }

    internal unsafe static sbyte* bap(sbyte** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        sbyte* result = *_It;
        return result;
    }

    internal unsafe static std.ao* bav(std.ao** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        std.ao* result = *_It;
        return result;
    }

    internal unsafe static void bby(std.ao* _Ptr)
    {
        bcb(_Ptr, 0u);
    }

    internal unsafe static void bca(BotInterface.BoundDevice.Action* _Ptr)
    {
        bcc(_Ptr, 0u);
    }

    /// <summary>
    /// Same destroy-then-optionally-free rule as above; callers pass 0 when the storage belongs to
    /// a container.
    /// </summary>
    internal unsafe static void* bcb(std.ao* b, uint flags)
    {
        cdi(b);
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
    internal unsafe static void* bcc(BotInterface.BoundDevice.Action* b, uint flags)
    {
        ala(b);
        if ((flags & 1u) != 0u)
        {
            delete((byte*)b);
        }
        return (void*)b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool bcg(std.ip* b, std.ip* _Right)
    {
        int num;
        if (!bch(b, _Right))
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
    internal unsafe static bool bch(std.ip* b, std.ip* _Right)
    {
        awr(b, _Right);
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

    internal unsafe static std.random_access_iterator_tag* bcp(std.random_access_iterator_tag* b, BotInterface.BoundDevice.Action** _Iter)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static void bct(std.ao* _Left, std.ao* _Right)
    {
        cea(_Left, _Right);
    }

    internal unsafe static std.random_access_iterator_tag* bcu(std.random_access_iterator_tag* b, std.ao** _Iter)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* bcw(std.random_access_iterator_tag* b, std.gz* _Iter)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* bcy(std.random_access_iterator_tag* b, std.ij* _Iter)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    internal unsafe static std.random_access_iterator_tag* bda(std.random_access_iterator_tag* b, std.ip* _Iter)
    {
        std.random_access_iterator_tag* result = b;
        return result;
    }

    /// <summary>
    /// Writes *_Val into _Count bytes starting at _First. A count of zero writes nothing; the
    /// caller must ensure the span is that long.
    /// </summary>
    internal unsafe static void bcn(sbyte* _First, uint _Count, sbyte* _Val, std._Range_checked_iterator_tag _RangeTag)
    {
        while (0u < _Count)
        {
            *_First = *_Val;
            _Count = _Count - 1u;
            _First = _First + 1;
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool bde(std.gz* b, std.gz* _Right)
    {
        auz(b, _Right);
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
    internal unsafe static bool bdf(std.ij* b, std.ij* _Right)
    {
        int num;
        if (!bdi(b, _Right))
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
    internal unsafe static bool bdg(std.ij* b, std.ij* _Right)
    {
        awp(b, _Right);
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
    internal unsafe static bool bdh(std.ip* b, std.ip* _Right)
    {
        awr(b, _Right);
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
    internal unsafe static bool bdi(std.ij* b, std.ij* _Right)
    {
        awp(b, _Right);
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

    internal unsafe static void bdo(std.lk* b)
    {
        bfx((std.lp*)b);
    }

    internal unsafe static void bdp(std.ll* b)
    {
        bge((std.ls*)b);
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
        cdi((std.ao*)b);
    }

    internal unsafe static void bdu(std.ln* b)
    {
        cdi((std.ao*)b);
    }

    internal unsafe static void bdv(std.lo* b)
    {
        bdw((std.lp.iterator*)b);
    }

    internal unsafe static void bdw(std.lp.iterator* b)
    {
        bdx((std.lp.const_iterator*)b);
    }

    internal unsafe static void bdx(std.lp.const_iterator* b)
    {
        bdy((std.lq*)b);
    }

    internal unsafe static void bdy(std.lq* b)
    {
        bdz((std.lr*)b);
    }

    internal unsafe static void bdz(std.lr* b)
    {
        agz((std._Iterator_base*)b);
    }

    internal unsafe static std.lp.iterator* bed(std.lp.iterator* b, std.lp.iterator* _Right)
    {
        bee((std.lp.const_iterator*)b, (std.lp.const_iterator*)_Right);
        return b;
    }

    internal unsafe static std.lp.const_iterator* bee(std.lp.const_iterator* b, std.lp.const_iterator* _Right)
    {
        bef((std.lq*)b, (std.lq*)_Right);
        *(int*)((byte*)b + 8) = *(int*)((byte*)_Right + 8);
        return b;
    }

    internal unsafe static std.lq* bef(std.lq* b, std.lq* _Right)
    {
        beg((std.lr*)b, (std.lr*)_Right);
        return b;
    }

    internal unsafe static std.lr* beg(std.lr* b, std.lr* _Right)
    {
        agb((std._Iterator_base*)b, (std._Iterator_base*)_Right);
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

    internal unsafe static void bem(std.ls.iterator* b)
    {
        ben((std.ls.const_iterator*)b);
    }

    internal unsafe static void ben(std.ls.const_iterator* b)
    {
        beo((std.lt*)b);
    }

    internal unsafe static void beo(std.lt* b)
    {
        bep((std.lu*)b);
    }

    internal unsafe static void bep(std.lu* b)
    {
        agz((std._Iterator_base*)b);
    }

    internal unsafe static void bes(std.lw* b)
    {
        bem((std.ls.iterator*)b);
    }

    internal unsafe static std.ls.iterator* beu(std.ls.iterator* b, std.ls.iterator* _Right)
    {
        bev((std.ls.const_iterator*)b, (std.ls.const_iterator*)_Right);
        return b;
    }

    internal unsafe static std.ls.const_iterator* bev(std.ls.const_iterator* b, std.ls.const_iterator* _Right)
    {
        bew((std.lt*)b, (std.lt*)_Right);
        *(int*)((byte*)b + 8) = *(int*)((byte*)_Right + 8);
        return b;
    }

    internal unsafe static std.lt* bew(std.lt* b, std.lt* _Right)
    {
        bex((std.lu*)b, (std.lu*)_Right);
        return b;
    }

    internal unsafe static std.lu* bex(std.lu* b, std.lu* _Right)
    {
        agb((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.lt* bfc(std.lt* b, std.lt* _Right)
    {
        bfd((std.lu*)b, (std.lu*)_Right);
        return b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.lu* bfd(std.lu* b, std.lu* _Right)
    {
        aga((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    /// <summary>
    /// Clears the tree held at offset 44 of the input object.
    /// </summary>
    internal unsafe static void DxInputClearTree(DxInput* b)
    {
        bgj((std.ls*)((byte*)b + 44));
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
    internal unsafe static void bgj(std.ls* b)
    {
        biy(b, b, 0);
        bip(b, *(std.mh._Node**)PairTreeRoot(b));
        *(int*)PairTreeRoot(b) = *(int*)((byte*)b + 20);
        *(int*)((byte*)b + 24) = 0;
        *(int*)bir(b) = *(int*)((byte*)b + 20);
        *(int*)PairTreeLmost(b) = *(int*)((byte*)b + 20);
    }

    internal unsafe static std.lp.iterator* bgm(std.lp.iterator* b)
    {
        bhb((std.lp.const_iterator*)b);
        return b;
    }

    internal unsafe static std.ln* bgn(std.lp.iterator* b)
    {
        std.ln* result = ObjectNodeValue(ObjectTreeIteratorNode((std.lp.const_iterator*)b));
        return result;
    }

    internal unsafe static std.ln* bgo(std.lp.iterator* b)
    {
        std.ln* result = bgn(b);
        return result;
    }

    internal unsafe static std.lp.iterator* bgp(std.lp.iterator* b)
    {
        IncrementObjectTreeConstIterator((std.lp.const_iterator*)b);
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool bgr(std.lp.const_iterator* b, std.lp.const_iterator* _Right)
    {
        int num;
        if (!bgq(b, _Right))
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
    internal unsafe static std.kw* bgs(std.kw* b, Device** _Val1, int* _Val2)
    {
        *(int*)b = *(int*)_Val1;
        *(int*)((byte*)b + 4) = *_Val2;
        return b;
    }

    internal unsafe static std.ls.iterator* bgt(std.ls.iterator* b)
    {
        bfb((std.ls.const_iterator*)b);
        return b;
    }

    internal unsafe static std.lx* bgu(std.ls.iterator* b)
    {
        std.lx* result = PairTreeIteratorValue(b);
        return result;
    }

    internal unsafe static std.ls.iterator* bgv(std.ls.iterator* b)
    {
        IncrementPairTreeConstIterator((std.ls.const_iterator*)b);
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool bgw(std.ls.const_iterator* b, std.ls.const_iterator* _Right)
    {
        int num;
        if (!bjn(b, _Right))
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

    internal unsafe static void bgz(std.ly* b)
    {
        bhg((std.md*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.lp.iterator* bgm(std.lp.iterator* b, std.lp.iterator* _Right)
    {
        bhb((std.lp.const_iterator*)b, (std.lp.const_iterator*)_Right);
        return b;
    }

    internal unsafe static void bhc(std.ma* b)
    {
        bhi((std.me*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.ls.iterator* bgt(std.ls.iterator* b, std.ls.iterator* _Right)
    {
        bfb((std.ls.const_iterator*)b, (std.ls.const_iterator*)_Right);
        return b;
    }

    internal unsafe static void bhd(std.mb* b)
    {
        bhf((std.mc*)b);
    }

    internal unsafe static void bhf(std.mc* b)
    {
        bhk((std.mf*)b);
    }

    internal unsafe static void bhg(std.md* b)
    {
        bhl((std.mg*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.lq* bhh(std.lq* b, std.lq* _Right)
    {
        bhm((std.lr*)b, (std.lr*)_Right);
        return b;
    }

    internal unsafe static void bhi(std.me* b)
    {
        bhn((std.mh*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.mf* bhj(std.mf* b, std.mf* _Right)
    {
        bho((std.mi*)b, (std.mi*)_Right);
        return b;
    }

    internal unsafe static void bhk(std.mf* b)
    {
        bhp((std.mi*)b);
    }

    internal unsafe static void bhl(std.mg* b)
    {
        bhq((std.mj*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.lr* bhm(std.lr* b, std.lr* _Right)
    {
        aga((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    internal unsafe static void bhn(std.mh* b)
    {
        bhr((std.mk*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.mi* bho(std.mi* b, std.mi* _Right)
    {
        aga((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    internal unsafe static void bhp(std.mi* b)
    {
        agz((std._Iterator_base*)b);
    }

    internal unsafe static void bhq(std.mj* b)
    {
        bie((std.mr*)b);
    }

    internal unsafe static void bhr(std.mk* b)
    {
        DestroyPairTreeBase((std.my*)b);
    }

    /// <summary>
    /// The byte at offset 49 of this node kind is the head flag for this tree.
    /// </summary>
    internal unsafe static sbyte* bhs(std.mg._Node* _Pnode)
    {
        sbyte* result = (sbyte*)_Pnode + 49;
        return result;
    }

    internal unsafe static std.ao* bht(std.mg._Node* _Pnode)
    {
        std.ao* result = bid(ObjectNodeValue(_Pnode));
        return result;
    }

    internal unsafe static std.mg._Node** bhu(std.mg._Node* _Pnode)
    {
        std.mg._Node** result = (std.mg._Node**)_Pnode;
        return result;
    }

    internal unsafe static std.mg._Node** bhv(std.mg._Node* _Pnode)
    {
        std.mg._Node** result = (std.mg._Node**)((byte*)_Pnode + 8);
        return result;
    }

    internal unsafe static std.mg._Node** bia(std.lp* b)
    {
        std.mg._Node** result = bhu(*(std.mg._Node**)((byte*)b + 20));
        return result;
    }

    internal unsafe static std.mg._Node** bib(std.lp* b)
    {
        std.mg._Node** result = ObjectNodeParent(*(std.mg._Node**)((byte*)b + 20));
        return result;
    }

    internal unsafe static std.ao* bid(std.ln* _Val)
    {
        std.ao* result = (std.ao*)_Val;
        return result;
    }

    internal unsafe static void bie(std.mr* b)
    {
        ccu((std._Container_base_secure*)b);
    }

    internal unsafe static std.ml* bif(std.ml* b)
    {
        return b;
    }

    /// <summary>
    /// Offset 32 is the color byte and offset 33 the head flag of this node kind.
    /// </summary>
    internal unsafe static sbyte* big(std.mh._Node* _Pnode)
    {
        sbyte* result = (sbyte*)_Pnode + 32;
        return result;
    }

    internal unsafe static sbyte* bih(std.mh._Node* _Pnode)
    {
        sbyte* result = (sbyte*)_Pnode + 33;
        return result;
    }

    internal unsafe static std.kw* bii(std.mh._Node* _Pnode)
    {
        std.kw* result = PairTreeKey(PairNodeValue(_Pnode));
        return result;
    }

    internal unsafe static std.mh._Node** bij(std.mh._Node* _Pnode)
    {
        std.mh._Node** result = (std.mh._Node**)_Pnode;
        return result;
    }

    internal unsafe static std.mh._Node** bik(std.mh._Node* _Pnode)
    {
        std.mh._Node** result = (std.mh._Node**)((byte*)_Pnode + 4);
        return result;
    }

    internal unsafe static std.mh._Node** bil(std.mh._Node* _Pnode)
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
    internal unsafe static void bip(std.ls* b, std.mh._Node* _Rootnode)
    {
        std.mh._Node* ptr = _Rootnode;
        while (*bih(ptr) == 0)
        {
            bip(b, *bil(ptr));
            ptr = *bij(ptr);
            // Destroys the node's value before its storage is released on the next line; the count
            // of 1 frees one node.
            DestroyPairNode((std.mz*)((byte*)b + 8), _Rootnode);
            DeallocatePairNode((std.mz*)((byte*)b + 8), _Rootnode, 1u);
            _Rootnode = ptr;
        }
    }

    internal unsafe static std.mh._Node** bir(std.ls* b)
    {
        std.mh._Node** result = bij(*(std.mh._Node**)((byte*)b + 20));
        return result;
    }

    /// <summary>
    /// Rotates left around _Wherenode: its right child (ptr) takes its place and _Wherenode becomes
    /// ptr's left child. Links sit at offset 0 (left), 4 (parent) and 8 (right).
    /// </summary>
    internal unsafe static void bis(std.ls* b, std.mh._Node* _Wherenode)
    {
        std.mh._Node* ptr = *bil(_Wherenode);
        *bil(_Wherenode) = *bij(ptr);
        // The moved subtree's parent link is only written when it is a real node; the head's
        // parent link must not be overwritten.
        if (*bih(*bij(ptr)) == 0)
        {
            *bik(*bij(ptr)) = _Wherenode;
        }
        *bik(ptr) = *bik(_Wherenode);
        // When _Wherenode is the root, the root link held by the tree is updated instead of a
        // parent's child link.
        if (_Wherenode != *(std.mh._Node**)PairTreeRoot(b))
        {
            if (_Wherenode != *bij(*bik(_Wherenode)))
            {
                *bil(*bik(_Wherenode)) = ptr;
            }
            else
            {
                *bij(*bik(_Wherenode)) = ptr;
            }
        }
        else
        {
            *(std.mh._Node**)PairTreeRoot(b) = ptr;
        }
        *bij(ptr) = _Wherenode;
        *bik(_Wherenode) = ptr;
    }

    /// <summary>
    /// Walks right links until the next right link reaches a head-flagged node, giving the largest
    /// node under _Pnode. _Pnode itself must be a real node.
    /// </summary>
    internal unsafe static std.mh._Node* bit(std.mh._Node* _Pnode)
    {
        while (*bih(*bil(_Pnode)) == 0)
        {
            _Pnode = *bil(_Pnode);
        }
        std.mh._Node* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Same walk along left links, giving the smallest node under _Pnode.
    /// </summary>
    internal unsafe static std.mh._Node* biu(std.mh._Node* _Pnode)
    {
        while (*bih(*bij(_Pnode)) == 0)
        {
            _Pnode = *bij(_Pnode);
        }
        std.mh._Node* result = _Pnode;
        return result;
    }
}
