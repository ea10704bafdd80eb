/*
 * Raw-pointer helpers for three kinds of container, plus the program entry point and the ROV
 * device accessors. Two binary trees, one of pair-keyed values and one of objects, keep a head
 * node pointer at offset 20 and a count at offset 24; the head's parent slot holds the root and
 * its right slot holds the rightmost node. Three vectors hold 4-byte device, thruster and light
 * pointers, with first, last and end pointers at offsets 8, 12 and 16 and an allocator at offset
 * 4. The ROV interface reaches its thruster vector at offset 96 and its light vector at offset
 * 116, and its getters and setters bounds-check ids against those vectors' sizes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ROVInterfaceGUI;

internal partial class Module1
{
    /// <summary>
    /// Returns the address of the head node's right slot rather than the node itself, so callers
    /// such as PairTreeInit can store the rightmost node through it. The head pointer is read from
    /// offset 20 of the tree.
    /// </summary>
    internal static unsafe std.PairTreeBase2._Node** PairTreeRmost(std.PairTree* self)
    {
        std.PairTreeBase2._Node** result = PairNodeRight(*(std.PairTreeBase2._Node**)((nint)self + 20));
        return result;
    }

    /// <summary>
    /// The root is stored in the head node's parent slot. Returning that slot's address lets
    /// rotations and PairTreeInit replace the root in place.
    /// </summary>
    internal static unsafe std.PairTreeBase2._Node** PairTreeRoot(std.PairTree* self)
    {
        std.PairTreeBase2._Node** result = PairNodeParent(*(std.PairTreeBase2._Node**)((nint)self + 20));
        return result;
    }

    /// <summary>
    /// Right rotation around _Wherenode: its left child becomes the top of the subtree and
    /// _Wherenode becomes that child's right child. The left child must be a real node, because
    /// pivot is dereferenced at once.
    /// </summary>
    internal static unsafe void PairTreeRrotate(std.PairTree* self, std.PairTreeBase2._Node* _Wherenode)
    {
        std.PairTreeBase2._Node* pivot = *PairNodeLeft(_Wherenode);
        *PairNodeLeft(_Wherenode) = *PairNodeRight(pivot);
        // The pivot's right child moves under _Wherenode. Its parent link is rewritten only when
        // that child is not the flagged head node, because the head's parent slot holds the root
        // and writing _Wherenode into it would replace the root.
        if (*PairNodeHeadFlag(*PairNodeRight(pivot)) == 0)
        {
            *PairNodeParent(*PairNodeRight(pivot)) = _Wherenode;
        }

        *PairNodeParent(pivot) = *PairNodeParent(_Wherenode);
        // The pivot takes _Wherenode's old place. It becomes the root through the head's parent
        // slot, or it fills whichever child slot of the old parent pointed at _Wherenode. The
        // right slot is tested explicitly and the left slot is the fallback.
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

    /// <summary>
    /// The key sits at the start of the stored value, so the value pointer is reinterpreted as-is.
    /// PairKeyLess then reads the key's two ints at offsets 0 and 4.
    /// </summary>
    internal static unsafe std.PairKey* PairTreeKey(std.PairValue* _Val)
    {
        std.PairKey* key = (std.PairKey*)_Val;
        return key;
    }

    /// <summary>
    /// Tear-down of the tree base consists only of tearing down its container-base part.
    /// </summary>
    internal static unsafe void DestroyPairTreeBase(std.PairTreeBase* self)
    {
        DestroyContainerBase((std._Container_base_secure*)self);
    }

    /// <summary>
    /// The allocator carries no state here, so construction hands back the same pointer untouched.
    /// </summary>
    internal static unsafe std.PairAllocator* ConstructPairAllocator(std.PairAllocator* self)
    {
        return self;
    }

    /// <summary>
    /// The count argument is ignored, and a single delete frees the block however many nodes it was
    /// allocated for.
    /// </summary>
    internal static unsafe void DeallocatePairNode(std.PairNodeAllocator* self, std.PairTreeBase2._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Forwards to DestroyPairNodeInPlace, whose body is empty, so pair nodes get no per-node
    /// clean-up before DeallocatePairNode frees them.
    /// </summary>
    internal static unsafe void DestroyPairNode(std.PairNodeAllocator* self, std.PairTreeBase2._Node* _Ptr)
    {
        DestroyPairNodeInPlace(_Ptr);
    }

    /// <summary>
    /// The mutable iterator is reinterpreted as the const iterator, so construction, increment and
    /// node access are shared with the const versions.
    /// </summary>
    internal static unsafe std.ObjectTree.iterator* ConstructObjectTreeIterator(std.ObjectTree.iterator* self, std.ObjectTreeBase2._Node* _Pnode, std.ObjectTree* _Plist)
    {
        ConstructObjectTreeConstIterator((std.ObjectTree.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// Moves to the in-order successor through the const-iterator logic and returns self so calls
    /// can be chained.
    /// </summary>
    internal static unsafe std.ObjectTree.iterator* IncrementObjectTreeIterator(std.ObjectTree.iterator* self)
    {
        IncrementObjectTreeConstIterator((std.ObjectTree.const_iterator*)self);
        std.ObjectTree.iterator* result = self;
        return result;
    }

    /// <summary>
    /// Steps back to the previous node through ObjectTreeConstIteratorPrevious and returns the same
    /// iterator.
    /// </summary>
    internal static unsafe std.ObjectTree.const_iterator* DecrementObjectTreeConstIterator(std.ObjectTree.const_iterator* self)
    {
        ObjectTreeConstIteratorPrevious(self);
        std.ObjectTree.const_iterator* result = self;
        return result;
    }

    internal static unsafe std.ObjectTreeBase2._Node* ObjectTreeIteratorNode(std.ObjectTree.const_iterator* self)
    {
        // Both tree iterators keep their current node pointer at offset 8. This reader and
        // PairTreeIteratorNode depend on that offset.
        std.ObjectTreeBase2._Node* node = *(std.ObjectTreeBase2._Node**)((nint)self + 8);
        return node;
    }

    /// <summary>
    /// Construction is forwarded to the const iterator of the pair tree with the same node and
    /// owning tree.
    /// </summary>
    internal static unsafe std.PairTree.iterator* ConstructPairTreeIterator(std.PairTree.iterator* self, std.PairTreeBase2._Node* _Pnode, std.PairTree* _Plist)
    {
        ConstructPairTreeConstIterator((std.PairTree.const_iterator*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// Dereferencing gets the node from the iterator and then the value stored at offset 12 of that
    /// node.
    /// </summary>
    internal static unsafe std.PairValue* PairTreeIteratorValue(std.PairTree.iterator* self)
    {
        std.PairValue* value = PairNodeValue(PairTreeIteratorNode((std.PairTree.const_iterator*)self));
        return value;
    }

    /// <summary>
    /// Advances through the const-iterator successor logic and returns self for chaining.
    /// </summary>
    internal static unsafe std.PairTree.iterator* IncrementPairTreeIterator(std.PairTree.iterator* self)
    {
        IncrementPairTreeConstIterator((std.PairTree.const_iterator*)self);
        std.PairTree.iterator* result = self;
        return result;
    }

    /// <summary>
    /// Moves to the previous node and returns the same iterator.
    /// </summary>
    internal static unsafe std.PairTree.const_iterator* DecrementPairTreeConstIterator(std.PairTree.const_iterator* self)
    {
        PairTreeConstIteratorPrevious(self);
        std.PairTree.const_iterator* result = self;
        return result;
    }

    internal static unsafe std.PairTreeBase2._Node* PairTreeIteratorNode(std.PairTree.const_iterator* self)
    {
        std.PairTreeBase2._Node* node = *(std.PairTreeBase2._Node**)((nint)self + 8);
        return node;
    }

    /// <summary>
    /// Capacity is the byte span from first to end divided by the 4-byte pointer size. A null first
    /// pointer gives 0 without any subtraction.
    /// </summary>
    internal static unsafe uint DeviceVectorCapacity(std.DeviceVector* self)
    {
        int count;
        if (*(int*)((nint)self + 8) == 0)
        {
            count = 0;
        }
        else
        {
            // In C# the shift binds looser than the subtraction, so the difference is taken first.
            // For example, first 0x1000 and end 0x1010 give 16 bytes, and 16 >> 2 = 4 slots.
            count = *(int*)((nint)self + 16) - *(int*)((nint)self + 8) >> 2;
        }

        uint capacity = (uint)count;
        return capacity;
    }

    internal static unsafe uint DeviceVectorSize(std.DeviceVector* self)
    {
        // Size is (last − first) >> 2. A 12-byte span gives 3 devices. An empty vector, where all
        // three pointers are equal or zero, gives 0 without a null check.
        uint size = (uint)(*(int*)((nint)self + 12) - *(int*)((nint)self + 8) >> 2);
        return size;
    }

    /// <summary>
    /// Writes the pointer held in *_Val into _Count fresh slots starting at _Ptr, using the
    /// allocator at offset 4. It returns the slot just past the last one written.
    /// </summary>
    internal static unsafe Device** DeviceVectorUfill(std.DeviceVector* self, Device** _Ptr, uint _Count, Device** _Val)
    {
        DeviceUninitFill(_Ptr, _Count, _Val, (std.DeviceAllocator*)((nint)self + 4), default, default);
        // The end is computed from the count rather than returned by the fill. With _Count 3 it is
        // _Ptr + 12 bytes.
        Device** end = (Device**)((nint)_Ptr + (int)(_Count * 4u));
        return end;
    }

    /// <summary>
    /// Each iterator constructor casts down one level and ends in ConstructIteratorBase, so all of
    /// them share the same base initialisation.
    /// </summary>
    internal static unsafe std.IteratorA* ConstructIteratorA(std.IteratorA* self)
    {
        ConstructIteratorBaseA((std.IteratorBaseA*)self);
        return self;
    }

    internal static unsafe std.IteratorB* ConstructIteratorB(std.IteratorB* self)
    {
        ConstructIteratorBaseB((std.IteratorBaseB*)self);
        return self;
    }

    internal static unsafe std.IteratorBaseA* ConstructIteratorBaseA(std.IteratorBaseA* self)
    {
        ConstructIteratorBase((std._Iterator_base*)self);
        return self;
    }

    internal static unsafe std.IteratorBaseB* ConstructIteratorBaseB(std.IteratorBaseB* self)
    {
        ConstructIteratorBase((std._Iterator_base*)self);
        return self;
    }

    /// <summary>
    /// The object node's colour byte lives at offset 48. It is separate from the head flag that the
    /// loops and rotations test.
    /// </summary>
    internal static unsafe sbyte* ObjectNodeColor(std.ObjectTreeBase2._Node* _Pnode)
    {
        sbyte* color = (sbyte*)((nint)_Pnode + 48);
        return color;
    }

    /// <summary>
    /// The parent link is at offset 4 of an object node. Returning the slot's address lets
    /// rotations rewrite it.
    /// </summary>
    internal static unsafe std.ObjectTreeBase2._Node** ObjectNodeParent(std.ObjectTreeBase2._Node* _Pnode)
    {
        std.ObjectTreeBase2._Node** parent = (std.ObjectTreeBase2._Node**)((nint)_Pnode + 4);
        return parent;
    }

    internal static unsafe std.ObjectValue* ObjectNodeValue(std.ObjectTreeBase2._Node* _Pnode)
    {
        // The stored object value begins at offset 12 of the node. The same offset is used for
        // pair nodes and by DestroyObjectNodeValue.
        std.ObjectValue* value = (std.ObjectValue*)((nint)_Pnode + 12);
        return value;
    }

    internal static unsafe uint ObjectTreeMaxSize(std.ObjectTree* self)
    {
        // The limit comes from the allocator at offset 16 of the tree, which returns a fixed
        // constant.
        uint maxSize = ObjectAllocatorMaxSize((std.ObjectAllocator*)((nint)self + 16));
        return maxSize;
    }

    internal static unsafe void ObjectTreeClear(std.ObjectTree* self)
    {
        // Iterators are orphaned before any node is freed, so none of them is left pointing into
        // released memory.
        OrphanObjectTreeIterators(self, self, 0);
        // Erases every node below the root. The head node itself is kept for reuse.
        ObjectTreeErase(self, *ObjectTreeRoot(self));
        *ObjectTreeRoot(self) = *(std.ObjectTreeBase2._Node**)((nint)self + 20);
        *(int*)((nint)self + 24) = 0;
        *ObjectTreeLmost(self) = *(std.ObjectTreeBase2._Node**)((nint)self + 20);
        *ObjectTreeRmost(self) = *(std.ObjectTreeBase2._Node**)((nint)self + 20);
    }

    /// <summary>
    /// The head must be stored at offset 20 before the root, leftmost and rightmost slots are set,
    /// because those accessors read the head from there. Afterwards all three point back at the
    /// flagged head and the count at offset 24 is 0, which is the same empty state ObjectTreeClear
    /// leaves. The tree accessors and rotations read this head, so the tree is initialised this way
    /// before they are used.
    /// </summary>
    internal static unsafe void ObjectTreeInit(std.ObjectTree* self)
    {
        *(std.ObjectTreeBase2._Node**)((nint)self + 20) = ObjectTreeBuyHead(self);
        *ObjectNodeHeadFlag(*(std.ObjectTreeBase2._Node**)((nint)self + 20)) = 1;
        *ObjectTreeRoot(self) = *(std.ObjectTreeBase2._Node**)((nint)self + 20);
        *ObjectTreeLmost(self) = *(std.ObjectTreeBase2._Node**)((nint)self + 20);
        *ObjectTreeRmost(self) = *(std.ObjectTreeBase2._Node**)((nint)self + 20);
        *(int*)((nint)self + 24) = 0;
    }

    internal static unsafe void ObjectTreeLrotate(std.ObjectTree* self, std.ObjectTreeBase2._Node* _Wherenode)
    {
        // Left rotation. The pivot is the child reached through ObjectNodeRight, and its other
        // child is handed to _Wherenode.
        std.ObjectTreeBase2._Node* pivot = *ObjectNodeRight(_Wherenode);
        *ObjectNodeRight(_Wherenode) = *ObjectNodeLeft(pivot);
        // The moved child gets a new parent only if it is a real node. Writing into the flagged
        // head would overwrite the root held in its parent slot.
        if (*ObjectNodeHeadFlag(*ObjectNodeLeft(pivot)) == 0)
        {
            *ObjectNodeParent(*ObjectNodeLeft(pivot)) = _Wherenode;
        }

        *ObjectNodeParent(pivot) = *ObjectNodeParent(_Wherenode);
        // Reattaches the pivot where _Wherenode hung: as the root, as the left child of the old
        // parent, or as its right child. The left slot is tested explicitly here, the mirror of
        // PairTreeRrotate.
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

    /// <summary>
    /// Address of the head's right slot, which holds the tree's rightmost node.
    /// </summary>
    internal static unsafe std.ObjectTreeBase2._Node** ObjectTreeRmost(std.ObjectTree* self)
    {
        std.ObjectTreeBase2._Node** result = ObjectNodeRight(*(std.ObjectTreeBase2._Node**)((nint)self + 20));
        return result;
    }

    internal static unsafe void ObjectTreeRrotate(std.ObjectTree* self, std.ObjectTreeBase2._Node* _Wherenode)
    {
        // Mirror of the left rotation, with the roles of ObjectNodeLeft and ObjectNodeRight
        // swapped.
        std.ObjectTreeBase2._Node* pivot = *ObjectNodeLeft(_Wherenode);
        *ObjectNodeLeft(_Wherenode) = *ObjectNodeRight(pivot);
        // Same head check as in the left rotation: the child handed to _Wherenode gets its parent
        // link only when it is not the head node.
        if (*ObjectNodeHeadFlag(*ObjectNodeRight(pivot)) == 0)
        {
            *ObjectNodeParent(*ObjectNodeRight(pivot)) = _Wherenode;
        }

        *ObjectNodeParent(pivot) = *ObjectNodeParent(_Wherenode);
        // The old parent's child slot that referred to _Wherenode is found by comparing the right
        // slot first. Any other case is the left slot.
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

    /// <summary>
    /// Assignment has no allocator state to copy, so it returns the target unchanged.
    /// </summary>
    [SpecialName]
    internal static unsafe std.ObjectAllocator* AssignObjectAllocator(std.ObjectAllocator* self, std.ObjectAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Frees the node block with one delete and ignores the count. It runs after DestroyObjectNode
    /// has already torn down the node's value.
    /// </summary>
    internal static unsafe void DeallocateObjectNode(std.ObjectNodeAllocator* self, std.ObjectTreeBase2._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Destroying a stored node pointer calls a helper with an empty body.
    /// </summary>
    internal static unsafe void DestroyObjectNodePointer(std.ObjectNodePointerAllocator* self, std.ObjectTreeBase2._Node** _Ptr)
    {
        DestroyObjectNodePointerInPlace(_Ptr);
    }

    internal static unsafe std.PairValue* PairNodeValue(std.PairTreeBase2._Node* _Pnode)
    {
        std.PairValue* value = (std.PairValue*)((nint)_Pnode + 12);
        return value;
    }

    /// <summary>
    /// The limit is delegated to the pair allocator at offset 16, which returns its own fixed
    /// constant.
    /// </summary>
    internal static unsafe uint PairTreeMaxSize(std.PairTree* self)
    {
        uint maxSize = PairAllocatorMaxSize((std.PairAllocator*)((nint)self + 16));
        return maxSize;
    }

    /// <summary>
    /// Same start-up as ObjectTreeInit. The head pointer goes to offset 20 first, then root,
    /// leftmost and rightmost all refer to it and the count at offset 24 is zeroed.
    /// </summary>
    internal static unsafe void PairTreeInit(std.PairTree* self)
    {
        *(std.PairTreeBase2._Node**)((nint)self + 20) = PairTreeBuyHead(self);
        *PairNodeHeadFlag(*(std.PairTreeBase2._Node**)((nint)self + 20)) = 1;
        *PairTreeRoot(self) = *(std.PairTreeBase2._Node**)((nint)self + 20);
        *PairTreeLmost(self) = *(std.PairTreeBase2._Node**)((nint)self + 20);
        *PairTreeRmost(self) = *(std.PairTreeBase2._Node**)((nint)self + 20);
        *(int*)((nint)self + 24) = 0;
    }

    [SpecialName]
    internal static unsafe std.PairAllocator* AssignPairAllocator(std.PairAllocator* self, std.PairAllocator* other)
    {
        return self;
    }

    internal static unsafe void DestroyPairNodePointer(std.PairNodePointerAllocator* self, std.PairTreeBase2._Node** _Ptr)
    {
        DestroyPairNodePointerInPlace(_Ptr);
    }

    /// <summary>
    /// Forwards to ObjectTreeConstIteratorNext and returns the same iterator for chaining.
    /// </summary>
    internal static unsafe std.ObjectTree.const_iterator* IncrementObjectTreeConstIterator(std.ObjectTree.const_iterator* self)
    {
        ObjectTreeConstIteratorNext(self);
        std.ObjectTree.const_iterator* result = self;
        return result;
    }

    internal static unsafe std.PairTree.const_iterator* IncrementPairTreeConstIterator(std.PairTree.const_iterator* self)
    {
        PairTreeConstIteratorNext(self);
        std.PairTree.const_iterator* result = self;
        return result;
    }

    /// <summary>
    /// The elements are plain pointers, and DestroyDeviceRange has an empty body, so no per-element
    /// work happens.
    /// </summary>
    internal static unsafe void DeviceVectorDestroyRange(std.DeviceVector* self, Device** _First, Device** _Last)
    {
        DestroyDeviceRange(_First, _Last, (std.DeviceAllocator*)((nint)self + 4), default);
    }

    internal static unsafe std.DeviceVectorIterator* ConstructDeviceVectorIterator(std.DeviceVectorIterator* self, Device** _Ptr, std._Container_base_secure* _Pvector)
    {
        ConstructDeviceVectorConstIterator((std.DeviceVectorConstIterator*)self, _Ptr, _Pvector);
        return self;
    }

    /// <summary>
    /// Checks that both iterators are compatible, then converts the byte distance to elements. A
    /// 20-byte gap gives 5. If self is behind _Right, the arithmetic shift keeps the sign: −8
    /// &gt;&gt; 2 = −2.
    /// </summary>
    internal static unsafe int DeviceVectorIteratorDifference(std.DeviceVectorConstIterator* self, std.DeviceVectorConstIterator* _Right)
    {
        DeviceVectorIteratorCompat(self, _Right);
        int difference = *(int*)((nint)self + 8) - *(int*)((nint)_Right + 8) >> 2;
        return difference;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DeviceVectorIteratorNotEqual(std.DeviceVectorConstIterator* self, std.DeviceVectorConstIterator* _Right)
    {
        // Defined as the negation of DeviceVectorIteratorEqual, so it goes through the same
        // compatibility check.
        return !DeviceVectorIteratorEqual(self, _Right);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DeviceVectorIteratorLess(std.DeviceVectorConstIterator* self, std.DeviceVectorConstIterator* _Right)
    {
        DeviceVectorIteratorCompat(self, _Right);
        // The stored addresses are compared as unsigned values, so an address above 0x7FFFFFFF
        // still orders after lower ones instead of turning negative.
        return (uint)(*(int*)((nint)self + 8)) < (uint)(*(int*)((nint)_Right + 8));
    }

    [SpecialName]
    internal static unsafe std.DeviceVectorIterator* AssignDeviceVectorIterator(std.DeviceVectorIterator* self, std.DeviceVectorIterator* other)
    {
        // Copies through the const-iterator assignment, which the mutable iterator shares by
        // layout.
        AssignDeviceVectorConstIterator((std.DeviceVectorConstIterator*)self, (std.DeviceVectorConstIterator*)other);
        return self;
    }

    /// <summary>
    /// Frees every real node in the subtree rooted at _Rootnode. A flagged head passed in does
    /// nothing, and the caller must reset the root, ends and count afterwards, as ObjectTreeClear
    /// does.
    /// </summary>
    internal static unsafe void ObjectTreeErase(std.ObjectTree* self, std.ObjectTreeBase2._Node* _Rootnode)
    {
        std.ObjectTreeBase2._Node* node = _Rootnode;
        // Walks while the current node is not flagged as the head. The subtree reached through
        // ObjectNodeRight is erased by recursion, and the other side is followed in this loop. That
        // keeps recursion depth to one side of the tree.
        while (*ObjectNodeHeadFlag(node) == 0)
        {
            ObjectTreeErase(self, *ObjectNodeRight(node));
            // The left child is read before the current node is freed, because the node's memory
            // cannot be read after deallocation.
            node = *ObjectNodeLeft(node);
            // Destruction runs before deallocation. DestroyObjectNode reaches DeleteObjectNode
            // with flags 0, which tears down the value without freeing, so the single delete
            // happens in DeallocateObjectNode.
            DestroyObjectNode((std.ObjectNodeAllocator*)((nint)self + 8), _Rootnode);
            DeallocateObjectNode((std.ObjectNodeAllocator*)((nint)self + 8), _Rootnode, 1u);
            _Rootnode = node;
        }
    }

    internal static unsafe std.ObjectTreeBase2._Node* ObjectTreeMax(std.ObjectTreeBase2._Node* _Pnode)
    {
        // Descends through ObjectNodeRight until the next child is flagged. _Pnode must be a real
        // node, not the head.
        while (*ObjectNodeHeadFlag(*ObjectNodeRight(_Pnode)) == 0)
        {
            _Pnode = *ObjectNodeRight(_Pnode);
        }

        std.ObjectTreeBase2._Node* node = _Pnode;
        return node;
    }

    internal static unsafe std.ObjectTreeBase2._Node* ObjectTreeMin(std.ObjectTreeBase2._Node* _Pnode)
    {
        // Descends through ObjectNodeLeft to the extreme node on that side. This stops at _Pnode
        // itself when the first child is already flagged.
        while (*ObjectNodeHeadFlag(*ObjectNodeLeft(_Pnode)) == 0)
        {
            _Pnode = *ObjectNodeLeft(_Pnode);
        }

        std.ObjectTreeBase2._Node* node = _Pnode;
        return node;
    }

    internal static unsafe uint ObjectAllocatorMaxSize(std.ObjectAllocator* self)
    {
        // The constant is positive, so the first branch is always taken and the fallback of 1 is
        // never returned.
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

    internal static unsafe std.ObjectTreeBase2._Node* AllocateObjectNodes(std.ObjectNodeAllocator* self, uint _Count)
    {
        // The requested count is passed on to AllocateObjectNodeMemory with a second argument of
        // 0.
        std.ObjectTreeBase2._Node* nodes = AllocateObjectNodeMemory(_Count, 0);
        return nodes;
    }

    internal static unsafe void DestroyObjectNode(std.ObjectNodeAllocator* self, std.ObjectTreeBase2._Node* _Ptr)
    {
        DestroyObjectNodeInPlace(_Ptr);
    }

    internal static unsafe uint PairAllocatorMaxSize(std.PairAllocator* self)
    {
        // The pair allocator has its own positive constant limit, so this function always returns
        // it as well.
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

    internal static unsafe std.PairTreeBase2._Node* AllocatePairNodes(std.PairNodeAllocator* self, uint _Count)
    {
        // The requested count goes straight to AllocatePairNodeMemory, with the same second
        // argument of 0 as object nodes.
        std.PairTreeBase2._Node* nodes = AllocatePairNodeMemory(_Count, 0);
        return nodes;
    }

    internal static unsafe uint DeviceVectorMaxSize(std.DeviceVector* self)
    {
        // The device vector's limit is delegated to its allocator at offset 4.
        uint maxSize = DeviceAllocatorMaxSize((std.DeviceAllocator*)((nint)self + 4));
        return maxSize;
    }

    internal static unsafe void DeallocateDevices(std.DeviceAllocator* self, Device** _Ptr, uint count)
    {
        // Frees the pointer array with one delete. The count is not used.
        delete(_Ptr);
    }

    internal static unsafe Device** AllocateDevices(std.DeviceAllocator* self, uint _Count)
    {
        // Allocates storage for _Count device pointers through AllocateDeviceMemory.
        Device** devices = AllocateDeviceMemory(_Count, 0);
        return devices;
    }

    internal static unsafe std.DeviceVectorIterator* AdvanceDeviceVectorIterator(std.DeviceVectorIterator* self, int _Off)
    {
        // Moves by _Off elements using the const-iterator logic and returns self, so the result
        // can be used in an expression.
        AdvanceDeviceVectorConstIterator((std.DeviceVectorConstIterator*)self, _Off);
        std.DeviceVectorIterator* result = self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DeviceVectorIteratorEqual(std.DeviceVectorConstIterator* self, std.DeviceVectorConstIterator* _Right)
    {
        DeviceVectorIteratorCompat(self, _Right);
        // After the compatibility check, equality is a comparison of the stored pointer values at
        // offset 8.
        return *(int*)((nint)self + 8) == *(int*)((nint)_Right + 8);
    }

    internal static unsafe std.IteratorC* ConstructIteratorC(std.IteratorC* self)
    {
        // Construction of this iterator reduces to initialising the shared iterator base through
        // ConstructIteratorBaseC.
        ConstructIteratorBaseC((std.IteratorBaseC*)self);
        return self;
    }

    internal static unsafe std.IteratorBaseC* ConstructIteratorBaseC(std.IteratorBaseC* self)
    {
        ConstructIteratorBase((std._Iterator_base*)self);
        return self;
    }

    internal static unsafe void ConstructObjectNodePointer(std.ObjectNodePointerAllocator* self, std.ObjectTreeBase2._Node** _Ptr, std.ObjectTreeBase2._Node** _Val)
    {
        // Stores a copy of the node pointer *_Val into the slot _Ptr through an in-place
        // construction helper.
        ConstructObjectNodePointerInPlace(_Ptr, _Val);
    }

    internal static unsafe void ConstructPairNodePointer(std.PairNodePointerAllocator* self, std.PairTreeBase2._Node** _Ptr, std.PairTreeBase2._Node** _Val)
    {
        ConstructPairNodePointerInPlace(_Ptr, _Val);
    }

    internal static unsafe uint DeviceAllocatorMaxSize(std.DeviceAllocator* self)
    {
        // A positive constant, so the limit returned for device pointers is always this value.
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

    internal static unsafe std.ObjectTreeBase* ConstructObjectTreeBase(std.ObjectTreeBase* self, std.ObjectAllocator* allocator)
    {
        // Only the container base part is initialised. The allocator argument is not read.
        ConstructContainerBase((std._Container_base_secure*)self);
        return self;
    }

    internal static unsafe std.PairTreeBase* ConstructPairTreeBase(std.PairTreeBase* self, std.PairAllocator* allocator)
    {
        ConstructContainerBase((std._Container_base_secure*)self);
        return self;
    }

    /// <summary>
    /// Empty body: pair nodes need no per-node teardown before their memory is freed.
    /// </summary>
    internal static unsafe void DestroyPairNodeInPlace(std.PairTreeBase2._Node* _Ptr)
    {
    }

    internal static unsafe void DestroyObjectNodePointerInPlace(std.ObjectTreeBase2._Node** _Ptr)
    {
    }

    internal static unsafe void DestroyPairNodePointerInPlace(std.PairTreeBase2._Node** _Ptr)
    {
    }

    internal static unsafe Device** DeviceVectorUmove(std.DeviceVector* self, Device** _First, Device** _Last, Device** _Ptr)
    {
        // Moving pointers is the same as copying them, so the move goes through DeviceUninitCopy
        // and returns the end of the written range.
        Device** end = DeviceUninitMove(_First, _Last, _Ptr, (std.DeviceAllocator*)((nint)self + 4), default, default);
        return end;
    }

    /// <summary>
    /// These converting constructors have no allocator state to copy from other and return self.
    /// </summary>
    internal static unsafe std.ObjectNodePointerAllocator* ConstructObjectNodePointerAllocator(std.ObjectNodePointerAllocator* self, std.ObjectAllocator* other)
    {
        return self;
    }

    internal static unsafe void DestroyObjectNodeInPlace(std.ObjectTreeBase2._Node* _Ptr)
    {
        // Flags 0 means the value is destroyed but the node's memory stays allocated, so freeing
        // is left to DeallocateObjectNode.
        DeleteObjectNode(_Ptr, 0u);
    }

    internal static unsafe std.PairNodePointerAllocator* ConstructPairNodePointerAllocator(std.PairNodePointerAllocator* self, std.PairAllocator* other)
    {
        return self;
    }

    internal static unsafe std.ObjectNodeAllocator* ConstructObjectNodeAllocator(std.ObjectNodeAllocator* self, std.ObjectAllocator* other)
    {
        return self;
    }

    internal static unsafe void ConstructObjectNodePointerInPlace(std.ObjectTreeBase2._Node** _Ptr, std.ObjectTreeBase2._Node** _Val)
    {
        void* place = (void*)_Ptr;
        // The 4-byte slot is constructed in place at _Ptr. The null check guards the returned
        // address before the node pointer is copied into it.
        std.ObjectTreeBase2._Node** created = (std.ObjectTreeBase2._Node**)@new(4u, place);
        if (created != null)
        {
            *created = *_Val;
        }
    }

    internal static unsafe std.PairNodeAllocator* ConstructPairNodeAllocator(std.PairNodeAllocator* self, std.PairAllocator* other)
    {
        return self;
    }

    internal static unsafe void ConstructPairNodePointerInPlace(std.PairTreeBase2._Node** _Ptr, std.PairTreeBase2._Node** _Val)
    {
        void* place = (void*)_Ptr;
        // Same placement construction for the pair tree: a 4-byte slot at _Ptr receives a copy of
        // *_Val when the returned address is non-null.
        std.PairTreeBase2._Node** created = (std.PairTreeBase2._Node**)@new(4u, place);
        if (created != null)
        {
            *created = *_Val;
        }
    }

    internal static unsafe void* DeleteObjectNode(std.ObjectTreeBase2._Node* self, uint flags)
    {
        // The value at offset 12 is destroyed first. Bit 0 of flags then decides whether the
        // node's memory is freed too. With flags 0 the memory stays allocated, and the address is
        // returned either way.
        DestroyObjectNodeValue(self);
        if ((flags & 1u) != 0u)
        {
            delete(self);
        }

        return self;
    }

    internal static unsafe void DestroyObjectNodeValue(std.ObjectTreeBase2._Node* self)
    {
        DestroyObjectValue((std.ObjectValue*)((nint)self + 12));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairKeyLessFunctor(std.PairKeyLess* self, std.PairKey* _Left, std.PairKey* _Right)
    {
        // The comparison object has no state, so the call forwards straight to PairKeyLess.
        bool less = PairKeyLess(_Left, _Right);
        return less;
    }

    /// <summary>
    /// Tag helpers like this only return the tag they were given, for category-based overload
    /// selection.
    /// </summary>
    internal static unsafe std.bidirectional_iterator_tag* ObjectTreeIteratorCategory(std.bidirectional_iterator_tag* self, std.ObjectTree.iterator* iterator)
    {
        std.bidirectional_iterator_tag* result = self;
        return result;
    }

    internal static unsafe Device** DeviceCheckedBase(Device*** _It)
    {
        std._Unchanged_checked_iterator_base_type_tag tag = default;
        // Unwrapping a plain pointer iterator gives the pointer itself. The default tag selects
        // the overload that reads *_It.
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

    internal static unsafe void DeviceUninitFill(Device** _First, uint _Count, Device** _Val, std.DeviceAllocator* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
    {
        // Uninitialised filling of pointer slots is a plain fill, so only the count, value and
        // range tag are passed on.
        DeviceFillN(_First, _Count, _Val, rangeTag);
    }

    /// <summary>
    /// Empty body: destroying a range of raw device pointers requires no work.
    /// </summary>
    internal static unsafe void DestroyDeviceRange(Device** _First, Device** _Last, std.DeviceAllocator* _Al, std._Scalar_ptr_iterator_tag pointerTag)
    {
    }

    internal static unsafe std._Undefined_move_tag DeviceMoveCategory(Device*** iterator)
    {
        std._Undefined_move_tag tag = default;
        return tag;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PairKeyLess(std.PairKey* _Left, std.PairKey* _Right)
    {
        // Lexicographic order on two ints: the first is compared unsigned, the second signed.
        // (1,5) vs (2,0) is true on the first field. For (3,1) vs (3,4), 3 < 3 fails but 3 ≥ 3
        // holds, so 1 < 4 decides and the result is true. For (4,0) vs (3,9), both first-field
        // tests fail and the result is false.
        bool less = (uint)(*(int*)_Left) < (uint)(*(int*)_Right)
            || ((uint)(*(int*)_Right) >= (uint)(*(int*)_Left) && *(int*)((nint)_Left + 4) < *(int*)((nint)_Right + 4));
        return less;
    }

    internal static unsafe Device** DeviceCheckedBase(Device*** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        Device** baseIterator = *_It;
        return baseIterator;
    }

    internal static unsafe Device** DeviceUninitMove(Device** _First, Device** _Last, Device** _Dest, std.DeviceAllocator* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
    {
        // Moving raw pointers is handled as copying them into the uninitialised destination.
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
        // Copies the 4-byte pointer held in *_Val, not _Val itself, into each slot. With _Count 3
        // it writes _First[0], [1] and [2]. A count of 0 writes nothing.
        while (0u < _Count)
        {
            *(int*)_First = *(int*)_Val;
            _Count--;
            _First = (Device**)((nint)_First + 4);
        }
    }

    /// <summary>
    /// Windows Forms requires a single-threaded apartment on the UI thread, which STAThread
    /// provides.
    /// </summary>
    [STAThread]
    internal static int Main(string[] args)
    {
        int result = 0;
        Application.EnableVisualStyles();
        // Visual styles and the text-rendering default are set before any window is created.
        // SetCompatibleTextRenderingDefault throws if a window already exists.
        Application.SetCompatibleTextRenderingDefault(defaultValue: false);
        // Run blocks until Form1 closes, so the method always returns 0 after the window is gone.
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
        // The port is closed while the object is certainly still allocated. Only after that may
        // bit 0 of flags free the memory.
        ClosePort(self);
        if ((flags & 1u) != 0u)
        {
            delete(self);
        }

        return self;
    }

    /// <summary>
    /// Number of thrusters.
    /// </summary>
    /// <param name="self">ROV interface object</param>
    /// <returns></returns>
    internal static unsafe int GetThrusterCount(ROVInterface* self)
    {
        // The thruster vector's element count is narrowed from uint to int for the id comparisons
        // in the setters and getters.
        int count = (int)ThrusterVectorSize((std.ThrusterVector*)((nint)self + 96));
        return count;
    }

    /// <summary>
    /// Number of lights.
    /// </summary>
    /// <param name="self">ROV interface object</param>
    /// <returns></returns>
    internal static unsafe int GetLightCount(ROVInterface* self)
    {
        // The light vector sits at offset 116, 20 bytes after the thruster vector at 96.
        int count = (int)LightVectorSize((std.LightVector*)((nint)self + 116));
        return count;
    }

    internal static unsafe int GetSwitchCount(ROVInterface* self)
    {
        // No switches are reported, so any caller that loops over switch ids sees none.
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
        // Negative ids fail the first test before the size comparison. With 4 thrusters, id 3 is
        // accepted and id 4 is dropped. ThrusterVectorAt returns a slot, and dereferencing it
        // gives the thruster pointer that is updated.
        if (thrusterID >= 0 && thrusterID < GetThrusterCount(self))
        {
            ThrusterSetSpeed(*ThrusterVectorAt((std.ThrusterVector*)((nint)self + 96), (uint)thrusterID), speed);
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
        // Same guard as for thrusters, applied to the light count. An accepted id reads the light
        // pointer from its slot and passes the power to LightSetPower.
        if (lightID >= 0 && lightID < GetLightCount(self))
        {
            LightSetPower(*LightVectorAt((std.LightVector*)((nint)self + 116), (uint)lightID), power);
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
        if (thrusterID >= 0 && thrusterID < GetThrusterCount(self))
        {
            // In-range ids read from the thruster pointer in the vector. An unknown id returns 0,
            // the same value as a thruster really set to 0.
            speed = ThrusterGetSpeed(*ThrusterVectorAt((std.ThrusterVector*)((nint)self + 96), (uint)thrusterID));
        }
        else
        {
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
        if (lightID >= 0 && lightID < GetLightCount(self))
        {
            // Out-of-range light ids return 0, which cannot be told apart from a light whose power
            // is 0.
            power = LightGetPower(*LightVectorAt((std.LightVector*)((nint)self + 116), (uint)lightID));
        }
        else
        {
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
        // Each device kind returns its own fixed code: sensor, control, thruster and light each
        // use a different constant.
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
        // A control starts with its bound-device part, so destroying it forwards the same pointer
        // after a cast.
        DestroyBoundDevice((BotInterface.BoundDevice*)self);
    }

    internal static unsafe sbyte ThrusterTypeCode(ROVInterface.Thruster* self)
    {
        sbyte code = 84;
        return code;
    }

    internal static unsafe void ThrusterHandleInput(ROVInterface.Thruster* self, int id, int data)
    {
        // Ids 0 and 1 nudge the speed by ±5 only when data is non-zero. Id 2 sets the speed to
        // data directly. Any other id is ignored.
        switch (id)
        {
            case 0:
                if (data != 0)
                {
                    // The sum is cast back to short and wraps on overflow. For example, 32765 + 5
                    // becomes −32766.
                    ThrusterSetSpeed(self, (short)(ThrusterGetSpeed(self) + 5));
                }
                break;
            case 1:
                if (data != 0)
                {
                    ThrusterSetSpeed(self, (short)(ThrusterGetSpeed(self) - 5));
                }
                break;
            case 2:
                // data is truncated to 16 bits, so 70000 becomes 4464 (70000 − 65536).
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

    internal static unsafe uint ThrusterVectorSize(std.ThrusterVector* self)
    {
        // Thruster count is the span from first to last divided by 4. A 16-byte span gives 4
        // thrusters.
        uint size = (uint)(*(int*)((nint)self + 12) - *(int*)((nint)self + 8) >> 2);
        return size;
    }

    internal static unsafe uint LightVectorSize(std.LightVector* self)
    {
        uint size = (uint)(*(int*)((nint)self + 12) - *(int*)((nint)self + 8) >> 2);
        return size;
    }

    internal static unsafe void ReleaseVectorBase(std.VectorBase* self)
    {
        // Releasing the vector base goes through ReleaseContainerBase, which ends in
        // DestroyContainerBase.
        ReleaseContainerBase((std.ContainerBase*)self);
    }

    internal static unsafe void DestroyIteratorD(std.IteratorD* self)
    {
        // Destruction cascades down the cast chain to the shared iterator base: D goes through
        // base D, core D and root D, and E takes the same path.
        DestroyIteratorBaseD((std.IteratorBaseD*)self);
    }

    internal static unsafe void DestroyIteratorBaseD(std.IteratorBaseD* self)
    {
        DestroyIteratorCoreD((std.IteratorCoreD*)self);
    }

    internal static unsafe void DestroyIteratorF(std.IteratorF* self)
    {
        DestroyIteratorBase((std._Iterator_base*)self);
    }

    internal static unsafe void DestroyIteratorE(std.IteratorE* self)
    {
        DestroyIteratorBaseE((std.IteratorBaseE*)self);
    }

    internal static unsafe void DestroyIteratorBaseE(std.IteratorBaseE* self)
    {
        DestroyIteratorCoreE((std.IteratorCoreE*)self);
    }

    [SpecialName]
    internal static unsafe std.IteratorCoreD* AssignIteratorCoreD(std.IteratorCoreD* self, std.IteratorCoreD* other)
    {
        // Assignment is passed down through the root level to AssignIteratorBase, and each level
        // returns self for chaining.
        AssignIteratorRootD((std.IteratorRootD*)self, (std.IteratorRootD*)other);
        return self;
    }

    internal static unsafe void DestroyIteratorCoreD(std.IteratorCoreD* self)
    {
        DestroyIteratorRootD((std.IteratorRootD*)self);
    }

    [SpecialName]
    internal static unsafe std.IteratorCoreE* AssignIteratorCoreE(std.IteratorCoreE* self, std.IteratorCoreE* other)
    {
        AssignIteratorRootE((std.IteratorRootE*)self, (std.IteratorRootE*)other);
        return self;
    }

    internal static unsafe void DestroyIteratorCoreE(std.IteratorCoreE* self)
    {
        DestroyIteratorRootE((std.IteratorRootE*)self);
    }

    [SpecialName]
    internal static unsafe std.IteratorRootD* AssignIteratorRootD(std.IteratorRootD* self, std.IteratorRootD* other)
    {
        AssignIteratorBase((std._Iterator_base*)self, (std._Iterator_base*)other);
        return self;
    }

    internal static unsafe void DestroyIteratorRootD(std.IteratorRootD* self)
    {
        DestroyIteratorBase((std._Iterator_base*)self);
    }

    [SpecialName]
    internal static unsafe std.IteratorRootE* AssignIteratorRootE(std.IteratorRootE* self, std.IteratorRootE* other)
    {
        AssignIteratorBase((std._Iterator_base*)self, (std._Iterator_base*)other);
        return self;
    }

    internal static unsafe void DestroyIteratorRootE(std.IteratorRootE* self)
    {
        DestroyIteratorBase((std._Iterator_base*)self);
    }

    internal static unsafe uint ThrusterVectorCapacity(std.ThrusterVector* self)
    {
        int count;
        // Uses the same rule as the device vector: no storage means capacity 0, otherwise (end −
        // first) >> 2.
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

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ThrusterVectorBuy(std.ThrusterVector* self, uint _Capacity)
    {
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        bool bought;
        // A zero request leaves the pointers null and returns false without calling the allocator.
        // The three pointers are zeroed first, so the vector is empty unless allocation succeeds.
        // A capacity of 5 would set end to first + 20 bytes.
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
                *(ROVInterface.Thruster***)((nint)self + 8) = AllocateThrusters((std.ThrusterAllocator*)((nint)self + 4), _Capacity);
                *(int*)((nint)self + 12) = *(int*)((nint)self + 8);
                *(int*)((nint)self + 16) = *(int*)((nint)self + 8) + (int)_Capacity * 4;
            }

            // True is reported even when the size check took the ThrusterVectorTooLong branch.
            bought = true;
        }

        return bought;
    }

    internal static unsafe void ThrusterVectorTidy(std.ThrusterVector* self)
    {
        // Storage is released only when first is non-null. Iterators are orphaned before the
        // elements go away, and the capacity passed to the deallocator is (end − first) >> 2.
        if (*(int*)((nint)self + 8) != 0)
        {
            OrphanAllIterators((std._Container_base_secure*)self);
            ThrusterVectorDestroyRange(self, *(ROVInterface.Thruster***)((nint)self + 8), *(ROVInterface.Thruster***)((nint)self + 12));
            // Zeroing the three pointers after this means a repeated call finds first null and
            // only writes zeros again.
            DeallocateThrusters((std.ThrusterAllocator*)((nint)self + 4), *(ROVInterface.Thruster***)((nint)self + 8), (uint)(*(int*)((nint)self + 16) - *(int*)((nint)self + 8) >> 2));
        }

        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
    }

    internal static unsafe ROVInterface.Thruster** ThrusterVectorUfill(std.ThrusterVector* self, ROVInterface.Thruster** _Ptr, uint _Count, ROVInterface.Thruster** _Val)
    {
        // Fills _Count slots with the thruster pointer in *_Val and returns _Ptr + _Count × 4. For
        // example, 2 slots give _Ptr + 8.
        ThrusterUninitFill(_Ptr, _Count, _Val, (std.ThrusterAllocator*)((nint)self + 4));
        ROVInterface.Thruster** end = (ROVInterface.Thruster**)((nint)_Ptr + (int)(_Count * 4u));
        return end;
    }

    internal static unsafe void ReleaseContainerBase(std.ContainerBase* self)
    {
        // Releasing the container base is a forward to DestroyContainerBase on the same pointer.
        DestroyContainerBase((std._Container_base_secure*)self);
    }

    /// <summary>
    /// The thruster allocator carries no state, so both construction and assignment return self.
    /// </summary>
    internal static unsafe std.ThrusterAllocator* ConstructThrusterAllocator(std.ThrusterAllocator* self)
    {
        return self;
    }

    [SpecialName]
    internal static unsafe std.ThrusterAllocator* AssignThrusterAllocator(std.ThrusterAllocator* self, std.ThrusterAllocator* other)
    {
        return self;
    }

    internal static unsafe uint LightVectorCapacity(std.LightVector* self)
    {
        int count;
        // A null first pointer gives 0. Otherwise the capacity is the byte span from first to end
        // divided by 4.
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
    internal static unsafe bool LightVectorBuy(std.LightVector* self, uint _Capacity)
    {
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        bool result;
        // A zero request returns false with all three pointers still zero. A request of 3 would
        // set end to first + 12 bytes.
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
                *(ROVInterface.Light***)((nint)self + 8) = AllocateLights((std.LightAllocator*)((nint)self + 4), _Capacity);
                *(int*)((nint)self + 12) = *(int*)((nint)self + 8);
                *(int*)((nint)self + 16) = *(int*)((nint)self + 8) + (int)_Capacity * 4;
            }
            // result is set to true after either branch of the size check.
            result = true;
        }
        return result;
    }
}
