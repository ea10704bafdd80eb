using System;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Xml.Schema;
using std;
using ROVInterfaceGUI;
using System.Security.Permissions;

internal partial class Module1
{
    internal static unsafe std.mh._Node** PairTreeRmost(std.ls* self)
    {
        std.mh._Node** result = PairNodeRight(*(std.mh._Node**)((nint)self + 20));
        return result;
    }

    internal static unsafe std.mh._Node** PairTreeRoot(std.ls* self)
    {
        std.mh._Node** result = PairNodeParent(*(std.mh._Node**)((nint)self + 20));
        return result;
    }

    internal static unsafe void PairTreeRrotate(std.ls* self, std.mh._Node* _Wherenode)
    {
        // Pair-tree rotation with the same order of steps: move the inner child, copy the parent,
        // re-point the parent side, then link the two nodes.
        std.mh._Node* pivot = *PairNodeLeft(_Wherenode);
        *PairNodeLeft(_Wherenode) = *PairNodeRight(pivot);
        if (*PairNodeHeadFlag(*PairNodeRight(pivot)) == 0)
        {
            *PairNodeParent(*PairNodeRight(pivot)) = _Wherenode;
        }

        *PairNodeParent(pivot) = *PairNodeParent(_Wherenode);
        // The root link is reached through the head at offset 20, so the head must already exist.
        if (_Wherenode == *PairTreeRoot(self))
        {
            *PairTreeRoot(self) = pivot;
        }
        else if (_Wherenode == *PairNodeRight(*PairNodeParent(_Wherenode)))
        {
            *PairNodeRight(*PairNodeParent(_Wherenode)) = pivot;
        }
        else
        {
            *PairNodeLeft(*PairNodeParent(_Wherenode)) = pivot;
        }

        *PairNodeRight(pivot) = _Wherenode;
        *PairNodeParent(_Wherenode) = pivot;
    }

    internal static unsafe std.kw* PairTreeKey(std.lx* _Val)
    {
        // The key is read from the start of the stored pair, so the key must stay the first
        // member.
        std.kw* key = (std.kw*)_Val;
        return key;
    }

    internal static unsafe void DestroyPairTreeBase(std.my* self)
    {
        DestroyContainerBase((std._Container_base_secure*)self);
    }

    internal static unsafe std.ms* ConstructPairAllocator(std.ms* self)
    {
        return self;
    }

    internal static unsafe void DeallocatePairNode(std.mz* self, std.mh._Node* _Ptr, uint count)
    {
        void* memory = (void*)_Ptr;
        delete(memory);
    }

    internal static unsafe void DestroyPairNode(std.mz* self, std.mh._Node* _Ptr)
    {
        DestroyPairNodeInPlace(_Ptr);
    }

