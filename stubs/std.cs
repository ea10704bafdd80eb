// Stand-in for the parts of Microsoft's C++ standard library (std::vector, the std::map/set trees,
// std::string, checked-iterator bookkeeping) that Module1's compiled C++ calls and that can't be
// had here. Objects are laid out for 32 bits: every pointer is a 4-byte slot read as *(int*).
// Vectors: +4 allocator, +8 begin, +12 end, +16 limit. Trees: +8 node allocator, +16 value
// allocator, +20 head, +24 count; node links +0, +4 (parent), +8. Iterators: container +0, next
// iterator of the same container +4, node or element +8; a container's +0 holds its first
// iterator. Strings (32 bytes): characters in place at +8 while the capacity (+28) is under 16,
// else +8 holds the heap pointer; length +24. The std types are reached only through pointers.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /* a 4-byte pointer slot at offset, read as an address */
    private unsafe static byte* slot(void* p, int offset)
    {
        return (byte*)(nuint)(*(uint*)((byte*)p + offset));
    }

    private unsafe static void setSlot(void* p, int offset, void* value)
    {
        *(int*)((byte*)p + offset) = (int)(nint)value;
    }

    /* count objects of size bytes; what it gives is freed by delete */
    private unsafe static void* allocate(uint count, uint size)
    {
        if (count != 0u && uint.MaxValue / count < size)
        {
            throw new OutOfMemoryException("bad allocation");
        }
        return (void*)Marshal.AllocHGlobal((int)(count * size));
    }

    /// <summary>
    /// Placement new: the object is built where the caller says.
    /// </summary>
    internal unsafe static void* @new(uint size, void* where)
    {
        return where;
    }

    internal unsafe static void delete(void* p)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    internal unsafe static std.ObjectTreeBase2._Node* AllocateObjectNodeMemory(uint count, int type)
    {
        // colour at 48 and head flag at 49 make a 52-byte object node
        return (std.ObjectTreeBase2._Node*)allocate(count, 52u);
    }

    internal unsafe static std.PairTreeBase2._Node* AllocatePairNodeMemory(uint count, int type)
    {
        // colour at 32 and head flag at 33 make a 36-byte pair node
        return (std.PairTreeBase2._Node*)allocate(count, 36u);
    }

    internal unsafe static Device** AllocateDeviceMemory(uint count, int type)
    {
        return (Device**)allocate(count, 4u);
    }

    /* ---- checked-iterator bookkeeping ---- */

    /* the iterator goes to the front of the container's list */
    private unsafe static void join(std._Iterator_base* it, void* container)
    {
        setSlot(it, 0, container);
        *(int*)((byte*)it + 4) = container == null ? 0 : *(int*)container;
        if (container != null)
        {
            setSlot(container, 0, it);
        }
    }

    /* the iterator leaves its container's list */
    private unsafe static void leave(std._Iterator_base* it)
    {
        byte* container = slot(it, 0);
        if (container != null)
        {
            int* link = (int*)container;
            while (*link != 0 && *link != (int)(nint)it)
            {
                link = (int*)((byte*)(nuint)(uint)*link + 4);
            }
            if (*link != 0)
            {
                *link = *(int*)((byte*)it + 4);
            }
        }
        *(int*)it = 0;
        *(int*)((byte*)it + 4) = 0;
    }

    internal unsafe static std._Iterator_base* ConstructIteratorBase(std._Iterator_base* b)
    {
        *(int*)b = 0;
        *(int*)((byte*)b + 4) = 0;
        return b;
    }

    internal unsafe static std._Iterator_base* AssignIteratorBase(std._Iterator_base* b, std._Iterator_base* _Right)
    {
        if (*(int*)b != *(int*)_Right)
        {
            leave(b);
            join(b, slot(_Right, 0));
        }
        return b;
    }

    internal unsafe static std._Iterator_base* CopyIteratorBase(std._Iterator_base* b, std._Iterator_base* _Right)
    {
        join(b, slot(_Right, 0));
        return b;
    }

    internal unsafe static void DestroyIteratorBase(std._Iterator_base* b)
    {
        leave(b);
    }

    internal unsafe static std._Container_base_secure* ConstructContainerBase(std._Container_base_secure* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal unsafe static void DestroyContainerBase(std._Container_base_secure* b)
    {
        OrphanAllIterators(b);
    }

    /// <summary>
    /// Detaches every iterator of the container.
    /// </summary>
    internal unsafe static void OrphanAllIterators(std._Container_base_secure* b)
    {
        while (*(int*)b != 0)
        {
            byte* it = slot(b, 0);
            *(int*)b = *(int*)(it + 4);
            *(int*)it = 0;
            *(int*)(it + 4) = 0;
        }
    }

    /* detaches the container's iterators at node; with node 0, all that are not at the head */
    private unsafe static void orphan(void* container, int node)
    {
        int head = *(int*)((byte*)container + 20);
        int* link = (int*)container;
        while (*link != 0)
        {
            byte* it = (byte*)(nuint)(uint)*link;
            int at = *(int*)(it + 8);
            if (node == 0 ? at != head : at == node)
            {
                *link = *(int*)(it + 4);
                *(int*)it = 0;
                *(int*)(it + 4) = 0;
            }
            else
            {
                link = (int*)(it + 4);
            }
        }
    }

    internal unsafe static void OrphanPairTreeIterators(std.PairTree* b, std.PairTree* _Cont, int _Ptr)
    {
        orphan(_Cont, _Ptr);
    }

    internal unsafe static void OrphanObjectTreeIterators(std.ObjectTree* b, std.ObjectTree* _Cont, int _Ptr)
    {
        orphan(_Cont, _Ptr);
    }

    /* two iterators may be compared only when they belong to the same container */
    private unsafe static void compatible(void* left, void* right)
    {
        if (*(int*)left == 0 || *(int*)left != *(int*)right)
        {
            throw new InvalidOperationException("iterators of different containers");
        }
    }

    internal unsafe static void ActionVectorIteratorCompat(std.ActionVectorIterator* b, std.ActionVectorIterator* _Right)
    {
        compatible(b, _Right);
    }

    internal unsafe static void CharVectorIteratorCompat(std.CharVectorIterator* b, std.CharVectorIterator* _Right)
    {
        compatible(b, _Right);
    }

    internal unsafe static void StringVectorIteratorCompat(std.StringVectorIterator* b, std.StringVectorIterator* _Right)
    {
        compatible(b, _Right);
    }

    internal unsafe static void DeviceVectorIteratorCompat(std.DeviceVectorConstIterator* b, std.DeviceVectorConstIterator* _Right)
    {
        compatible(b, _Right);
    }

    /* an iterator of container at element */
    private unsafe static void iterator(void* it, void* element, void* container)
    {
        ConstructIteratorBase((std._Iterator_base*)it);
        join((std._Iterator_base*)it, container);
        setSlot(it, 8, element);
    }

    private unsafe static void assign(void* it, void* right)
    {
        AssignIteratorBase((std._Iterator_base*)it, (std._Iterator_base*)right);
        *(int*)((byte*)it + 8) = *(int*)((byte*)right + 8);
    }

    /* ---- trees ---- */

    internal unsafe static std.ObjectTree.const_iterator* ConstructObjectTreeConstIterator(std.ObjectTree.const_iterator* b)
    {
        iterator(b, null, null);
        return b;
    }

    internal unsafe static std.ObjectTree.const_iterator* AssignObjectTreeConstIterator(std.ObjectTree.const_iterator* b, std.ObjectTree.const_iterator* _Right)
    {
        assign(b, _Right);
        return b;
    }

    internal unsafe static std.ObjectTree.const_iterator* ConstructObjectTreeConstIterator(std.ObjectTree.const_iterator* b, std.ObjectTreeBase2._Node* _Pnode, std.ObjectTree* _Plist)
    {
        iterator(b, _Pnode, _Plist);
        return b;
    }

    internal unsafe static std.PairTree.const_iterator* ConstructPairTreeConstIterator(std.PairTree.const_iterator* b)
    {
        iterator(b, null, null);
        return b;
    }

    internal unsafe static std.PairTree.const_iterator* AssignPairTreeConstIterator(std.PairTree.const_iterator* b, std.PairTree.const_iterator* _Right)
    {
        assign(b, _Right);
        return b;
    }

    internal unsafe static std.PairTree.const_iterator* ConstructPairTreeConstIterator(std.PairTree.const_iterator* b, std.PairTreeBase2._Node* _Pnode, std.PairTree* _Plist)
    {
        iterator(b, _Pnode, _Plist);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ObjectTreeConstIteratorEqual(std.ObjectTree.const_iterator* b, std.ObjectTree.const_iterator* _Right)
    {
        compatible(b, _Right);
        return ObjectTreeIteratorNode(b) == ObjectTreeIteratorNode(_Right);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PairTreeConstIteratorEqual(std.PairTree.const_iterator* b, std.PairTree.const_iterator* _Right)
    {
        compatible(b, _Right);
        return PairTreeIteratorNode(b) == PairTreeIteratorNode(_Right);
    }

    /// <summary>
    /// Steps to the next node in order: the smallest under the right link, else the first parent
    /// reached from its left. The end (the head) stays where it is.
    /// </summary>
    internal unsafe static std.ObjectTree.const_iterator* ObjectTreeConstIteratorNext(std.ObjectTree.const_iterator* b)
    {
        std.ObjectTreeBase2._Node* node = ObjectTreeIteratorNode(b);
        if (*ObjectNodeHeadFlag(node) == 0)
        {
            if (*ObjectNodeHeadFlag(*ObjectNodeRight(node)) == 0)
            {
                node = ObjectTreeMin(*ObjectNodeRight(node));
            }
            else
            {
                std.ObjectTreeBase2._Node* parent;
                while (*ObjectNodeHeadFlag(parent = *ObjectNodeParent(node)) == 0 && node == *ObjectNodeRight(parent))
                {
                    node = parent;
                }
                node = parent;
            }
        }
        *(std.ObjectTreeBase2._Node**)((byte*)b + 8) = node;
        return b;
    }

    internal unsafe static std.PairTree.const_iterator* PairTreeConstIteratorNext(std.PairTree.const_iterator* b)
    {
        std.PairTreeBase2._Node* node = PairTreeIteratorNode(b);
        if (*PairNodeHeadFlag(node) == 0)
        {
            if (*PairNodeHeadFlag(*PairNodeRight(node)) == 0)
            {
                node = PairTreeMin(*PairNodeRight(node));
            }
            else
            {
                std.PairTreeBase2._Node* parent;
                while (*PairNodeHeadFlag(parent = *PairNodeParent(node)) == 0 && node == *PairNodeRight(parent))
                {
                    node = parent;
                }
                node = parent;
            }
        }
        *(std.PairTreeBase2._Node**)((byte*)b + 8) = node;
        return b;
    }

    /// <summary>
    /// Steps to the previous node: from the end to the largest node, else the largest under the
    /// left link, else the first parent reached from its right.
    /// </summary>
    internal unsafe static std.ObjectTree.const_iterator* ObjectTreeConstIteratorPrevious(std.ObjectTree.const_iterator* b)
    {
        std.ObjectTreeBase2._Node* node = ObjectTreeIteratorNode(b);
        if (*ObjectNodeHeadFlag(node) != 0)
        {
            node = *ObjectNodeRight(node);
        }
        else if (*ObjectNodeHeadFlag(*ObjectNodeLeft(node)) == 0)
        {
            node = ObjectTreeMax(*ObjectNodeLeft(node));
        }
        else
        {
            std.ObjectTreeBase2._Node* parent;
            while (*ObjectNodeHeadFlag(parent = *ObjectNodeParent(node)) == 0 && node == *ObjectNodeLeft(parent))
            {
                node = parent;
            }
            node = parent;
        }
        *(std.ObjectTreeBase2._Node**)((byte*)b + 8) = node;
        return b;
    }

    internal unsafe static std.PairTree.const_iterator* PairTreeConstIteratorPrevious(std.PairTree.const_iterator* b)
    {
        std.PairTreeBase2._Node* node = PairTreeIteratorNode(b);
        if (*PairNodeHeadFlag(node) != 0)
        {
            node = *PairNodeRight(node);
        }
        else if (*PairNodeHeadFlag(*PairNodeLeft(node)) == 0)
        {
            node = PairTreeMax(*PairNodeLeft(node));
        }
        else
        {
            std.PairTreeBase2._Node* parent;
            while (*PairNodeHeadFlag(parent = *PairNodeParent(node)) == 0 && node == *PairNodeLeft(parent))
            {
                node = parent;
            }
            node = parent;
        }
        *(std.PairTreeBase2._Node**)((byte*)b + 8) = node;
        return b;
    }

    /// <summary>
    /// Buys the head node: one node with its links cleared, black and not yet flagged.
    /// </summary>
    internal unsafe static std.ObjectTreeBase2._Node* ObjectTreeBuyHead(std.ObjectTree* b)
    {
        std.ObjectTreeBase2._Node* node = AllocateObjectNodes((std.ObjectNodeAllocator*)((byte*)b + 8), 1u);
        *ObjectNodeLeft(node) = null;
        *ObjectNodeParent(node) = null;
        *ObjectNodeRight(node) = null;
        *ObjectNodeColor(node) = 1;
        *ObjectNodeHeadFlag(node) = 0;
        return node;
    }

    internal unsafe static std.PairTreeBase2._Node* PairTreeBuyHead(std.PairTree* b)
    {
        std.PairTreeBase2._Node* node = AllocatePairNodes((std.PairNodeAllocator*)((byte*)b + 8), 1u);
        *PairNodeLeft(node) = null;
        *PairNodeParent(node) = null;
        *PairNodeRight(node) = null;
        *PairNodeColor(node) = 1;
        *PairNodeHeadFlag(node) = 0;
        return node;
    }

    /// <summary>
    /// Tree destructor: empties it, frees the head, then the base lets go of its iterators.
    /// </summary>
    internal unsafe static void DestroyObjectTree(std.ObjectTree* b)
    {
        ObjectTreeClear(b);
        DeallocateObjectNode((std.ObjectNodeAllocator*)((byte*)b + 8), *(std.ObjectTreeBase2._Node**)((byte*)b + 20), 1u);
        *(int*)((byte*)b + 20) = 0;
        DestroyObjectTreeBase((std.ObjectTreeBase*)b);
    }

    internal unsafe static void DestroyPairTree(std.PairTree* b)
    {
        PairTreeClear(b);
        DeallocatePairNode((std.PairNodeAllocator*)((byte*)b + 8), *(std.PairTreeBase2._Node**)((byte*)b + 20), 1u);
        *(int*)((byte*)b + 20) = 0;
        DestroyPairTreeBase((std.PairTreeBase*)b);
    }

    /* ---- vectors of 4-byte slots ---- */

    internal unsafe static std.DeviceVectorConstIterator* ConstructDeviceVectorConstIterator(std.DeviceVectorConstIterator* b, Device** _Ptr, std._Container_base_secure* _Pvector)
    {
        iterator(b, _Ptr, _Pvector);
        return b;
    }

    internal unsafe static std.DeviceVectorConstIterator* AssignDeviceVectorConstIterator(std.DeviceVectorConstIterator* b, std.DeviceVectorConstIterator* _Right)
    {
        assign(b, _Right);
        return b;
    }

    /// <summary>
    /// Moves the iterator by _Off elements.
    /// </summary>
    internal unsafe static std.DeviceVectorConstIterator* AdvanceDeviceVectorConstIterator(std.DeviceVectorConstIterator* b, int _Off)
    {
        // This stub moves the pointer by _Off × 4 bytes without a range check. The C++ library's
        // checked vector iterators, under _SECURE_SCL, reject a move outside the vector's first
        // and last element.
        setSlot(b, 8, slot(b, 8) + _Off * 4);
        return b;
    }

    internal unsafe static Device** DeviceUninitCopy(Device** _First, Device** _Last, Device** _Dest, std.DeviceAllocator* _Al)
    {
        for (; _First != _Last; _First = (Device**)((byte*)_First + 4), _Dest = (Device**)((byte*)_Dest + 4))
        {
            *(int*)_Dest = *(int*)_First;
        }
        return _Dest;
    }

    internal unsafe static ROVInterface.Thruster** ThrusterVectorAt(std.ThrusterVector* b, uint _Pos)
    {
        return (ROVInterface.Thruster**)(slot(b, 8) + _Pos * 4);
    }

    internal unsafe static ROVInterface.Light** LightVectorAt(std.LightVector* b, uint _Pos)
    {
        return (ROVInterface.Light**)(slot(b, 8) + _Pos * 4);
    }

    internal unsafe static uint ThrusterVectorMaxSize(std.ThrusterVector* b)
    {
        return DeviceVectorMaxSize((std.DeviceVector*)b);
    }

    internal unsafe static uint LightVectorMaxSize(std.LightVector* b)
    {
        return DeviceVectorMaxSize((std.DeviceVector*)b);
    }

    /// <summary>
    /// Reports a request past the vector's maximum size; the caller goes on with no storage.
    /// </summary>
    internal static void ThrusterVectorTooLong()
    {
        // This stub only writes a trace error, whereas the C++ library's vector throws
        // length_error with this message.
        System.Diagnostics.Trace.TraceError("vector<T> too long");
    }

    internal static void LightVectorTooLong()
    {
        ThrusterVectorTooLong();
    }

    internal unsafe static ROVInterface.Thruster** AllocateThrusters(std.ThrusterAllocator* b, uint _Count)
    {
        return (ROVInterface.Thruster**)AllocateDevices((std.DeviceAllocator*)b, _Count);
    }

    internal unsafe static ROVInterface.Light** AllocateLights(std.LightAllocator* b, uint _Count)
    {
        return (ROVInterface.Light**)AllocateDevices((std.DeviceAllocator*)b, _Count);
    }

    internal unsafe static void DeallocateThrusters(std.ThrusterAllocator* b, ROVInterface.Thruster** _Ptr, uint _Count)
    {
        DeallocateDevices((std.DeviceAllocator*)b, (Device**)_Ptr, _Count);
    }

    internal unsafe static void ThrusterVectorDestroyRange(std.ThrusterVector* b, ROVInterface.Thruster** _First, ROVInterface.Thruster** _Last)
    {
        DestroyDeviceRange((Device**)_First, (Device**)_Last, (std.DeviceAllocator*)((byte*)b + 4), default);
    }

    internal unsafe static void ThrusterUninitFill(ROVInterface.Thruster** _First, uint _Count, ROVInterface.Thruster** _Val, std.ThrusterAllocator* _Al)
    {
        DeviceUninitFill((Device**)_First, _Count, (Device**)_Val, (std.DeviceAllocator*)_Al, default, default);
    }

    /* ---- strings and Action records ---- */

    /* the characters: in place while the capacity is under 16, else on the heap */
    private unsafe static sbyte* chars(std.basic_string* s)
    {
        return *(uint*)((byte*)s + 28) < 16u ? (sbyte*)s + 8 : (sbyte*)slot(s, 8);
    }

    /* an empty string in place */
    private unsafe static void emptyString(std.basic_string* s)
    {
        *(uint*)((byte*)s + 28) = 15u;
        *(uint*)((byte*)s + 24) = 0u;
        *((sbyte*)s + 8) = 0;
    }

    internal unsafe static sbyte* CharUninitCopy(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.CharAllocator* _Al)
    {
        for (; _First != _Last; _First++, _Dest++)
        {
            *_Dest = *_First;
        }
        return _Dest;
    }

    internal unsafe static sbyte* CharUncheckedMove(sbyte* _First, sbyte* _Last, sbyte* _Ptr, std.CharAllocator* _Al)
    {
        return CharUninitCopy(_First, _Last, _Ptr, _Al);
    }

    internal unsafe static void StringDestructor(std.basic_string* b)
    {
        if (16u <= *(uint*)((byte*)b + 28))
        {
            delete(chars(b));
        }
        emptyString(b);
        DestroyContainerBase((std._Container_base_secure*)b);
    }

    /// <summary>
    /// String assignment: the characters are copied into a buffer of this string's own, grown to
    /// the length with a capacity of length | 15 when it is too small.
    /// </summary>
    internal unsafe static std.basic_string* AssignString(std.basic_string* b, std.basic_string* _Right)
    {
        if (b != _Right)
        {
            uint length = *(uint*)((byte*)_Right + 24);
            if (*(uint*)((byte*)b + 28) < length)
            {
                sbyte* buffer = (sbyte*)allocate((length | 15u) + 1u, 1u);
                if (16u <= *(uint*)((byte*)b + 28))
                {
                    delete(chars(b));
                }
                setSlot(b, 8, buffer);
                *(uint*)((byte*)b + 28) = length | 15u;
            }
            sbyte* from = chars(_Right);
            CharUninitCopy(from, from + length, chars(b), null);
            *(uint*)((byte*)b + 24) = length;
            chars(b)[length] = 0;
        }
        return b;
    }

    internal unsafe static void StringSwap(std.basic_string* _Left, std.basic_string* _Right)
    {
        for (int offset = 8; offset < 32; offset++)
        {
            SwapChars((sbyte*)_Left + offset, (sbyte*)_Right + offset);
        }
    }

    /// <summary>
    /// Less-than by characters, read unsigned, then by length.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StringLess(std.basic_string* _Left, std.basic_string* _Right)
    {
        uint leftLength = *(uint*)((byte*)_Left + 24);
        uint rightLength = *(uint*)((byte*)_Right + 24);
        byte* left = (byte*)chars(_Left);
        byte* right = (byte*)chars(_Right);
        for (uint i = 0u; i < leftLength && i < rightLength; i++)
        {
            if (left[i] != right[i])
            {
                return left[i] < right[i];
            }
        }
        return leftLength < rightLength;
    }

    internal unsafe static void ConstructStringInPlace(std.basic_string* _Ptr, std.basic_string* _Val)
    {
        std.basic_string* s = (std.basic_string*)@new(32u, _Ptr);
        if (s != null)
        {
            ConstructContainerBase((std._Container_base_secure*)s);
            emptyString(s);
            AssignString(s, _Val);
        }
    }

    internal unsafe static std.basic_string* StringUncheckedMove(std.basic_string* _First, std.basic_string* _Last, std.basic_string* _Ptr, std.StringAllocator* _Al)
    {
        for (; _First != _Last; _First = (std.basic_string*)((byte*)_First + 32), _Ptr = (std.basic_string*)((byte*)_Ptr + 32))
        {
            ConstructString(_Al, _Ptr, _First);
        }
        return _Ptr;
    }

    internal unsafe static void ActionDestructor(BotInterface.BoundDevice.Action* b)
    {
        StringDestructor((std.basic_string*)((byte*)b + 8));
    }

    /// <summary>
    /// Copy-constructs an Action record in place: the int at 0, the byte at 4, the string at 8.
    /// </summary>
    internal unsafe static void ConstructActionInPlace(BotInterface.BoundDevice.Action* _Ptr, BotInterface.BoundDevice.Action* _Val)
    {
        byte* action = (byte*)@new(40u, _Ptr);
        if (action != null)
        {
            *(int*)action = *(int*)_Val;
            *(sbyte*)(action + 4) = *(sbyte*)((byte*)_Val + 4);
            ConstructStringInPlace((std.basic_string*)(action + 8), (std.basic_string*)((byte*)_Val + 8));
        }
    }

    internal unsafe static BotInterface.BoundDevice.Action* ActionUninitCopy(BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, BotInterface.BoundDevice.Action* _Dest, std.ActionAllocator* _Al)
    {
        for (; _First != _Last; _First = (BotInterface.BoundDevice.Action*)((byte*)_First + 40), _Dest = (BotInterface.BoundDevice.Action*)((byte*)_Dest + 40))
        {
            ConstructAction(_Al, _Dest, _First);
        }
        return _Dest;
    }

    internal unsafe static BotInterface.BoundDevice.Action* ActionUncheckedMove(BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, BotInterface.BoundDevice.Action* _Ptr, std.ActionAllocator* _Al)
    {
        return ActionUninitCopy(_First, _Last, _Ptr, _Al);
    }

    /// <summary>
    /// Destroys the value an iy node holds, which starts with its string.
    /// </summary>
    internal unsafe static void DestroyIyValue(std.gu* b)
    {
        StringDestructor((std.basic_string*)b);
    }
}

namespace std
{
    public struct _Container_base_secure { }
    public struct _Iterator_base { }
    public struct _Nonscalar_ptr_iterator_tag { }
    public struct _Range_checked_iterator_tag { }
    public struct _Scalar_ptr_iterator_tag { }
    public struct _Swap_move_tag { }
    public struct _Unchanged_checked_iterator_base_type_tag { }
    public struct _Undefined_move_tag { }
    public struct ActionAllocator { }
    public struct ActionVector { }
    public struct ActionVectorIterator { }
    public struct basic_string { }
    public struct bidirectional_iterator_tag { }
    public struct ByteLess { }
    public struct CharAllocator { }
    public struct CharVector { }
    public struct CharVectorIterator { }
    public struct ContainerBase { }
    public struct DeviceAllocator { }
    public struct DeviceVector { }
    public struct DeviceVectorConstIterator { }
    public struct DeviceVectorIterator { }
    public struct gu { }
    public struct hw { }
    public struct IntLess { }
    public struct IteratorA { }
    public struct IteratorB { }
    public struct IteratorBaseA { }
    public struct IteratorBaseB { }
    public struct IteratorBaseC { }
    public struct IteratorBaseD { }
    public struct IteratorBaseE { }
    public struct IteratorC { }
    public struct IteratorCoreD { }
    public struct IteratorCoreE { }
    public struct IteratorD { }
    public struct IteratorE { }
    public struct IteratorF { }
    public struct IteratorRootD { }
    public struct IteratorRootE { }
    public struct ix { public struct _Node { } }
    public struct iy { public struct _Node { } }
    public struct iz { public struct _Node { } }
    public struct jf { }
    public struct jm { }
    public struct jx { }
    public struct jy { }
    public struct jz { }
    public struct ka { }
    public struct kb { }
    public struct LightAllocator { }
    public struct LightVector { }
    public struct lm { }
    public struct ObjectAllocator { }
    public struct ObjectNodeAllocator { }
    public struct ObjectNodePointerAllocator { }
    public struct ObjectSet { }
    public struct ObjectSetIterator { }
    public struct ObjectTree { public struct const_iterator { } public struct iterator { } }
    public struct ObjectTreeBase { }
    public struct ObjectTreeBase1 { }
    public struct ObjectTreeBase2 { public struct _Node { } }
    public struct ObjectTreeBase3 { }
    public struct ObjectTreeBase4 { }
    public struct ObjectValue { }
    public struct PairAllocator { }
    public struct PairKey { }
    public struct PairKeyLess { }
    public struct PairMap { }
    public struct PairMapIterator { }
    public struct PairNodeAllocator { }
    public struct PairNodePointerAllocator { }
    public struct PairTree { public struct const_iterator { } public struct iterator { } }
    public struct PairTreeBase { }
    public struct PairTreeBase1 { }
    public struct PairTreeBase2 { public struct _Node { } }
    public struct PairTreeBase3 { }
    public struct PairTreeBase4 { }
    public struct PairValue { }
    public struct random_access_iterator_tag { }
    public struct StringAllocator { }
    public struct StringLess { }
    public struct StringVector { }
    public struct StringVectorIterator { }
    public struct ThrusterAllocator { }
    public struct ThrusterVector { }
    public struct VectorBase { }
}
