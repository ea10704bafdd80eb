/*
 * Provides pointer-level helpers for the program's vectors of actions, chars and strings, for two
 * red-black trees (an object set and a pair map), and for fields of the DxInput and Device
 * records, all by reading and writing fixed byte offsets in raw memory. Most methods are thin
 * layers: a derived iterator or tree type casts itself to its base type and forwards the call, so
 * destruction, copying and assignment each run down a chain that ends in a shared base routine.
 * Empty tag structs returned by the category methods carry no data; they only pick which overload
 * a caller runs, for example per-element destruction for strings and actions but none for chars.
 * Tree nodes keep left, parent and right links at offsets 0, 4 and 8 and use a head node, marked
 * by a nonzero flag byte, to stand for both ends and for the empty tree. Pointers are stored and
 * copied as 4-byte ints, so every offset here must match the layout of the records these pointers
 * address.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Moves actions in [_First, _Last) to _Ptr by passing the allocator stored 4 bytes into the
    /// vector to ActionUncheckedMove, and returns whatever that call returns.
    /// </summary>
    internal unsafe static BotInterface.BoundDevice.Action* ActionVectorUmove(std.ActionVector* b, BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, BotInterface.BoundDevice.Action* _Ptr)
    {
        return ActionUncheckedMove(_First, _Last, _Ptr, (std.ActionAllocator*)((byte*)b + 4));
    }

    /// <summary>
    /// Same as the action version, for a char vector whose allocator also sits at offset 4.
    /// </summary>
    internal unsafe static sbyte* CharVectorUmove(std.CharVector* b, sbyte* _First, sbyte* _Last, sbyte* _Ptr)
    {
        return CharUncheckedMove(_First, _Last, _Ptr, (std.CharAllocator*)((byte*)b + 4));
    }

    /// <summary>
    /// Same as the action version, for a string vector with its allocator at offset 4.
    /// </summary>
    internal unsafe static std.basic_string* StringVectorUmove(std.StringVector* b, std.basic_string* _First, std.basic_string* _Last, std.basic_string* _Ptr)
    {
        return StringUncheckedMove(_First, _Last, _Ptr, (std.StringAllocator*)((byte*)b + 4));
    }

    internal unsafe static void SwapChars(sbyte* _Left, sbyte* _Right)
    {
        // Skips the swap when both pointers name the same byte; swapping a byte with itself
        // through the temporary would leave it unchanged anyway.
        if (_Left != _Right)
        {
            sbyte b = *_Left;
            *_Left = *_Right;
            *_Right = b;
        }
    }

    /// <summary>
    /// Converting between these allocator types does no work: _Right is never read and the target
    /// is returned as it is.
    /// </summary>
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

    /// <summary>
    /// Has no work to do for this node type, unlike DestroyIyNodeInPlace, which tears down the
    /// node's value.
    /// </summary>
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

    /// <summary>
    /// Passes flags 0, so DeleteIyNode destroys the node's value but does not free the node's
    /// memory.
    /// </summary>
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
    /// Destroys the value first, then frees the node only when bit 0 of flags is set: flags 1
    /// frees, flags 0 or 2 do not. The pointer is returned in either case.
    /// </summary>
    internal unsafe static void* DeleteIyNode(std.iy._Node* b, uint flags)
    {
        DestroyIyNodeValue(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal unsafe static void DestroyIyNodeValue(std.iy._Node* b)
    {
        // The node's value starts 12 bytes into the node.
        DestroyIyValue((std.gu*)((byte*)b + 12));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ByteLessFunctor(std.ByteLess* b, byte* _Left, byte* _Right)
    {
        // Bytes compare unsigned, so 200 orders after 100 and after 5.
        return *_Left < *_Right;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool StringLessFunctor(std.StringLess* b, std.basic_string* _Left, std.basic_string* _Right)
    {
        // Forwards to StringLess; the functor pointer b is not used.
        return StringLess(_Left, _Right);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool IntLessFunctor(std.IntLess* b, int* _Left, int* _Right)
    {
        // Signed comparison, so -1 orders before 0.
        return *_Left < *_Right;
    }

    /// <summary>
    /// Reports random-access iteration by handing back the caller's tag slot unchanged; callers use
    /// only the tag's type, to pick an overload.
    /// </summary>
    internal unsafe static std.random_access_iterator_tag* CharIteratorCategory(std.random_access_iterator_tag* b, sbyte** _Iter)
    {
        return b;
    }

    /// <summary>
    /// The nonscalar tag routes action ranges to overloads that handle one element at a time, such
    /// as the looping DestroyActionRange.
    /// </summary>
    internal unsafe static std._Nonscalar_ptr_iterator_tag ActionPointerCategory(BotInterface.BoundDevice.Action** _Src, BotInterface.BoundDevice.Action** _Dest)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Chars get the scalar tag, which selects the empty DestroyCharRange and the plain-fill
    /// CharUninitFill.
    /// </summary>
    internal unsafe static std._Scalar_ptr_iterator_tag CharPointerCategory(sbyte** _Src, sbyte** _Dest)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// For scalar chars an uninitialized fill is just a fill, so this writes _Count copies of
    /// *_Val; the allocator is unused.
    /// </summary>
    internal unsafe static void CharUninitFill(sbyte* _First, uint _Count, sbyte* _Val, std.CharAllocator* _Al, std._Scalar_ptr_iterator_tag _PtrTag, std._Range_checked_iterator_tag _RangeTag)
    {
        CharFillN(_First, _Count, _Val, _RangeTag);
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag StringPointerCategory(std.basic_string** _Src, std.basic_string** _Dest)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal unsafe static void DestroyActionRange(BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, std.ActionAllocator* _Al, std._Nonscalar_ptr_iterator_tag _PtrTag)
    {
        // Destroys each action in [_First, _Last); an empty range (_First == _Last) does nothing.
        while (_First != _Last)
        {
            DestroyAction(_Al, _First);
            // Steps 40 bytes, one action record. Three actions from address 1000 are destroyed at
            // 1000, 1040 and 1080, and the loop stops when _First reaches 1120.
            _First = (BotInterface.BoundDevice.Action*)((byte*)_First + 40);
        }
    }

    internal unsafe static BotInterface.BoundDevice.Action* ActionCheckedBase(BotInterface.BoundDevice.Action** _It)
    {
        // A default unchanged-base tag selects the overload that returns the raw pointer held by
        // the iterator.
        std._Unchanged_checked_iterator_base_type_tag tentative = default(std._Unchanged_checked_iterator_base_type_tag);
        return ActionCheckedBase(_It, tentative);
    }

    internal unsafe static std.random_access_iterator_tag* ActionIteratorRangeCategory(std.random_access_iterator_tag* b, BotInterface.BoundDevice.Action** _Iter1, BotInterface.BoundDevice.Action** _Iter2)
    {
        return b;
    }

    /// <summary>
    /// The undefined move tag makes a move of actions fall back to copying, as ActionUninitMove
    /// shows.
    /// </summary>
    internal unsafe static std._Undefined_move_tag ActionMoveCategory(BotInterface.BoundDevice.Action** _Dest)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// The scalar overload for chars leaves the range untouched; no per-element teardown runs.
    /// </summary>
    internal unsafe static void DestroyCharRange(sbyte* _First, sbyte* _Last, std.CharAllocator* _Al, std._Scalar_ptr_iterator_tag _PtrTag)
    {
    }

    internal unsafe static sbyte* CharCheckedBase(sbyte** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tentative = default(std._Unchanged_checked_iterator_base_type_tag);
        return CharCheckedBase(_It, tentative);
    }

    internal unsafe static std.random_access_iterator_tag* CharIteratorRangeCategory(std.random_access_iterator_tag* b, sbyte** _Iter1, sbyte** _Iter2)
    {
        return b;
    }

    internal unsafe static std._Undefined_move_tag CharMoveCategory(sbyte** _Dest)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Destroys each string in [_First, _Last) through the allocator wrapper; an empty range does
    /// nothing.
    /// </summary>
    internal unsafe static void DestroyStringRange(std.basic_string* _First, std.basic_string* _Last, std.StringAllocator* _Al, std._Nonscalar_ptr_iterator_tag _PtrTag)
    {
        while (_First != _Last)
        {
            DestroyString(_Al, _First);
            // Strings are 32 bytes each: two strings from address 500 are destroyed at 500 and
            // 532, and the loop stops at 564.
            _First = (std.basic_string*)((byte*)_First + 32);
        }
    }

    internal unsafe static std.basic_string* StringCheckedBase(std.basic_string** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tentative = default(std._Unchanged_checked_iterator_base_type_tag);
        return StringCheckedBase(_It, tentative);
    }

    internal unsafe static std.random_access_iterator_tag* StringIteratorRangeCategory(std.random_access_iterator_tag* b, std.basic_string** _Iter1, std.basic_string** _Iter2)
    {
        return b;
    }

    /// <summary>
    /// Unlike actions and chars, which report the undefined move tag, strings report the swap move
    /// tag, so overloads keyed on it treat string moves differently.
    /// </summary>
    internal unsafe static std._Swap_move_tag StringMoveCategory(std.basic_string** _Dest)
    {
        return default(std._Swap_move_tag);
    }

    /// <summary>
    /// Copies an action field by field: a 4-byte int at offset 0, one byte at offset 4, and the
    /// string at offset 8 through AssignString rather than a byte copy. Returns the target so
    /// assignments can chain.
    /// </summary>
    internal unsafe static BotInterface.BoundDevice.Action* AssignAction(BotInterface.BoundDevice.Action* b, BotInterface.BoundDevice.Action* _Right)
    {
        *(int*)b = *(int*)_Right;
        *(sbyte*)((byte*)b + 4) = *(sbyte*)((byte*)_Right + 4);
        AssignString((std.basic_string*)((byte*)b + 8), (std.basic_string*)((byte*)_Right + 8));
        return b;
    }

    /// <summary>
    /// The allocator wrappers ignore the allocator pointer and go straight to the in-place
    /// construct or destroy routine.
    /// </summary>
    internal unsafe static void ConstructString(std.StringAllocator* b, std.basic_string* _Ptr, std.basic_string* _Val)
    {
        ConstructStringInPlace(_Ptr, _Val);
    }

    internal unsafe static void DestroyString(std.StringAllocator* b, std.basic_string* _Ptr)
    {
        DestroyStringInPlace(_Ptr);
    }

    internal unsafe static void ConstructAction(std.ActionAllocator* b, BotInterface.BoundDevice.Action* _Ptr, BotInterface.BoundDevice.Action* _Val)
    {
        ConstructActionInPlace(_Ptr, _Val);
    }

    internal unsafe static void DestroyAction(std.ActionAllocator* b, BotInterface.BoundDevice.Action* _Ptr)
    {
        DestroyActionInPlace(_Ptr);
    }

    /// <summary>
    /// Vector iterators report the same pointer category as their element type: nonscalar for
    /// actions and strings, scalar for chars.
    /// </summary>
    internal unsafe static std._Nonscalar_ptr_iterator_tag ActionVectorIteratorPointerCategory(std.ActionVectorIterator* b, BotInterface.BoundDevice.Action** _Ptr)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal unsafe static std._Scalar_ptr_iterator_tag CharVectorIteratorPointerCategory(std.CharVectorIterator* b, sbyte** _Ptr)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal unsafe static std._Nonscalar_ptr_iterator_tag StringVectorIteratorPointerCategory(std.StringVectorIterator* b, std.basic_string** _Ptr)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Ignores both tags and copies, so after a move the source actions are left as they were.
    /// </summary>
    internal unsafe static BotInterface.BoundDevice.Action* ActionUninitMove(BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, BotInterface.BoundDevice.Action* _Dest, std.ActionAllocator* _Al, std._Undefined_move_tag _MoveTag, std._Range_checked_iterator_tag _RangeTag)
    {
        return ActionUninitCopy(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// With the unchanged-base tag the iterator is already a plain pointer, so its base is the
    /// pointer it holds.
    /// </summary>
    internal unsafe static BotInterface.BoundDevice.Action* ActionCheckedBase(BotInterface.BoundDevice.Action** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    internal unsafe static sbyte* CharUninitMove(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.CharAllocator* _Al, std._Undefined_move_tag _MoveTag, std._Range_checked_iterator_tag _RangeTag)
    {
        return CharUninitCopy(_First, _Last, _Dest, _Al);
    }

    internal unsafe static sbyte* CharCheckedBase(sbyte** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    internal unsafe static std.basic_string* StringCheckedBase(std.basic_string** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        return *_It;
    }

    internal unsafe static void DestroyStringInPlace(std.basic_string* _Ptr)
    {
        // Flags 0 runs the string destructor without freeing the string's own storage.
        DeleteString(_Ptr, 0u);
    }

    internal unsafe static void DestroyActionInPlace(BotInterface.BoundDevice.Action* _Ptr)
    {
        DeleteAction(_Ptr, 0u);
    }

    /// <summary>
    /// Same pattern as DeleteIyNode: destructor first, then free only when bit 0 of flags is set.
    /// </summary>
    internal unsafe static void* DeleteString(std.basic_string* b, uint flags)
    {
        StringDestructor(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    internal unsafe static void* DeleteAction(BotInterface.BoundDevice.Action* b, uint flags)
    {
        ActionDestructor(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool StringVectorIteratorNotEqual(std.StringVectorIterator* b, std.StringVectorIterator* _Right)
    {
        // Inequality negates StringVectorIteratorEqual, so it runs the same compatibility check.
        return !StringVectorIteratorEqual(b, _Right);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool StringVectorIteratorEqual(std.StringVectorIterator* b, std.StringVectorIterator* _Right)
    {
        // The compatibility check runs before the comparison; equality then rests on the element
        // pointer stored 8 bytes into each iterator.
        StringVectorIteratorCompat(b, _Right);
        return *(int*)((byte*)b + 8) == *(int*)((byte*)_Right + 8);
    }

    internal unsafe static std.random_access_iterator_tag* ActionIteratorCategory(std.random_access_iterator_tag* b, BotInterface.BoundDevice.Action** _Iter)
    {
        return b;
    }

    internal unsafe static void SwapStrings(std.basic_string* _Left, std.basic_string* _Right)
    {
        // Forwards to StringSwap.
        StringSwap(_Left, _Right);
    }

    internal unsafe static std.random_access_iterator_tag* StringIteratorCategory(std.random_access_iterator_tag* b, std.basic_string** _Iter)
    {
        return b;
    }

    /// <summary>
    /// Vector iterators of each element type report random access by returning the tag slot they
    /// were given.
    /// </summary>
    internal unsafe static std.random_access_iterator_tag* ActionVectorIteratorCategory(std.random_access_iterator_tag* b, std.ActionVectorIterator* _Iter)
    {
        return b;
    }

    internal unsafe static std.random_access_iterator_tag* CharVectorIteratorCategory(std.random_access_iterator_tag* b, std.CharVectorIterator* _Iter)
    {
        return b;
    }

    internal unsafe static std.random_access_iterator_tag* StringVectorIteratorCategory(std.random_access_iterator_tag* b, std.StringVectorIterator* _Iter)
    {
        return b;
    }

    internal unsafe static void CharFillN(sbyte* _First, uint _Count, sbyte* _Val, std._Range_checked_iterator_tag _RangeTag)
    {
        // Writes *_Val to _Count consecutive bytes: a count of 0 writes nothing, and a count of 3
        // from address 10 writes 10, 11 and 12.
        while (0u < _Count)
        {
            *_First = *_Val;
            _Count = _Count - 1u;
            _First = _First + 1;
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ActionVectorIteratorLess(std.ActionVectorIterator* b, std.ActionVectorIterator* _Right)
    {
        // After the compatibility check, orders iterators by the element pointer at offset 8.
        ActionVectorIteratorCompat(b, _Right);
        // Pointers compare as unsigned 32-bit values, so address 0x80000000 orders after 0x10
        // instead of reading as negative.
        return (uint)*(int*)((byte*)b + 8) < (uint)*(int*)((byte*)_Right + 8);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CharVectorIteratorNotEqual(std.CharVectorIterator* b, std.CharVectorIterator* _Right)
    {
        // Inequality negates CharVectorIteratorEqual and so runs its compatibility check too.
        return !CharVectorIteratorEqual(b, _Right);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CharVectorIteratorLess(std.CharVectorIterator* b, std.CharVectorIterator* _Right)
    {
        CharVectorIteratorCompat(b, _Right);
        return (uint)*(int*)((byte*)b + 8) < (uint)*(int*)((byte*)_Right + 8);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool StringVectorIteratorLess(std.StringVectorIterator* b, std.StringVectorIterator* _Right)
    {
        StringVectorIteratorCompat(b, _Right);
        return (uint)*(int*)((byte*)b + 8) < (uint)*(int*)((byte*)_Right + 8);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CharVectorIteratorEqual(std.CharVectorIterator* b, std.CharVectorIterator* _Right)
    {
        // Equal when both iterators hold the same element pointer at offset 8.
        CharVectorIteratorCompat(b, _Right);
        return *(int*)((byte*)b + 8) == *(int*)((byte*)_Right + 8);
    }

    internal unsafe static void bdj(std.ActionVectorIterator* b, char* chars, uint count)
    {
    }

    internal unsafe static void bdk(std.CharVectorIterator* b, char* chars, uint count)
    {
    }

    internal unsafe static void bdl(std.StringVectorIterator* b, char* chars, uint count)
    {
    }

    internal unsafe static void DestroyObjectSet(std.ObjectSet* b)
    {
        // The set shares its tree's layout at the same address, so destroying the set is
        // destroying the tree.
        DestroyObjectTree((std.ObjectTree*)b);
    }

    internal unsafe static void DestroyPairMap(std.PairMap* b)
    {
        // Same for the pair map: its storage is read as the pair tree itself.
        DestroyPairTree((std.PairTree*)b);
    }

    internal unsafe static IDirectInput8W* DxInputGetDirectInput(DxInput* b)
    {
        // The DirectInput interface pointer is stored 72 bytes into the DxInput record.
        return *(IDirectInput8W**)((byte*)b + 72);
    }

    /// <summary>
    /// Treats the record as a string at its start and runs the string destructor on it.
    /// </summary>
    internal unsafe static void bdt(std.lm* b)
    {
        StringDestructor((std.basic_string*)b);
    }

    /// <summary>
    /// The object value is a string at its start, so it is torn down by the string destructor.
    /// </summary>
    internal unsafe static void DestroyObjectValue(std.ObjectValue* b)
    {
        StringDestructor((std.basic_string*)b);
    }

    /// <summary>
    /// Destruction walks the iterator layers down to DestroyIteratorBase; each cast relies on the
    /// base part starting at the same address.
    /// </summary>
    internal unsafe static void DestroyObjectSetIterator(std.ObjectSetIterator* b)
    {
        DestroyObjectTreeIterator((std.ObjectTree.iterator*)b);
    }

    internal unsafe static void DestroyObjectTreeIterator(std.ObjectTree.iterator* b)
    {
        DestroyObjectTreeConstIterator((std.ObjectTree.const_iterator*)b);
    }

    internal unsafe static void DestroyObjectTreeConstIterator(std.ObjectTree.const_iterator* b)
    {
        DestroyIteratorA((std.IteratorA*)b);
    }

    internal unsafe static void DestroyIteratorA(std.IteratorA* b)
    {
        DestroyIteratorBaseA((std.IteratorBaseA*)b);
    }

    internal unsafe static void DestroyIteratorBaseA(std.IteratorBaseA* b)
    {
        DestroyIteratorBase((std._Iterator_base*)b);
    }

    /// <summary>
    /// Copying runs base-first through the layers; CopyObjectTreeConstIterator then copies the node
    /// pointer held at offset 8, and each layer returns the target.
    /// </summary>
    internal unsafe static std.ObjectTree.iterator* CopyObjectTreeIterator(std.ObjectTree.iterator* b, std.ObjectTree.iterator* _Right)
    {
        CopyObjectTreeConstIterator((std.ObjectTree.const_iterator*)b, (std.ObjectTree.const_iterator*)_Right);
        return b;
    }

    internal unsafe static std.ObjectTree.const_iterator* CopyObjectTreeConstIterator(std.ObjectTree.const_iterator* b, std.ObjectTree.const_iterator* _Right)
    {
        CopyIteratorA((std.IteratorA*)b, (std.IteratorA*)_Right);
        *(int*)((byte*)b + 8) = *(int*)((byte*)_Right + 8);
        return b;
    }

    internal unsafe static std.IteratorA* CopyIteratorA(std.IteratorA* b, std.IteratorA* _Right)
    {
        CopyIteratorBaseA((std.IteratorBaseA*)b, (std.IteratorBaseA*)_Right);
        return b;
    }

    internal unsafe static std.IteratorBaseA* CopyIteratorBaseA(std.IteratorBaseA* b, std.IteratorBaseA* _Right)
    {
        CopyIteratorBase((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    /// <summary>
    /// Runs the Device destructor, then frees the record only when bit 0 of flags is set; the
    /// pointer is returned either way.
    /// </summary>
    internal unsafe static void* DeleteDevice(Device* b, uint flags)
    {
        DestroyDevice(b);
        if ((flags & 1u) != 0u)
        {
            delete(b);
        }
        return b;
    }

    /// <summary>
    /// Stores the enable flag as one byte at offset 13 of the DxInput record.
    /// </summary>
    internal unsafe static void DxInputEnable(DxInput* b, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool enable)
    {
        *(bool*)((byte*)b + 13) = enable;
    }

    /// <summary>
    /// Same layer-by-layer teardown as the object tree iterator, ending in DestroyIteratorBase.
    /// </summary>
    internal unsafe static void DestroyPairTreeIterator(std.PairTree.iterator* b)
    {
        DestroyPairTreeConstIterator((std.PairTree.const_iterator*)b);
    }

    internal unsafe static void DestroyPairTreeConstIterator(std.PairTree.const_iterator* b)
    {
        DestroyIteratorB((std.IteratorB*)b);
    }

    internal unsafe static void DestroyIteratorB(std.IteratorB* b)
    {
        DestroyIteratorBaseB((std.IteratorBaseB*)b);
    }

    internal unsafe static void DestroyIteratorBaseB(std.IteratorBaseB* b)
    {
        DestroyIteratorBase((std._Iterator_base*)b);
    }

    internal unsafe static void DestroyPairMapIterator(std.PairMapIterator* b)
    {
        DestroyPairTreeIterator((std.PairTree.iterator*)b);
    }

    /// <summary>
    /// Copies the base parts first, then the node pointer at offset 8 of the const iterator.
    /// </summary>
    internal unsafe static std.PairTree.iterator* CopyPairTreeIterator(std.PairTree.iterator* b, std.PairTree.iterator* _Right)
    {
        CopyPairTreeConstIterator((std.PairTree.const_iterator*)b, (std.PairTree.const_iterator*)_Right);
        return b;
    }

    internal unsafe static std.PairTree.const_iterator* CopyPairTreeConstIterator(std.PairTree.const_iterator* b, std.PairTree.const_iterator* _Right)
    {
        CopyIteratorB((std.IteratorB*)b, (std.IteratorB*)_Right);
        *(int*)((byte*)b + 8) = *(int*)((byte*)_Right + 8);
        return b;
    }

    internal unsafe static std.IteratorB* CopyIteratorB(std.IteratorB* b, std.IteratorB* _Right)
    {
        CopyIteratorBaseB((std.IteratorBaseB*)b, (std.IteratorBaseB*)_Right);
        return b;
    }

    internal unsafe static std.IteratorBaseB* CopyIteratorBaseB(std.IteratorBaseB* b, std.IteratorBaseB* _Right)
    {
        CopyIteratorBase((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    /// <summary>
    /// Assignment also runs down to AssignIteratorBase; at the IteratorB layer only the base part
    /// is assigned.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.IteratorB* AssignIteratorB(std.IteratorB* b, std.IteratorB* _Right)
    {
        AssignIteratorBaseB((std.IteratorBaseB*)b, (std.IteratorBaseB*)_Right);
        return b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.IteratorBaseB* AssignIteratorBaseB(std.IteratorBaseB* b, std.IteratorBaseB* _Right)
    {
        AssignIteratorBase((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    internal unsafe static void DxInputClearTree(DxInput* b)
    {
        // The pair tree lives 44 bytes into DxInput; clearing it empties the tree in place.
        PairTreeClear((std.PairTree*)((byte*)b + 44));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool DxInputBeginBinding(DxInput* b, int actionId)
    {
        bool result;
        // Otherwise it sets the flag, records actionId at 84 and zeroes the three ints at 88, 92
        // and 96, so no value from an earlier binding carries over.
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

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool DxInputIsBinding(DxInput* b)
    {
        // True while a binding begun by DxInputBeginBinding is pending.
        return *(byte*)((byte*)b + 80) != 0;
    }

    internal unsafe static void InputCallbackInput(DxInput.InputCallbackType* b, int actionID, int data)
    {
    }

    internal unsafe static sbyte bfs(Device* b)
    {
        // Reads the signed byte at offset 36 of the Device record.
        return *(sbyte*)((byte*)b + 36);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool bfu(Device* b)
    {
        // Reads the byte at offset 1140 of the Device record; any nonzero value counts as true.
        return *(byte*)((byte*)b + 1140) != 0;
    }

    /// <summary>
    /// Order matters: iterators into the tree are orphaned before any node is freed, so none is
    /// left pointing at released memory. Then every node under the root is erased, the head node at
    /// offset 20 becomes the root, leftmost and rightmost again, and the element count at offset 24
    /// is set to 0.
    /// </summary>
    internal unsafe static void PairTreeClear(std.PairTree* b)
    {
        OrphanPairTreeIterators(b, b, 0);
        PairTreeErase(b, *(std.PairTreeBase2._Node**)PairTreeRoot(b));
        *(int*)PairTreeRoot(b) = *(int*)((byte*)b + 20);
        *(int*)((byte*)b + 24) = 0;
        *(int*)PairTreeLmost(b) = *(int*)((byte*)b + 20);
        *(int*)PairTreeRmost(b) = *(int*)((byte*)b + 20);
    }

    internal unsafe static std.ObjectTree.iterator* ConstructObjectTreeIterator(std.ObjectTree.iterator* b)
    {
        ConstructObjectTreeConstIterator((std.ObjectTree.const_iterator*)b);
        return b;
    }

    internal unsafe static std.ObjectValue* ObjectTreeIteratorValue(std.ObjectTree.iterator* b)
    {
        // Finds the node behind the iterator, then returns that node's value.
        return ObjectNodeValue(ObjectTreeIteratorNode((std.ObjectTree.const_iterator*)b));
    }

    internal unsafe static std.ObjectValue* ObjectTreeIteratorPointer(std.ObjectTree.iterator* b)
    {
        return ObjectTreeIteratorValue(b);
    }

    /// <summary>
    /// Advances in place and returns the same iterator, as a pre-increment does.
    /// </summary>
    internal unsafe static std.ObjectTree.iterator* PreIncrementObjectTreeIterator(std.ObjectTree.iterator* b)
    {
        IncrementObjectTreeConstIterator((std.ObjectTree.const_iterator*)b);
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ObjectTreeConstIteratorNotEqual(std.ObjectTree.const_iterator* b, std.ObjectTree.const_iterator* _Right)
    {
        return !ObjectTreeConstIteratorEqual(b, _Right);
    }

    /// <summary>
    /// Builds a key from a Device pointer, stored as a 4-byte int at offset 0, and an int stored at
    /// offset 4.
    /// </summary>
    internal unsafe static std.PairKey* ConstructPairKey(std.PairKey* b, Device** _Val1, int* _Val2)
    {
        *(int*)b = *(int*)_Val1;
        *(int*)((byte*)b + 4) = *_Val2;
        return b;
    }

    /// <summary>
    /// Default-constructs through the const iterator layer and returns the same iterator.
    /// </summary>
    internal unsafe static std.PairTree.iterator* ConstructPairTreeIterator(std.PairTree.iterator* b)
    {
        ConstructPairTreeConstIterator((std.PairTree.const_iterator*)b);
        return b;
    }

    internal unsafe static std.PairValue* PairTreeIteratorPointer(std.PairTree.iterator* b)
    {
        return PairTreeIteratorValue(b);
    }

    internal unsafe static std.PairTree.iterator* PreIncrementPairTreeIterator(std.PairTree.iterator* b)
    {
        IncrementPairTreeConstIterator((std.PairTree.const_iterator*)b);
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool PairTreeConstIteratorNotEqual(std.PairTree.const_iterator* b, std.PairTree.const_iterator* _Right)
    {
        return !PairTreeConstIteratorEqual(b, _Right);
    }

    /// <summary>
    /// Tree teardown passes down through layers Base4, Base3, Base2 and Base1 to the base routine,
    /// which for the object tree ends in DestroyContainerBase.
    /// </summary>
    internal unsafe static void DestroyObjectTreeBase4(std.ObjectTreeBase4* b)
    {
        DestroyObjectTreeBase3((std.ObjectTreeBase3*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.ObjectTree.iterator* AssignObjectTreeIterator(std.ObjectTree.iterator* b, std.ObjectTree.iterator* _Right)
    {
        AssignObjectTreeConstIterator((std.ObjectTree.const_iterator*)b, (std.ObjectTree.const_iterator*)_Right);
        return b;
    }

    internal unsafe static void DestroyPairTreeBase4(std.PairTreeBase4* b)
    {
        DestroyPairTreeBase3((std.PairTreeBase3*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.PairTree.iterator* AssignPairTreeIterator(std.PairTree.iterator* b, std.PairTree.iterator* _Right)
    {
        AssignPairTreeConstIterator((std.PairTree.const_iterator*)b, (std.PairTree.const_iterator*)_Right);
        return b;
    }

    /// <summary>
    /// The device vector iterator tears down through its const layer and IteratorC to
    /// DestroyIteratorBase.
    /// </summary>
    internal unsafe static void DestroyDeviceVectorIterator(std.DeviceVectorIterator* b)
    {
        DestroyDeviceVectorConstIterator((std.DeviceVectorConstIterator*)b);
    }

    internal unsafe static void DestroyDeviceVectorConstIterator(std.DeviceVectorConstIterator* b)
    {
        DestroyIteratorC((std.IteratorC*)b);
    }

    internal unsafe static void DestroyObjectTreeBase3(std.ObjectTreeBase3* b)
    {
        DestroyObjectTreeBase2((std.ObjectTreeBase2*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.IteratorA* AssignIteratorA(std.IteratorA* b, std.IteratorA* _Right)
    {
        AssignIteratorBaseA((std.IteratorBaseA*)b, (std.IteratorBaseA*)_Right);
        return b;
    }

    internal unsafe static void DestroyPairTreeBase3(std.PairTreeBase3* b)
    {
        DestroyPairTreeBase2((std.PairTreeBase2*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.IteratorC* AssignIteratorC(std.IteratorC* b, std.IteratorC* _Right)
    {
        AssignIteratorBaseC((std.IteratorBaseC*)b, (std.IteratorBaseC*)_Right);
        return b;
    }

    internal unsafe static void DestroyIteratorC(std.IteratorC* b)
    {
        DestroyIteratorBaseC((std.IteratorBaseC*)b);
    }

    internal unsafe static void DestroyObjectTreeBase2(std.ObjectTreeBase2* b)
    {
        DestroyObjectTreeBase1((std.ObjectTreeBase1*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.IteratorBaseA* AssignIteratorBaseA(std.IteratorBaseA* b, std.IteratorBaseA* _Right)
    {
        AssignIteratorBase((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    internal unsafe static void DestroyPairTreeBase2(std.PairTreeBase2* b)
    {
        DestroyPairTreeBase1((std.PairTreeBase1*)b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static std.IteratorBaseC* AssignIteratorBaseC(std.IteratorBaseC* b, std.IteratorBaseC* _Right)
    {
        AssignIteratorBase((std._Iterator_base*)b, (std._Iterator_base*)_Right);
        return b;
    }

    internal unsafe static void DestroyIteratorBaseC(std.IteratorBaseC* b)
    {
        DestroyIteratorBase((std._Iterator_base*)b);
    }

    internal unsafe static void DestroyObjectTreeBase1(std.ObjectTreeBase1* b)
    {
        DestroyObjectTreeBase((std.ObjectTreeBase*)b);
    }

    internal unsafe static void DestroyPairTreeBase1(std.PairTreeBase1* b)
    {
        DestroyPairTreeBase((std.PairTreeBase*)b);
    }

    internal unsafe static sbyte* ObjectNodeHeadFlag(std.ObjectTreeBase2._Node* _Pnode)
    {
        // Object nodes keep their head flag at byte 49, where pair nodes use byte 33.
        return (sbyte*)_Pnode + 49;
    }

    internal unsafe static std.basic_string* ObjectNodeKey(std.ObjectTreeBase2._Node* _Pnode)
    {
        // Reaches the key through the node's value, whose start is the key.
        return ObjectTreeKey(ObjectNodeValue(_Pnode));
    }

    internal unsafe static std.ObjectTreeBase2._Node** ObjectNodeLeft(std.ObjectTreeBase2._Node* _Pnode)
    {
        return (std.ObjectTreeBase2._Node**)_Pnode;
    }

    internal unsafe static std.ObjectTreeBase2._Node** ObjectNodeRight(std.ObjectTreeBase2._Node* _Pnode)
    {
        return (std.ObjectTreeBase2._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// The head node sits at offset 20 of the tree; its left link holds the leftmost node.
    /// </summary>
    internal unsafe static std.ObjectTreeBase2._Node** ObjectTreeLmost(std.ObjectTree* b)
    {
        return ObjectNodeLeft(*(std.ObjectTreeBase2._Node**)((byte*)b + 20));
    }

    /// <summary>
    /// The root is held in the head node's parent link.
    /// </summary>
    internal unsafe static std.ObjectTreeBase2._Node** ObjectTreeRoot(std.ObjectTree* b)
    {
        return ObjectNodeParent(*(std.ObjectTreeBase2._Node**)((byte*)b + 20));
    }

    /// <summary>
    /// The key sits at the start of the value, so the value pointer is also the key pointer.
    /// </summary>
    internal unsafe static std.basic_string* ObjectTreeKey(std.ObjectValue* _Val)
    {
        return (std.basic_string*)_Val;
    }

    internal unsafe static void DestroyObjectTreeBase(std.ObjectTreeBase* b)
    {
        DestroyContainerBase((std._Container_base_secure*)b);
    }

    internal unsafe static std.ObjectAllocator* ConstructObjectAllocator(std.ObjectAllocator* b)
    {
        return b;
    }

    /// <summary>
    /// The color byte sits at offset 32, with the head flag right after it at 33.
    /// </summary>
    internal unsafe static sbyte* PairNodeColor(std.PairTreeBase2._Node* _Pnode)
    {
        return (sbyte*)_Pnode + 32;
    }

    internal unsafe static sbyte* PairNodeHeadFlag(std.PairTreeBase2._Node* _Pnode)
    {
        return (sbyte*)_Pnode + 33;
    }

    /// <summary>
    /// Reaches the key through the node's value.
    /// </summary>
    internal unsafe static std.PairKey* PairNodeKey(std.PairTreeBase2._Node* _Pnode)
    {
        return PairTreeKey(PairNodeValue(_Pnode));
    }

    internal unsafe static std.PairTreeBase2._Node** PairNodeLeft(std.PairTreeBase2._Node* _Pnode)
    {
        return (std.PairTreeBase2._Node**)_Pnode;
    }

    internal unsafe static std.PairTreeBase2._Node** PairNodeParent(std.PairTreeBase2._Node* _Pnode)
    {
        return (std.PairTreeBase2._Node**)((byte*)_Pnode + 4);
    }

    internal unsafe static std.PairTreeBase2._Node** PairNodeRight(std.PairTreeBase2._Node* _Pnode)
    {
        return (std.PairTreeBase2._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Frees a subtree without rebalancing. For each node it erases the right subtree by recursion,
    /// then moves to the left child and frees the node it left, so recursion depth grows only with
    /// right-side height and stops at head links. Example: root R with left child L and right child
    /// Q erases Q's subtree, frees R, then repeats on L.
    /// </summary>
    internal unsafe static void PairTreeErase(std.PairTree* b, std.PairTreeBase2._Node* _Rootnode)
    {
        std.PairTreeBase2._Node* ptr = _Rootnode;
        while (*PairNodeHeadFlag(ptr) == 0)
        {
            PairTreeErase(b, *PairNodeRight(ptr));
            // The left child is read before the node is freed, since the link cannot be read once
            // the memory is released.
            ptr = *PairNodeLeft(ptr);
            // The node allocator sits at offset 8 of the tree; the node is destroyed, then its
            // single-node storage is returned.
            DestroyPairNode((std.PairNodeAllocator*)((byte*)b + 8), _Rootnode);
            DeallocatePairNode((std.PairNodeAllocator*)((byte*)b + 8), _Rootnode, 1u);
            _Rootnode = ptr;
        }
    }

    /// <summary>
    /// Leftmost node, held in the left link of the head node at offset 20.
    /// </summary>
    internal unsafe static std.PairTreeBase2._Node** PairTreeLmost(std.PairTree* b)
    {
        return PairNodeLeft(*(std.PairTreeBase2._Node**)((byte*)b + 20));
    }

    /// <summary>
    /// Left rotation around W (_Wherenode): its right child P takes W's place, and P's old left
    /// subtree X becomes W's right. After the call P's left is W, W's right is X, and W's former
    /// parent (or the root slot) points at P.
    /// </summary>
    internal unsafe static void PairTreeLrotate(std.PairTree* b, std.PairTreeBase2._Node* _Wherenode)
    {
        std.PairTreeBase2._Node* ptr = *PairNodeRight(_Wherenode);
        *PairNodeRight(_Wherenode) = *PairNodeLeft(ptr);
        // Head nodes stand in for missing children, so X's parent link is rewritten only when X is
        // a real node.
        if (*PairNodeHeadFlag(*PairNodeLeft(ptr)) == 0)
        {
            *PairNodeParent(*PairNodeLeft(ptr)) = _Wherenode;
        }
        *PairNodeParent(ptr) = *PairNodeParent(_Wherenode);
        // When W was the root, the head's parent link is updated instead of a child link of W's
        // parent.
        if (_Wherenode != *(std.PairTreeBase2._Node**)PairTreeRoot(b))
        {
            // Chooses which child link of the old parent held W.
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
            *(std.PairTreeBase2._Node**)PairTreeRoot(b) = ptr;
        }
        *PairNodeLeft(ptr) = _Wherenode;
        *PairNodeParent(_Wherenode) = ptr;
    }

    /// <summary>
    /// Follows right links until the next one is a head node; _Pnode must itself be a real node,
    /// not the head.
    /// </summary>
    internal unsafe static std.PairTreeBase2._Node* PairTreeMax(std.PairTreeBase2._Node* _Pnode)
    {
        while (*PairNodeHeadFlag(*PairNodeRight(_Pnode)) == 0)
        {
            _Pnode = *PairNodeRight(_Pnode);
        }
        return _Pnode;
    }

    /// <summary>
    /// Mirror of PairTreeMax, following left links to the smallest node of the subtree.
    /// </summary>
    internal unsafe static std.PairTreeBase2._Node* PairTreeMin(std.PairTreeBase2._Node* _Pnode)
    {
        while (*PairNodeHeadFlag(*PairNodeLeft(_Pnode)) == 0)
        {
            _Pnode = *PairNodeLeft(_Pnode);
        }
        return _Pnode;
    }
}