    internal static unsafe std.lp.iterator* ConstructObjectTreeIterator(std.lp.iterator* self, std.mg._Node* _Pnode, std.lp* _Plist)
    {
        ConstructObjectTreeConstIterator((std.lp.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    internal static unsafe std.lp.iterator* IncrementObjectTreeIterator(std.lp.iterator* self)
    {
        IncrementObjectTreeConstIterator((std.lp.const_iterator*)self);
        std.lp.iterator* result = self;
        return result;
    }

    internal static unsafe std.lp.const_iterator* DecrementObjectTreeConstIterator(std.lp.const_iterator* self)
    {
        ObjectTreeConstIteratorPrevious(self);
        std.lp.const_iterator* result = self;
        return result;
    }

    internal static unsafe std.mg._Node* ObjectTreeIteratorNode(std.lp.const_iterator* self)
    {
        // The node pointer sits at offset 8 of the iterator, after the iterator base.
        std.mg._Node* node = *(std.mg._Node**)((nint)self + 8);
        return node;
    }

    internal static unsafe std.ls.iterator* ConstructPairTreeIterator(std.ls.iterator* self, std.mh._Node* _Pnode, std.ls* _Plist)
    {
        ConstructPairTreeConstIterator((std.ls.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    internal static unsafe std.lx* PairTreeIteratorValue(std.ls.iterator* self)
    {
        std.lx* value = PairNodeValue(PairTreeIteratorNode((std.ls.const_iterator*)self));
        return value;
    }

    internal static unsafe std.ls.iterator* IncrementPairTreeIterator(std.ls.iterator* self)
    {
        IncrementPairTreeConstIterator((std.ls.const_iterator*)self);
        std.ls.iterator* result = self;
        return result;
    }

    internal static unsafe std.ls.const_iterator* DecrementPairTreeConstIterator(std.ls.const_iterator* self)
    {
        PairTreeConstIteratorPrevious(self);
        std.ls.const_iterator* result = self;
        return result;
    }

    internal static unsafe std.mh._Node* PairTreeIteratorNode(std.ls.const_iterator* self)
    {
        // The pair-tree iterator keeps its node at offset 8 as well.
        std.mh._Node* node = *(std.mh._Node**)((nint)self + 8);
        return node;
    }

    internal static unsafe uint DeviceVectorCapacity(std.lv* self)
    {
        int count;
        // With no storage the capacity is 0. Otherwise it is (limit − begin) >> 2.
        if (*(int*)((nint)self + 8) == 0)
        {
            count = 0;
        }
        else
        {
            count = *(int*)((nint)self + 16) - *(int*)((nint)self + 8) >> 2;
        }

        uint capacity = (uint)count;
        return capacity;
    }

    internal static unsafe uint DeviceVectorSize(std.lv* self)
    {
        // Element count is (end − begin) >> 2. This assumes 4-byte element pointers, so the vector
        // layout must keep begin at offset 8 and end at offset 12.
        uint size = (uint)(*(int*)((nint)self + 12) - *(int*)((nint)self + 8) >> 2);
        return size;
    }

    internal static unsafe Device** DeviceVectorUfill(std.lv* self, Device** _Ptr, uint _Count, Device** _Val)
    {
        DeviceUninitFill(_Ptr, _Count, _Val, (std.nd*)((nint)self + 4), default, default);
        // Returns one past the last filled slot, _Ptr + _Count * 4 bytes. For example, 5 slots
        // from 0x4000 end at 0x4014.
        Device** end = (Device**)((nint)_Ptr + (int)(_Count * 4u));
        return end;
    }

    internal static unsafe std.lq* ConstructIteratorA(std.lq* self)
    {
        ConstructIteratorBaseA((std.lr*)self);
        return self;
    }

    internal static unsafe std.lt* ConstructIteratorB(std.lt* self)
    {
        ConstructIteratorBaseB((std.lu*)self);
        return self;
    }

    internal static unsafe std.lr* ConstructIteratorBaseA(std.lr* self)
    {
        ConstructIteratorBase((std._Iterator_base*)self);
        return self;
    }

    internal static unsafe std.lu* ConstructIteratorBaseB(std.lu* self)
    {
        ConstructIteratorBase((std._Iterator_base*)self);
        return self;
    }

    internal static unsafe sbyte* ObjectNodeColor(std.mg._Node* _Pnode)
    {
        // The colour byte is at offset 48 of an object node.
        sbyte* color = (sbyte*)((nint)_Pnode + 48);
        return color;
    }

    internal static unsafe std.mg._Node** ObjectNodeParent(std.mg._Node* _Pnode)
    {
        // The parent link is at offset 4 of an object node.
        std.mg._Node** parent = (std.mg._Node**)((nint)_Pnode + 4);
        return parent;
    }

    internal static unsafe std.ln* ObjectNodeValue(std.mg._Node* _Pnode)
    {
        // Object node values start at offset 12.
        std.ln* value = (std.ln*)((nint)_Pnode + 12);
        return value;
    }

    internal static unsafe uint ObjectTreeMaxSize(std.lp* self)
    {
        // The limit is taken from the allocator embedded at offset 16 of the tree.
        uint maxSize = ObjectAllocatorMaxSize((std.ml*)((nint)self + 16));
        return maxSize;
    }

    internal static unsafe void ObjectTreeClear(std.lp* self)
    {
        OrphanObjectTreeIterators(self, self, 0);
        // Every node below the root is erased first. Then root, leftmost and rightmost are all
        // pointed back at the head node stored at offset 20, and the count at offset 24 is zeroed.
        ObjectTreeErase(self, *ObjectTreeRoot(self));
        *ObjectTreeRoot(self) = *(std.mg._Node**)((nint)self + 20);
        *(int*)((nint)self + 24) = 0;
        *ObjectTreeLmost(self) = *(std.mg._Node**)((nint)self + 20);
        *ObjectTreeRmost(self) = *(std.mg._Node**)((nint)self + 20);
    }

    /// <summary>
    /// The head node is created first and marked with 1, the flag that stops every tree walk. Root,
    /// leftmost and rightmost then all refer to the head, so an empty tree has no real nodes.
    /// </summary>
    internal static unsafe void ObjectTreeInit(std.lp* self)
    {
        *(std.mg._Node**)((nint)self + 20) = ObjectTreeBuyHead(self);
        *ObjectNodeHeadFlag(*(std.mg._Node**)((nint)self + 20)) = 1;
        *ObjectTreeRoot(self) = *(std.mg._Node**)((nint)self + 20);
        *ObjectTreeLmost(self) = *(std.mg._Node**)((nint)self + 20);
        *ObjectTreeRmost(self) = *(std.mg._Node**)((nint)self + 20);
        *(int*)((nint)self + 24) = 0;
    }

    internal static unsafe void ObjectTreeLrotate(std.lp* self, std.mg._Node* _Wherenode)
    {
        // Left rotation. The pivot is the child reached through ObjectNodeRight, and its other
        // child is handed to _Wherenode.
        std.mg._Node* pivot = *ObjectNodeRight(_Wherenode);
        *ObjectNodeRight(_Wherenode) = *ObjectNodeLeft(pivot);
        // The moved child's parent link is updated only when it is a real node, not the flagged
        // head.
        if (*ObjectNodeHeadFlag(*ObjectNodeLeft(pivot)) == 0)
        {
            *ObjectNodeParent(*ObjectNodeLeft(pivot)) = _Wherenode;
        }

        *ObjectNodeParent(pivot) = *ObjectNodeParent(_Wherenode);
        // Whatever referred to _Wherenode must now refer to the pivot: the root link if _Wherenode
        // was the root, otherwise the matching child slot of its parent.
        if (_Wherenode == *ObjectTreeRoot(self))
        {
            *ObjectTreeRoot(self) = pivot;
        }
        else if (_Wherenode == *ObjectNodeLeft(*ObjectNodeParent(_Wherenode)))
        {
            *ObjectNodeLeft(*ObjectNodeParent(_Wherenode)) = pivot;
        }
        else
        {
            *ObjectNodeRight(*ObjectNodeParent(_Wherenode)) = pivot;
        }

        *ObjectNodeLeft(pivot) = _Wherenode;
        *ObjectNodeParent(_Wherenode) = pivot;
    }

    internal static unsafe std.mg._Node** ObjectTreeRmost(std.lp* self)
    {
        std.mg._Node** result = ObjectNodeRight(*(std.mg._Node**)((nint)self + 20));
        return result;
    }

    internal static unsafe void ObjectTreeRrotate(std.lp* self, std.mg._Node* _Wherenode)
    {
        // Mirror of the left rotation, with the roles of ObjectNodeLeft and ObjectNodeRight
        // swapped.
        std.mg._Node* pivot = *ObjectNodeLeft(_Wherenode);
        *ObjectNodeLeft(_Wherenode) = *ObjectNodeRight(pivot);
        if (*ObjectNodeHeadFlag(*ObjectNodeRight(pivot)) == 0)
        {
            *ObjectNodeParent(*ObjectNodeRight(pivot)) = _Wherenode;
        }

        *ObjectNodeParent(pivot) = *ObjectNodeParent(_Wherenode);
        // The root or the parent's child slot is re-pointed before _Wherenode's parent link is
        // overwritten below.
        if (_Wherenode == *ObjectTreeRoot(self))
        {
            *ObjectTreeRoot(self) = pivot;
        }
        else if (_Wherenode == *ObjectNodeRight(*ObjectNodeParent(_Wherenode)))
        {
            *ObjectNodeRight(*ObjectNodeParent(_Wherenode)) = pivot;
        }
        else
        {
            *ObjectNodeLeft(*ObjectNodeParent(_Wherenode)) = pivot;
        }

        *ObjectNodeRight(pivot) = _Wherenode;
        *ObjectNodeParent(_Wherenode) = pivot;
    }

    [SpecialName]
    internal static unsafe std.ml* AssignObjectAllocator(std.ml* self, std.ml* other)
    {
        return self;
    }

    internal static unsafe void DeallocateObjectNode(std.na* self, std.mg._Node* _Ptr, uint count)
    {
        void* memory = (void*)_Ptr;
        delete(memory);
    }

    internal static unsafe void DestroyObjectNodePointer(std.nb* self, std.mg._Node** _Ptr)
    {
        DestroyObjectNodePointerInPlace(_Ptr);
    }

    internal static unsafe std.lx* PairNodeValue(std.mh._Node* _Pnode)
    {
        // Pair node values start at offset 12, the same offset as object nodes.
        std.lx* value = (std.lx*)((nint)_Pnode + 12);
        return value;
    }

    internal static unsafe uint PairTreeMaxSize(std.ls* self)
    {
        // The pair tree's allocator also sits at offset 16.
        uint maxSize = PairAllocatorMaxSize((std.ms*)((nint)self + 16));
        return maxSize;
    }

    internal static unsafe void PairTreeInit(std.ls* self)
    {
        *(std.mh._Node**)((nint)self + 20) = PairTreeBuyHead(self);
        *PairNodeHeadFlag(*(std.mh._Node**)((nint)self + 20)) = 1;
        *PairTreeRoot(self) = *(std.mh._Node**)((nint)self + 20);
        *PairTreeLmost(self) = *(std.mh._Node**)((nint)self + 20);
        *PairTreeRmost(self) = *(std.mh._Node**)((nint)self + 20);
        *(int*)((nint)self + 24) = 0;
    }

    [SpecialName]
    internal static unsafe std.ms* AssignPairAllocator(std.ms* self, std.ms* other)
    {
        return self;
    }

    internal static unsafe void DestroyPairNodePointer(std.nc* self, std.mh._Node** _Ptr)
    {
        DestroyPairNodePointerInPlace(_Ptr);
    }

    internal static unsafe std.lp.const_iterator* IncrementObjectTreeConstIterator(std.lp.const_iterator* self)
    {
        ObjectTreeConstIteratorNext(self);
        std.lp.const_iterator* result = self;
        return result;
    }

    internal static unsafe std.ls.const_iterator* IncrementPairTreeConstIterator(std.ls.const_iterator* self)
    {
        PairTreeConstIteratorNext(self);
        std.ls.const_iterator* result = self;
        return result;
    }

    internal static unsafe void DeviceVectorDestroyRange(std.lv* self, Device** _First, Device** _Last)
    {
        DestroyDeviceRange(_First, _Last, (std.nd*)((nint)self + 4), default);
    }

    internal static unsafe std.mb* ConstructDeviceVectorIterator(std.mb* self, Device** _Ptr, std._Container_base_secure* _Pvector)
    {
        ConstructDeviceVectorConstIterator((std.mc*)self, _Ptr, _Pvector);
        return self;
    }

    internal static unsafe int DeviceVectorIteratorDifference(std.mc* self, std.mc* _Right)
    {
        DeviceVectorIteratorCompat(self, _Right);
        // Distance in elements between two positions, from their raw addresses at offset 8 divided
        // by 4. For example, 0x5010 − 0x5000 gives 4.
        int difference = *(int*)((nint)self + 8) - *(int*)((nint)_Right + 8) >> 2;
        return difference;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DeviceVectorIteratorNotEqual(std.mc* self, std.mc* _Right)
    {
        int flag;
        // Defined as the negation of DeviceVectorIteratorEqual, so the two always agree.
        if (!DeviceVectorIteratorEqual(self, _Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool result = flag != 0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DeviceVectorIteratorLess(std.mc* self, std.mc* _Right)
    {
        DeviceVectorIteratorCompat(self, _Right);
        int flag;
        // Positions are ordered by comparing their addresses at offset 8 as unsigned values.
        if ((uint)(*(int*)((nint)self + 8)) < (uint)(*(int*)((nint)_Right + 8)))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool result = flag != 0;
        return result;
    }

    [SpecialName]
    internal static unsafe std.mb* AssignDeviceVectorIterator(std.mb* self, std.mb* other)
    {
        AssignDeviceVectorConstIterator((std.mc*)self, (std.mc*)other);
        return self;
    }

    internal static unsafe void ObjectTreeErase(std.lp* self, std.mg._Node* _Rootnode)
    {
        std.mg._Node* node = _Rootnode;
        // Walks while the current node is not flagged as the head. The subtree reached through
        // ObjectNodeRight is erased by recursion, and the other side is followed in this loop. That
        // keeps recursion depth to one side of the tree.
        while (*ObjectNodeHeadFlag(node) == 0)
        {
            ObjectTreeErase(self, *ObjectNodeRight(node));
            // The next node is read before the current one is destroyed and freed; reading it
            // afterwards would touch released memory.
            node = *ObjectNodeLeft(node);
            DestroyObjectNode((std.na*)((nint)self + 8), _Rootnode);
            DeallocateObjectNode((std.na*)((nint)self + 8), _Rootnode, 1u);
            _Rootnode = node;
        }
    }

    internal static unsafe std.mg._Node* ObjectTreeMax(std.mg._Node* _Pnode)
    {
        // Descends through ObjectNodeRight until the next child is flagged. _Pnode must be a real
        // node, not the head.
        while (*ObjectNodeHeadFlag(*ObjectNodeRight(_Pnode)) == 0)
        {
            _Pnode = *ObjectNodeRight(_Pnode);
        }

        std.mg._Node* node = _Pnode;
        return node;
    }

    internal static unsafe std.mg._Node* ObjectTreeMin(std.mg._Node* _Pnode)
    {
        // Descends through ObjectNodeLeft to the extreme node on that side. This stops at _Pnode
        // itself when the first child is already flagged.
        while (*ObjectNodeHeadFlag(*ObjectNodeLeft(_Pnode)) == 0)
        {
            _Pnode = *ObjectNodeLeft(_Pnode);
        }

        std.mg._Node* node = _Pnode;
        return node;
    }

    internal static unsafe uint ObjectAllocatorMaxSize(std.ml* self)
    {
        uint count = 119304647u;
        uint maxSize;
        if (0u < count)
        {
            maxSize = count;
        }
        else
        {
            maxSize = 1u;
        }

        return maxSize;
    }

    internal static unsafe std.mg._Node* AllocateObjectNodes(std.na* self, uint _Count)
    {
        std.mg._Node* nodes = AllocateObjectNodeMemory(_Count, 0);
        return nodes;
    }

    internal static unsafe void DestroyObjectNode(std.na* self, std.mg._Node* _Ptr)
    {
        DestroyObjectNodeInPlace(_Ptr);
    }

    internal static unsafe uint PairAllocatorMaxSize(std.ms* self)
    {
        uint count = 214748364u;
        uint maxSize;
        if (0u < count)
        {
            maxSize = count;
        }
        else
        {
            maxSize = 1u;
        }

        return maxSize;
    }

    internal static unsafe std.mh._Node* AllocatePairNodes(std.mz* self, uint _Count)
    {
        std.mh._Node* nodes = AllocatePairNodeMemory(_Count, 0);
        return nodes;
    }

    internal static unsafe uint DeviceVectorMaxSize(std.lv* self)
    {
        // The device allocator is embedded at offset 4 of the vector.
        uint maxSize = DeviceAllocatorMaxSize((std.nd*)((nint)self + 4));
        return maxSize;
    }

    internal static unsafe void DeallocateDevices(std.nd* self, Device** _Ptr, uint count)
    {
        void* memory = (void*)_Ptr;
        delete(memory);
    }

    internal static unsafe Device** AllocateDevices(std.nd* self, uint _Count)
    {
        Device** devices = AllocateDeviceMemory(_Count, 0);
        return devices;
    }

    internal static unsafe std.mb* AdvanceDeviceVectorIterator(std.mb* self, int _Off)
    {
        AdvanceDeviceVectorConstIterator((std.mc*)self, _Off);
        std.mb* result = self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DeviceVectorIteratorEqual(std.mc* self, std.mc* _Right)
    {
        DeviceVectorIteratorCompat(self, _Right);
        int flag;
        // Two positions are equal when the addresses at offset 8 match.
        if (*(int*)((nint)self + 8) == *(int*)((nint)_Right + 8))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool result = flag != 0;
        return result;
    }

    internal static unsafe std.mf* ConstructIteratorC(std.mf* self)
    {
        ConstructIteratorBaseC((std.mi*)self);
        return self;
    }

    internal static unsafe std.mi* ConstructIteratorBaseC(std.mi* self)
    {
        ConstructIteratorBase((std._Iterator_base*)self);
        return self;
    }

    internal static unsafe void ConstructObjectNodePointer(std.nb* self, std.mg._Node** _Ptr, std.mg._Node** _Val)
    {
        ConstructObjectNodePointerInPlace(_Ptr, _Val);
    }

    internal static unsafe void ConstructPairNodePointer(std.nc* self, std.mh._Node** _Ptr, std.mh._Node** _Val)
    {
        ConstructPairNodePointerInPlace(_Ptr, _Val);
    }

    internal static unsafe uint DeviceAllocatorMaxSize(std.nd* self)
    {
        uint count = 1073741823u;
        uint maxSize;
        if (0u < count)
        {
            maxSize = count;
        }
        else
        {
            maxSize = 1u;
        }

        return maxSize;
    }

    internal static unsafe std.mr* ConstructObjectTreeBase(std.mr* self, std.ml* allocator)
    {
        ConstructContainerBase((std._Container_base_secure*)self);
        return self;
    }

    internal static unsafe std.my* ConstructPairTreeBase(std.my* self, std.ms* allocator)
    {
        ConstructContainerBase((std._Container_base_secure*)self);
        return self;
    }

    internal static unsafe void DestroyPairNodeInPlace(std.mh._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyObjectNodePointerInPlace(std.mg._Node** _Ptr)
    {
    }

    internal static unsafe void DestroyPairNodePointerInPlace(std.mh._Node** _Ptr)
    {
    }

    internal static unsafe Device** DeviceVectorUmove(std.lv* self, Device** _First, Device** _Last, Device** _Ptr)
    {
        Device** end = DeviceUninitMove(_First, _Last, _Ptr, (std.nd*)((nint)self + 4), default, default);
        return end;
    }

    internal static unsafe std.nb* ConstructObjectNodePointerAllocator(std.nb* self, std.ml* other)
    {
        return self;
    }

    internal static unsafe void DestroyObjectNodeInPlace(std.mg._Node* _Ptr)
    {
        DeleteObjectNode(_Ptr, 0u);
    }

    internal static unsafe std.nc* ConstructPairNodePointerAllocator(std.nc* self, std.ms* other)
    {
        return self;
    }

    internal static unsafe std.na* ConstructObjectNodeAllocator(std.na* self, std.ml* other)
    {
        return self;
    }

    internal static unsafe void ConstructObjectNodePointerInPlace(std.mg._Node** _Ptr, std.mg._Node** _Val)
    {
        void* place = (void*)_Ptr;
        std.mg._Node** created = (std.mg._Node**)@new(4u, place);
        // The value is written only when placement construction returns a non-null address. Each
        // slot is 4 bytes wide.
        if (created != null)
        {
            *created = *_Val;
        }
    }

    internal static unsafe std.mz* ConstructPairNodeAllocator(std.mz* self, std.ms* other)
    {
        return self;
    }

    internal static unsafe void ConstructPairNodePointerInPlace(std.mh._Node** _Ptr, std.mh._Node** _Val)
    {
        void* place = (void*)_Ptr;
        std.mh._Node** created = (std.mh._Node**)@new(4u, place);
        // Same 4-byte placement as for object node pointers; the copy is skipped on a null result.
        if (created != null)
        {
            *created = *_Val;
        }
    }

    internal static unsafe void* DeleteObjectNode(std.mg._Node* self, uint flags)
    {
        DestroyObjectNodeValue(self);
        // The stored value is always destroyed. Memory is freed only when bit 0 of flags is set,
        // so a call with 0 (as DestroyObjectNodeInPlace makes) leaves the node allocated.
        if ((flags & 1u) != 0u)
        {
            void* memory = (void*)self;
            delete(memory);
        }

        void* result = (void*)self;
        return result;
    }

    internal static unsafe void DestroyObjectNodeValue(std.mg._Node* self)
    {
        // The value lives at offset 12 of the node, after the link fields.
        DestroyObjectValue((std.ln*)((nint)self + 12));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairKeyLessFunctor(std.lb* self, std.kw* _Left, std.kw* _Right)
    {
        bool less = PairKeyLess(_Left, _Right);
        return less;
    }

    internal static unsafe std.bidirectional_iterator_tag* ObjectTreeIteratorCategory(std.bidirectional_iterator_tag* self, std.lp.iterator* iterator)
    {
        std.bidirectional_iterator_tag* result = self;
        return result;
    }

    internal static unsafe Device** DeviceCheckedBase(Device*** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tag = default;
        Device** baseIterator = DeviceCheckedBase(_It, tag);
        return baseIterator;
    }

    internal static unsafe std.random_access_iterator_tag* DeviceIteratorRangeCategory(std.random_access_iterator_tag* self, Device*** first, Device*** second)
    {
        std.random_access_iterator_tag* result = self;
        return result;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag DevicePointerCategory(Device*** first, Device*** second)
    {
        std._Scalar_ptr_iterator_tag tag = default;
        return tag;
    }

    internal static unsafe void DeviceUninitFill(Device** _First, uint _Count, Device** _Val, std.nd* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
    {
        DeviceFillN(_First, _Count, _Val, rangeTag);
    }

    internal static unsafe void DestroyDeviceRange(Device** _First, Device** _Last, std.nd* _Al, std._Scalar_ptr_iterator_tag pointerTag)
    {
    }

    internal static unsafe std._Undefined_move_tag DeviceMoveCategory(Device*** iterator)
    {
        std._Undefined_move_tag tag = default;
        return tag;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairKeyLess(std.kw* _Left, std.kw* _Right)
    {
        // Keys are ordered first by the unsigned 32-bit value at offset 0, then by the signed
        // value at offset 4. For example, (1, 9) sorts before (2, 0), and (2, -1) sorts before (2,
        // 3). The second test (right >= left) means the offset-4 value decides only when the first
        // fields are equal.
        bool less = (uint)(*(int*)_Left) < (uint)(*(int*)_Right)
            || ((uint)(*(int*)_Right) >= (uint)(*(int*)_Left) && *(int*)((nint)_Left + 4) < *(int*)((nint)_Right + 4));
        return less;
    }

    internal static unsafe Device** DeviceCheckedBase(Device*** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        Device** baseIterator = *_It;
        return baseIterator;
    }

    internal static unsafe Device** DeviceUninitMove(Device** _First, Device** _Last, Device** _Dest, std.nd* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
    {
        Device** end = DeviceUninitCopy(_First, _Last, _Dest, _Al);
        return end;
    }

    internal static unsafe std.random_access_iterator_tag* DeviceIteratorCategory(std.random_access_iterator_tag* self, Device*** iterator)
    {
        std.random_access_iterator_tag* result = self;
        return result;
    }

    internal static unsafe void DeviceFillN(Device** _First, uint _Count, Device** _Val, std._Range_checked_iterator_tag rangeTag)
    {
        // Copies the 4-byte value into _Count consecutive slots. A count of 0 writes nothing. The
        // caller must own _Count * 4 bytes at _First.
        while (0u < _Count)
        {
            *(int*)_First = *(int*)_Val;
            _Count--;
            _First = (Device**)((nint)_First + 4);
        }
    }

    [STAThread]
    internal static int Main(string[] args)
    {
        int result = 0;
        // Visual styles and text rendering must be configured before any form is created, or the
        // settings do not apply to it.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(defaultValue: false);
        // Blocks until the main window closes. The process then always returns 0.
        Application.Run(new Form1());
        result = 0;
        return result;
    }

    /// <summary>
    /// Destroys a serial interface and, when bit 0 of <paramref name="flags"/> is set, frees its memory.
    /// </summary>
    /// <param name="self">Serial interface object.</param>
    /// <param name="flags">Bit 0 set frees the memory after destruction.</param>
    /// <returns>The address of the object.</returns>
    internal static unsafe void* DeleteSerialInterface(SerialInterface* self, uint flags)
    {
        ClosePort(self);
        // Bit 0 of flags chooses between destroying only and destroying then freeing. The address
        // is returned either way.
        if ((flags & 1u) != 0u)
        {
            void* memory = (void*)self;
            delete(memory);
        }

        void* result = (void*)self;
        return result;
    }

    /// <summary>
    /// Number of thrusters.
    /// </summary>
    /// <param name="self">ROV interface object</param>
    /// <returns></returns>
    internal static unsafe int GetThrusterCount(ROVInterface* self)
    {
        // The thruster list is embedded at offset 96 of the interface object. Its count is
        // narrowed from uint to int.
        int count = (int)ThrusterVectorSize((std.op*)((nint)self + 96));
        return count;
    }

    /// <summary>
    /// Number of lights.
    /// </summary>
    /// <param name="self">ROV interface object</param>
    /// <returns></returns>
    internal static unsafe int GetLightCount(ROVInterface* self)
    {
        // The light list is embedded at offset 116 of the interface object.
        int count = (int)LightVectorSize((std.oq*)((nint)self + 116));
        return count;
    }

    internal static unsafe int GetSwitchCount(ROVInterface* self)
    {
        // Always 0 here, so switch ids are never in range for callers that check the count.
        int count = 0;
        return count;
    }

    /// <summary>
    /// Set thruster speed; ids outside the thruster list are ignored.
    /// </summary>
    /// <param name="self">ROV interface object</param>
    /// <param name="thrusterID">Thruster id.</param>
    /// <param name="speed">Speed.</param>
    internal static unsafe void SetThrusterSpeed(ROVInterface* self, int thrusterID, short speed)
    {
        // Negative ids and ids at or past the thruster count are silently dropped, so callers get
        // no signal of a bad id.
        if (thrusterID >= 0 && thrusterID < GetThrusterCount(self))
        {
            ThrusterSetSpeed(*ThrusterVectorAt((std.op*)((nint)self + 96), (uint)thrusterID), speed);
        }
    }

    /// <summary>
    /// Set light power; ids outside the light list are ignored.
    /// </summary>
    /// <param name="self">ROV interface object</param>
    /// <param name="lightID">Light id.</param>
    /// <param name="power">Power.</param>
    internal static unsafe void SetLightPower(ROVInterface* self, int lightID, short power)
    {
        // Out-of-range light ids, including negatives, change nothing.
        if (lightID >= 0 && lightID < GetLightCount(self))
        {
            LightSetPower(*LightVectorAt((std.oq*)((nint)self + 116), (uint)lightID), power);
        }
    }

    /// <summary>
    /// Change switch state.
    /// </summary>
    /// <param name="self">ROV interface object</param>
    /// <param name="switchID">Switch id</param>
    /// <param name="setting">Value</param>
    internal static unsafe void SetSwitch(ROVInterface* self, int switchID, [MarshalAs(UnmanagedType.U1)] bool setting)
    {
    }

    /// <summary>
    /// Fetch thruster speed.
    /// </summary>
    /// <param name="self">ROV interface object.</param>
    /// <param name="thrusterID">Thruster id.</param>
    /// <returns>Speed of the thruster, or 0 for an unknown id.</returns>
    internal static unsafe short GetThrusterSpeed(ROVInterface* self, int thrusterID)
    {
        short speed;
        // The range test has to come before indexing, because the element lookup is given the id
        // as unsigned and a negative id would become a huge index.
        if (thrusterID >= 0 && thrusterID < GetThrusterCount(self))
        {
            // The thruster pointer is fetched from slot thrusterID of the list at offset 96 of the
            // interface object.
            speed = ThrusterGetSpeed(*ThrusterVectorAt((std.op*)((nint)self + 96), (uint)thrusterID));
        }
        else
        {
            // An unknown id reads as speed 0, which cannot be told apart from a stopped thruster.
            speed = 0;
        }

        return speed;
    }

    /// <summary>
    /// Fetch light power.
    /// </summary>
    /// <param name="self">ROV interface object.</param>
    /// <param name="lightID">Light id.</param>
    /// <returns>Current power of the light, or 0 for an unknown id.</returns>
    internal static unsafe short GetLightPower(ROVInterface* self, int lightID)
    {
        short power;
        // Negative ids are rejected before the unsigned cast used for indexing.
        if (lightID >= 0 && lightID < GetLightCount(self))
        {
            power = LightGetPower(*LightVectorAt((std.oq*)((nint)self + 116), (uint)lightID));
        }
        else
        {
            // An unknown id reads as power 0, the same as a light that is off.
            power = 0;
        }

        return power;
    }

    /// <summary>
    /// Fetch switch state.
    /// </summary>
    /// <param name="self">ROV interface object.</param>
    /// <param name="switchID">Switch id</param>
    /// <returns>Always false.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetSwitch(ROVInterface* self, int switchID)
    {
        // Always false regardless of switchID.
        bool setting = false;
        return setting;
    }

    internal static unsafe float GetTemperature(ROVInterface* self)
    {
        float value = 0f;
        return value;
    }

    internal static unsafe float GetPressure(ROVInterface* self)
    {
        float value = 0f;
        return value;
    }

    internal static unsafe float GetThrusterValue(ROVInterface* self, int thrusterID)
    {
        float value = 0f;
        return value;
    }

    internal static unsafe float GetLightValue(ROVInterface* self, int lightID)
    {
        float value = 0f;
        return value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetSensorFlag(ROVInterface* self)
    {
        bool flag = false;
        return flag;
    }

    internal static unsafe float GetBatteryVoltage(ROVInterface* self)
    {
        float value = 0f;
        return value;
    }

    internal static unsafe float GetBatteryCurrent(ROVInterface* self)
    {
        float value = 0f;
        return value;
    }

    internal static unsafe float GetBatteryCharge(ROVInterface* self)
    {
        float value = 0f;
        return value;
    }

    internal static unsafe float GetEscVoltage(ROVInterface* self)
    {
        float value = 0f;
        return value;
    }

    internal static unsafe float GetEscCurrent(ROVInterface* self)
    {
        float value = 0f;
        return value;
    }

    internal static unsafe float GetEscCharge(ROVInterface* self)
    {
        float value = 0f;
        return value;
    }

    internal static unsafe sbyte SensorTypeCode(ROVInterface.Sensor* self)
    {
        sbyte code = 83;
        return code;
    }

    internal static unsafe sbyte ControlTypeCode(ROVInterface.Control* self)
    {
        sbyte code = 67;
        return code;
    }

    internal static unsafe void DestroyControl(ROVInterface.Control* self)
    {
        DestroyBoundDevice((BotInterface.BoundDevice*)self);
    }

    internal static unsafe sbyte ThrusterTypeCode(ROVInterface.Thruster* self)
    {
        sbyte code = 84;
        return code;
    }

    internal static unsafe void ThrusterHandleInput(ROVInterface.Thruster* self, int id, int data)
    {
        // Input id 0 steps speed up by 5 and id 1 steps it down by 5, each only while data is
        // non-zero. Id 2 sets the speed to data directly. Any other id is ignored.
        switch (id)
        {
            case 0:
                if (data != 0)
                {
                    // The sum is cast to short and can wrap. For example, 32765 + 5 becomes
                    // -32766. There is no clamp here.
                    ThrusterSetSpeed(self, (short)(ThrusterGetSpeed(self) + 5));
                }
                break;
            case 1:
                if (data != 0)
                {
                    // Stepping down can also wrap. For example, -32766 − 5 becomes 32765.
                    ThrusterSetSpeed(self, (short)(ThrusterGetSpeed(self) - 5));
                }
                break;
            case 2:
                // Data wider than 16 bits is truncated by the cast. For example, 70000 becomes
                // 4464.
                ThrusterSetSpeed(self, (short)data);
                break;
        }
    }

    internal static unsafe sbyte LightTypeCode(ROVInterface.Light* self)
    {
        sbyte code = 76;
        return code;
    }

    internal static unsafe void LightHandleInput(ROVInterface.Light* self, int id, int data)
    {
    }

    internal static unsafe uint ThrusterVectorSize(std.op* self)
    {
        // Size is the distance between the end pointer (offset 12) and the begin pointer (offset
        // 8), divided by 4 because each element is a 4-byte pointer. For example, begin 0x1000 and
        // end 0x100C give 3 thrusters.
        uint size = (uint)(*(int*)((nint)self + 12) - *(int*)((nint)self + 8) >> 2);
        return size;
    }

    internal static unsafe uint LightVectorSize(std.oq* self)
    {
        // Counts the same way as the thruster list: (end − begin) >> 2. An empty list has begin ==
        // end and gives 0.
        uint size = (uint)(*(int*)((nint)self + 12) - *(int*)((nint)self + 8) >> 2);
        return size;
    }

    internal static unsafe void ReleaseVectorBase(std.ou* self)
    {
        ReleaseContainerBase((std.ph*)self);
    }

    internal static unsafe void DestroyIteratorD(std.ov* self)
    {
        DestroyIteratorBaseD((std.ow*)self);
    }

    internal static unsafe void DestroyIteratorBaseD(std.ow* self)
    {
        DestroyIteratorCoreD((std.pc*)self);
    }

    internal static unsafe void DestroyIteratorF(std.oz* self)
    {
        DestroyIteratorBase((std._Iterator_base*)self);
    }

    internal static unsafe void DestroyIteratorE(std.pa* self)
    {
        DestroyIteratorBaseE((std.pb*)self);
    }

    internal static unsafe void DestroyIteratorBaseE(std.pb* self)
    {
        DestroyIteratorCoreE((std.pd*)self);
    }

    [SpecialName]
    internal static unsafe std.pc* AssignIteratorCoreD(std.pc* self, std.pc* other)
    {
        AssignIteratorRootD((std.pe*)self, (std.pe*)other);
        return self;
    }

    internal static unsafe void DestroyIteratorCoreD(std.pc* self)
    {
        DestroyIteratorRootD((std.pe*)self);
    }

    [SpecialName]
    internal static unsafe std.pd* AssignIteratorCoreE(std.pd* self, std.pd* other)
    {
        AssignIteratorRootE((std.pg*)self, (std.pg*)other);
        return self;
    }

    internal static unsafe void DestroyIteratorCoreE(std.pd* self)
    {
        DestroyIteratorRootE((std.pg*)self);
    }

    [SpecialName]
    internal static unsafe std.pe* AssignIteratorRootD(std.pe* self, std.pe* other)
    {
        AssignIteratorBase((std._Iterator_base*)self, (std._Iterator_base*)other);
        return self;
    }

    internal static unsafe void DestroyIteratorRootD(std.pe* self)
    {
        DestroyIteratorBase((std._Iterator_base*)self);
    }

    [SpecialName]
    internal static unsafe std.pg* AssignIteratorRootE(std.pg* self, std.pg* other)
    {
        AssignIteratorBase((std._Iterator_base*)self, (std._Iterator_base*)other);
        return self;
    }

    internal static unsafe void DestroyIteratorRootE(std.pg* self)
    {
        DestroyIteratorBase((std._Iterator_base*)self);
    }

    internal static unsafe uint ThrusterVectorCapacity(std.op* self)
    {
        int count;
        // A null begin pointer means no storage was ever bought, so capacity is 0 rather than a
        // difference of garbage pointers.
        if (*(int*)((nint)self + 8) == 0)
        {
            count = 0;
        }
        else
        {
            // Capacity uses the storage limit at offset 16 rather than the end pointer. For
            // example, begin 0x2000 and limit 0x2010 give room for 4 entries.
            count = *(int*)((nint)self + 16) - *(int*)((nint)self + 8) >> 2;
        }

        uint capacity = (uint)count;
        return capacity;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ThrusterVectorBuy(std.op* self, uint _Capacity)
    {
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        bool bought;
        // A zero capacity allocates nothing and reports false. The list stays empty with all
        // pointers null.
        if (_Capacity == 0u)
        {
            bought = false;
        }
        else
        {
            // Requests above the value returned by ThrusterVectorMaxSize do not allocate.
            // ThrusterVectorTooLong is called instead and the pointers stay null.
            if (ThrusterVectorMaxSize(self) < _Capacity)
            {
                ThrusterVectorTooLong();
            }
            else
            {
                *(ROVInterface.Thruster***)((nint)self + 8) = AllocateThrusters((std.os*)((nint)self + 4), _Capacity);
                *(int*)((nint)self + 12) = *(int*)((nint)self + 8);
                *(int*)((nint)self + 16) = *(int*)((nint)self + 8) + (int)_Capacity * 4;
            }

            // True is reported even when the size check took the ThrusterVectorTooLong branch.
            bought = true;
        }

        return bought;
    }

    internal static unsafe void ThrusterVectorTidy(std.op* self)
    {
        // Storage is released only when a block exists. The element range [begin, end) is handled
        // first, then the whole block of (limit − begin) / 4 slots is freed.
        if (*(int*)((nint)self + 8) != 0)
        {
            OrphanAllIterators((std._Container_base_secure*)self);
            ThrusterVectorDestroyRange(self, *(ROVInterface.Thruster***)((nint)self + 8), *(ROVInterface.Thruster***)((nint)self + 12));
            DeallocateThrusters((std.os*)((nint)self + 4), *(ROVInterface.Thruster***)((nint)self + 8), (uint)(*(int*)((nint)self + 16) - *(int*)((nint)self + 8) >> 2));
        }

        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
    }

    internal static unsafe ROVInterface.Thruster** ThrusterVectorUfill(std.op* self, ROVInterface.Thruster** _Ptr, uint _Count, ROVInterface.Thruster** _Val)
    {
        ThrusterUninitFill(_Ptr, _Count, _Val, (std.os*)((nint)self + 4));
        // End of the filled run is _Ptr advanced by _Count pointers of 4 bytes each.
        ROVInterface.Thruster** end = (ROVInterface.Thruster**)((nint)_Ptr + (int)(_Count * 4u));
        return end;
    }

    internal static unsafe void ReleaseContainerBase(std.ph* self)
    {
        DestroyContainerBase((std._Container_base_secure*)self);
    }

    internal static unsafe std.os* ConstructThrusterAllocator(std.os* self)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.os* AssignThrusterAllocator(std.os* self, std.os* other)
    {
        return self;
    }

    internal static unsafe uint LightVectorCapacity(std.oq* self)
    {
        int count;
        // Null begin means no storage; otherwise capacity is (limit − begin) / 4.
        if (*(int*)((nint)self + 8) == 0)
        {
            count = 0;
        }
        else
        {
            count = *(int*)((nint)self + 16) - *(int*)((nint)self + 8) >> 2;
        }

        uint capacity = (uint)count;
        return capacity;
    }

    /// <summary>
    /// Clears the light list pointers and allocates room for <paramref name="_Capacity"/> lights.
    /// </summary>
    /// <param name="self">Light list</param>
    /// <param name="_Capacity">No. of light devices</param>
    /// <returns>False when no capacity was requested.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LightVectorBuy(std.oq* self, uint _Capacity)
    {
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        bool result;
        if (_Capacity == 0u)
        {
            result = false;
        }
        else
        {
            // Requests above the value returned by LightVectorMaxSize go to LightVectorTooLong and
            // allocate nothing.
            if (LightVectorMaxSize(self) < _Capacity)
            {
                LightVectorTooLong();
            }
            else
            {
                *(ROVInterface.Light***)((nint)self + 8) = AllocateLights((std.ox*)((nint)self + 4), _Capacity);
                *(int*)((nint)self + 12) = *(int*)((nint)self + 8);
                *(int*)((nint)self + 16) = *(int*)((nint)self + 8) + (int)_Capacity * 4;
            }
            result = true;
        }
        return result;
    }
}
