/*
 * Walks upward from a starting BOS node, yielding each enclosing block in turn until a null parent
 * pointer ends the chain. Each node's parent pointer is read from byte offset 252, and blocks are
 * read with that same layout. The starting node itself is never yielded. Current wraps each block
 * through BOS_NODE.FromBos.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SilverSharp
{
    public unsafe class BosAncestorEnumerator : IEnumerator
    {
        // Enumerate the parent (and grandparent) of the given BOS_NODE
        sdc.sdc_BLOCK_NODE* ancestor_now;
        sdc.sdc_BOS_NODE* original_bos;

        public BosAncestorEnumerator(sdc.sdc_BOS_NODE* the_bos)
        {
            ancestor_now = null;
            original_bos = the_bos;
        }
        public virtual bool MoveNext()
        {
            sdc.sdc_BLOCK_NODE* parent;
            sdc.sdc_BOS_NODE* node;
            // A null cursor means no step has been taken yet, so the first step reads the starting
            // node's own parent; if the starting node is null, enumeration ends at once.
            if (ancestor_now == null)
            {
                node = original_bos;
                if (node != null)
                {
                    parent = *(sdc.sdc_BLOCK_NODE**)((byte*)node + 252);
                }
                else
                {
                    parent = null;
                }
                ancestor_now = parent;
            }
            else
            {
                // Later steps read the parent pointer from the current block at the same offset
                // 252.
                ancestor_now = *(sdc.sdc_BLOCK_NODE**)((byte*)ancestor_now + 252);
            }
            return ancestor_now != null;
        }

        public virtual void Reset()
        {
            ancestor_now = null;
        }

        public virtual object Current
        {
            get
            {
                if (ancestor_now != null)
                {
                    // The block pointer is cast to a BOS node pointer so that FromBos can wrap it.
                    return BOS_NODE.FromBos(((sdc.sdc_BOS_NODE*)ancestor_now));
                }
                throw new InvalidOperationException();
            }
        }
    }
}
