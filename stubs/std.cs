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

    internal unsafe static std.mg._Node* AllocateObjectNodeMemory(uint count, int type)
    {
        // colour at 48 and head flag at 49 make a 52-byte object node
        return (std.mg._Node*)allocate(count, 52u);
    }

    internal unsafe static std.mh._Node* AllocatePairNodeMemory(uint count, int type)
    {
        // colour at 32 and head flag at 33 make a 36-byte pair node
        return (std.mh._Node*)allocate(count, 36u);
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

    internal unsafe static void OrphanPairTreeIterators(std.ls* b, std.ls* _Cont, int _Ptr)
    {
        orphan(_Cont, _Ptr);
    }

    internal unsafe static void OrphanObjectTreeIterators(std.lp* b, std.lp* _Cont, int _Ptr)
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

    internal unsafe static void ActionVectorIteratorCompat(std.gz* b, std.gz* _Right)
    {
        compatible(b, _Right);
    }

    internal unsafe static void CharVectorIteratorCompat(std.ij* b, std.ij* _Right)
    {
        compatible(b, _Right);
    }

    internal unsafe static void StringVectorIteratorCompat(std.ip* b, std.ip* _Right)
    {
        compatible(b, _Right);
    }

    internal unsafe static void DeviceVectorIteratorCompat(std.mc* b, std.mc* _Right)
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

    internal unsafe static std.lp.const_iterator* ConstructObjectTreeConstIterator(std.lp.const_iterator* b)
    {
        iterator(b, null, null);
        return b;
    }

    internal unsafe static std.lp.const_iterator* AssignObjectTreeConstIterator(std.lp.const_iterator* b, std.lp.const_iterator* _Right)
    {
        assign(b, _Right);
        return b;
    }

    internal unsafe static std.lp.const_iterator* ConstructObjectTreeConstIterator(std.lp.const_iterator* b, std.mg._Node* _Pnode, std.lp* _Plist)
    {
        iterator(b, _Pnode, _Plist);
        return b;
    }

    internal unsafe static std.ls.const_iterator* ConstructPairTreeConstIterator(std.ls.const_iterator* b)
    {
        iterator(b, null, null);
        return b;
    }

    internal unsafe static std.ls.const_iterator* AssignPairTreeConstIterator(std.ls.const_iterator* b, std.ls.const_iterator* _Right)
    {
        assign(b, _Right);
        return b;
    }

    internal unsafe static std.ls.const_iterator* ConstructPairTreeConstIterator(std.ls.const_iterator* b, std.mh._Node* _Pnode, std.ls* _Plist)
    {
        iterator(b, _Pnode, _Plist);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ObjectTreeConstIteratorEqual(std.lp.const_iterator* b, std.lp.const_iterator* _Right)
    {
        compatible(b, _Right);
        return ObjectTreeIteratorNode(b) == ObjectTreeIteratorNode(_Right);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PairTreeConstIteratorEqual(std.ls.const_iterator* b, std.ls.const_iterator* _Right)
    {
        compatible(b, _Right);
        return PairTreeIteratorNode(b) == PairTreeIteratorNode(_Right);
    }

    /// <summary>
    /// Steps to the next node in order: the smallest under the right link, else the first parent
    /// reached from its left. The end (the head) stays where it is.
    /// </summary>
    internal unsafe static std.lp.const_iterator* ObjectTreeConstIteratorNext(std.lp.const_iterator* b)
    {
        std.mg._Node* node = ObjectTreeIteratorNode(b);
        if (*ObjectNodeHeadFlag(node) == 0)
        {
            if (*ObjectNodeHeadFlag(*ObjectNodeRight(node)) == 0)
            {
                node = ObjectTreeMin(*ObjectNodeRight(node));
            }
            else
            {
                std.mg._Node* parent;
                while (*ObjectNodeHeadFlag(parent = *ObjectNodeParent(node)) == 0 && node == *ObjectNodeRight(parent))
                {
                    node = parent;
                }
                node = parent;
            }
        }
        *(std.mg._Node**)((byte*)b + 8) = node;
        return b;
    }

    internal unsafe static std.ls.const_iterator* PairTreeConstIteratorNext(std.ls.const_iterator* b)
    {
        std.mh._Node* node = PairTreeIteratorNode(b);
        if (*PairNodeHeadFlag(node) == 0)
        {
            if (*PairNodeHeadFlag(*PairNodeRight(node)) == 0)
            {
                node = PairTreeMin(*PairNodeRight(node));
            }
            else
            {
                std.mh._Node* parent;
                while (*PairNodeHeadFlag(parent = *PairNodeParent(node)) == 0 && node == *PairNodeRight(parent))
                {
                    node = parent;
                }
                node = parent;
            }
        }
        *(std.mh._Node**)((byte*)b + 8) = node;
        return b;
    }

    /// <summary>
    /// Steps to the previous node: from the end to the largest node, else the largest under the
    /// left link, else the first parent reached from its right.
    /// </summary>
    internal unsafe static std.lp.const_iterator* ObjectTreeConstIteratorPrevious(std.lp.const_iterator* b)
    {
        std.mg._Node* node = ObjectTreeIteratorNode(b);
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
            std.mg._Node* parent;
            while (*ObjectNodeHeadFlag(parent = *ObjectNodeParent(node)) == 0 && node == *ObjectNodeLeft(parent))
            {
                node = parent;
            }
            node = parent;
        }
        *(std.mg._Node**)((byte*)b + 8) = node;
        return b;
    }

    internal unsafe static std.ls.const_iterator* PairTreeConstIteratorPrevious(std.ls.const_iterator* b)
    {
        std.mh._Node* node = PairTreeIteratorNode(b);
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
            std.mh._Node* parent;
            while (*PairNodeHeadFlag(parent = *PairNodeParent(node)) == 0 && node == *PairNodeLeft(parent))
            {
                node = parent;
            }
            node = parent;
        }
        *(std.mh._Node**)((byte*)b + 8) = node;
        return b;
    }

    /// <summary>
    /// Buys the head node: one node with its links cleared, black and not yet flagged.
    /// </summary>
    internal unsafe static std.mg._Node* ObjectTreeBuyHead(std.lp* b)
    {
        std.mg._Node* node = AllocateObjectNodes((std.na*)((byte*)b + 8), 1u);
        *ObjectNodeLeft(node) = null;
        *ObjectNodeParent(node) = null;
        *ObjectNodeRight(node) = null;
        *ObjectNodeColor(node) = 1;
        *ObjectNodeHeadFlag(node) = 0;
        return node;
    }

    internal unsafe static std.mh._Node* PairTreeBuyHead(std.ls* b)
    {
        std.mh._Node* node = AllocatePairNodes((std.mz*)((byte*)b + 8), 1u);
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
    internal unsafe static void DestroyObjectTree(std.lp* b)
    {
        ObjectTreeClear(b);
        DeallocateObjectNode((std.na*)((byte*)b + 8), *(std.mg._Node**)((byte*)b + 20), 1u);
        *(int*)((byte*)b + 20) = 0;
        DestroyObjectTreeBase((std.mr*)b);
    }

    internal unsafe static void DestroyPairTree(std.ls* b)
    {
        PairTreeClear(b);
        DeallocatePairNode((std.mz*)((byte*)b + 8), *(std.mh._Node**)((byte*)b + 20), 1u);
        *(int*)((byte*)b + 20) = 0;
        DestroyPairTreeBase((std.my*)b);
    }

    /* ---- vectors of 4-byte slots ---- */

    internal unsafe static std.mc* ConstructDeviceVectorConstIterator(std.mc* b, Device** _Ptr, std._Container_base_secure* _Pvector)
    {
        iterator(b, _Ptr, _Pvector);
        return b;
    }

    internal unsafe static std.mc* AssignDeviceVectorConstIterator(std.mc* b, std.mc* _Right)
    {
        assign(b, _Right);
        return b;
    }

    /// <summary>
    /// Moves the iterator by _Off elements.
    /// </summary>
    internal unsafe static std.mc* AdvanceDeviceVectorConstIterator(std.mc* b, int _Off)
    {
        setSlot(b, 8, slot(b, 8) + _Off * 4);
        return b;
    }

    internal unsafe static Device** DeviceUninitCopy(Device** _First, Device** _Last, Device** _Dest, std.nd* _Al)
    {
        for (; _First != _Last; _First = (Device**)((byte*)_First + 4), _Dest = (Device**)((byte*)_Dest + 4))
        {
            *(int*)_Dest = *(int*)_First;
        }
        return _Dest;
    }

    internal unsafe static ROVInterface.Thruster** ThrusterVectorAt(std.op* b, uint _Pos)
    {
        return (ROVInterface.Thruster**)(slot(b, 8) + _Pos * 4);
    }

    internal unsafe static ROVInterface.Light** LightVectorAt(std.oq* b, uint _Pos)
    {
        return (ROVInterface.Light**)(slot(b, 8) + _Pos * 4);
    }

    internal unsafe static uint ThrusterVectorMaxSize(std.op* b)
    {
        return DeviceVectorMaxSize((std.lv*)b);
    }

    internal unsafe static uint LightVectorMaxSize(std.oq* b)
    {
        return DeviceVectorMaxSize((std.lv*)b);
    }

    /// <summary>
    /// Reports a request past the vector's maximum size; the caller goes on with no storage.
    /// </summary>
    internal static void ThrusterVectorTooLong()
    {
        System.Diagnostics.Trace.TraceError("vector<T> too long");
    }

    internal static void LightVectorTooLong()
    {
        ThrusterVectorTooLong();
    }

    internal unsafe static ROVInterface.Thruster** AllocateThrusters(std.os* b, uint _Count)
    {
        return (ROVInterface.Thruster**)AllocateDevices((std.nd*)b, _Count);
    }

    internal unsafe static ROVInterface.Light** AllocateLights(std.ox* b, uint _Count)
    {
        return (ROVInterface.Light**)AllocateDevices((std.nd*)b, _Count);
    }

    internal unsafe static void DeallocateThrusters(std.os* b, ROVInterface.Thruster** _Ptr, uint _Count)
    {
        DeallocateDevices((std.nd*)b, (Device**)_Ptr, _Count);
    }

    internal unsafe static void ThrusterVectorDestroyRange(std.op* b, ROVInterface.Thruster** _First, ROVInterface.Thruster** _Last)
    {
        DestroyDeviceRange((Device**)_First, (Device**)_Last, (std.nd*)((byte*)b + 4), default);
    }

    internal unsafe static void ThrusterUninitFill(ROVInterface.Thruster** _First, uint _Count, ROVInterface.Thruster** _Val, std.os* _Al)
    {
        DeviceUninitFill((Device**)_First, _Count, (Device**)_Val, (std.nd*)_Al, default, default);
    }

    /* ---- strings and Action records ---- */

    /* the characters: in place while the capacity is under 16, else on the heap */
    private unsafe static sbyte* chars(std.ao* s)
    {
        return *(uint*)((byte*)s + 28) < 16u ? (sbyte*)s + 8 : (sbyte*)slot(s, 8);
    }

    /* an empty string in place */
    private unsafe static void emptyString(std.ao* s)
    {
        *(uint*)((byte*)s + 28) = 15u;
        *(uint*)((byte*)s + 24) = 0u;
        *((sbyte*)s + 8) = 0;
    }

    internal unsafe static sbyte* CharUninitCopy(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.cb* _Al)
    {
        for (; _First != _Last; _First++, _Dest++)
        {
            *_Dest = *_First;
        }
        return _Dest;
    }

    internal unsafe static sbyte* CharUncheckedMove(sbyte* _First, sbyte* _Last, sbyte* _Ptr, std.cb* _Al)
    {
        return CharUninitCopy(_First, _Last, _Ptr, _Al);
    }

    internal unsafe static void StringDestructor(std.ao* b)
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
    internal unsafe static std.ao* AssignString(std.ao* b, std.ao* _Right)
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

    internal unsafe static void StringSwap(std.ao* _Left, std.ao* _Right)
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
    internal unsafe static bool StringLess(std.ao* _Left, std.ao* _Right)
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

    internal unsafe static void ConstructStringInPlace(std.ao* _Ptr, std.ao* _Val)
    {
        std.ao* s = (std.ao*)@new(32u, _Ptr);
        if (s != null)
        {
            ConstructContainerBase((std._Container_base_secure*)s);
            emptyString(s);
            AssignString(s, _Val);
        }
    }

    internal unsafe static std.ao* StringUncheckedMove(std.ao* _First, std.ao* _Last, std.ao* _Ptr, std.il* _Al)
    {
        for (; _First != _Last; _First = (std.ao*)((byte*)_First + 32), _Ptr = (std.ao*)((byte*)_Ptr + 32))
        {
            ConstructString(_Al, _Ptr, _First);
        }
        return _Ptr;
    }

    internal unsafe static void ActionDestructor(BotInterface.BoundDevice.Action* b)
    {
        StringDestructor((std.ao*)((byte*)b + 8));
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
            ConstructStringInPlace((std.ao*)(action + 8), (std.ao*)((byte*)_Val + 8));
        }
    }

    internal unsafe static BotInterface.BoundDevice.Action* ActionUninitCopy(BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, BotInterface.BoundDevice.Action* _Dest, std.ie* _Al)
    {
        for (; _First != _Last; _First = (BotInterface.BoundDevice.Action*)((byte*)_First + 40), _Dest = (BotInterface.BoundDevice.Action*)((byte*)_Dest + 40))
        {
            ConstructAction(_Al, _Dest, _First);
        }
        return _Dest;
    }

    internal unsafe static BotInterface.BoundDevice.Action* ActionUncheckedMove(BotInterface.BoundDevice.Action* _First, BotInterface.BoundDevice.Action* _Last, BotInterface.BoundDevice.Action* _Ptr, std.ie* _Al)
    {
        return ActionUninitCopy(_First, _Last, _Ptr, _Al);
    }

    /// <summary>
    /// Destroys the value an iy node holds, which starts with its string.
    /// </summary>
    internal unsafe static void DestroyIyValue(std.gu* b)
    {
        StringDestructor((std.ao*)b);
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
    public struct ao { }
    public struct bidirectional_iterator_tag { }
    public struct cb { }
    public struct ev { }
    public struct ew { }
    public struct ex { }
    public struct gq { }
    public struct gu { }
    public struct gz { }
    public struct hh { }
    public struct hi { }
    public struct hw { }
    public struct ie { }
    public struct ij { }
    public struct il { }
    public struct ip { }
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
    public struct kw { }
    public struct lb { }
    public struct lk { }
    public struct ll { }
    public struct lm { }
    public struct ln { }
    public struct lo { }
    public struct lp { public struct const_iterator { } public struct iterator { } }
    public struct lq { }
    public struct lr { }
    public struct ls { public struct const_iterator { } public struct iterator { } }
    public struct lt { }
    public struct lu { }
    public struct lv { }
    public struct lw { }
    public struct lx { }
    public struct ly { }
    public struct ma { }
    public struct mb { }
    public struct mc { }
    public struct md { }
    public struct me { }
    public struct mf { }
    public struct mg { public struct _Node { } }
    public struct mh { public struct _Node { } }
    public struct mi { }
    public struct mj { }
    public struct mk { }
    public struct ml { }
    public struct mr { }
    public struct ms { }
    public struct my { }
    public struct mz { }
    public struct na { }
    public struct nb { }
    public struct nc { }
    public struct nd { }
    public struct op { }
    public struct oq { }
    public struct os { }
    public struct ou { }
    public struct ov { }
    public struct ow { }
    public struct ox { }
    public struct oz { }
    public struct pa { }
    public struct pb { }
    public struct pc { }
    public struct pd { }
    public struct pe { }
    public struct pg { }
    public struct ph { }
    public struct pi { }
    public struct random_access_iterator_tag { }
}
