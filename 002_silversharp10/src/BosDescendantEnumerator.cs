/*
 * Walks the subtree under a root block in depth-first order, without yielding the root itself.
 * From each node, a block with children steps down to its first child, stored at byte offset 256.
 * Any other node asks NextBosNode, bounded by the root, for the following node. Enumeration stops
 * when no next node is found.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SilverSharp
{
    public unsafe class BosDescendantEnumerator : IEnumerator
    {
        // Enumerate the children (and grandchildren) of the given block
        sdc.sdc_BOS_NODE* bos_now;
        sdc.sdc_BLOCK_NODE* root;

        public BosDescendantEnumerator(sdc.sdc_BLOCK_NODE* the_parent)
        {
            bos_now = null;
            root = the_parent;
        }
        public virtual bool MoveNext()
        {
            sdc.sdc_BLOCK_NODE* block;
            sdc.sdc_BOS_NODE* node;
            sdc.sdc_BOS_NODE* next;
            if (bos_now == null)
            {
                block = root;
                node = (sdc.sdc_BOS_NODE*)block;
                next = null;
                if (node != null)
                {
                    // The first int of a node holds flag bits, and BITS_BLOCK marks it as a block
                    // that can hold children.
                    if ((*(int*)node & (int)BosBits1.BITS_BLOCK) != 0)
                    {
                        // Offset 256 of a block holds its first child, which may be null for an
                        // empty block.
                        next = *(sdc.sdc_BOS_NODE**)((byte*)node + 256);
                    }
                    if (next == null)
                    {
                        // Leaf nodes and empty blocks fall back to NextBosNode, which receives the
                        // root so that the search is bounded by it.
                        next = NativeMethods.NextBosNode(block, node);
                    }
                }
                // The root is used only as the starting point, so the first yielded node is its
                // first child or whatever NextBosNode returns.
                bos_now = next;
            }
            else
            {
                node = bos_now;
                block = root;
                next = null;
                if ((*(int*)node & (int)BosBits1.BITS_BLOCK) != 0)
                {
                    next = *(sdc.sdc_BOS_NODE**)((byte*)node + 256);
                }
                if (next == null)
                {
                    next = NativeMethods.NextBosNode(block, node);
                }
                bos_now = next;
            }
            return bos_now != null;
        }

        public virtual void Reset()
        {
            bos_now = null;
        }

        public virtual object Current
        {
            get
            {
                if (bos_now != null)
                {
                    return BOS_NODE.FromBos(bos_now);
                }
                throw new InvalidOperationException();
            }
        }
    }
}
