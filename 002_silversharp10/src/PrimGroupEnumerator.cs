using System;
using System.Collections;

namespace SilverSharp
{
    /// <summary>
    /// Collection class used to iterate through the selection set
    /// </summary>
    public partial class PrimGroupEnumerator : IEnumerator
    {
        /// <summary>
        /// The index is raised before every query, so items are asked for from 1 upward.
        /// </summary>
        private int group_item = 0;
        private unsafe sdc.sdc_PRIM_NODE* prim_now = null;

        /// <summary>
        /// Create new PrimGroupEnumerator
        /// </summary>
        internal unsafe PrimGroupEnumerator()
        {
            group_item = 0;
            prim_now = null;
        }

        /// <summary>
        /// Move to the next prim of the selection set (after the last one, or a Reset, it starts over)
        /// </summary>
        public virtual unsafe bool MoveNext()
        {
            // After the end or a Reset, numbering restarts so the next query asks for item 1
            // again.
            if (prim_now == null)
                group_item = 0;
            using (NativeString path = new NativeString(260u))
            {
                sdc.sdc_OBJECT_NODE* parent;
                // The walk ends when get_pgroup_item returns zero or get_prim returns null for the
                // path. The parent output is not used.
                prim_now = (NativeMethods.get_pgroup_item(++group_item, path) != 0) ? NativeMethods.get_prim(path, &parent) : null;
            }
            return prim_now != null;
        }

        /// <summary>
        /// Reset the enumerator
        /// </summary>
        public virtual unsafe void Reset()
        {
            // The restart happens on the next MoveNext, because a null prim_now resets the item
            // number there.
            prim_now = null;
        }

        /// <summary>
        /// Get current enumerator item
        /// </summary>
        public virtual unsafe object Current
        {
            get
            {
                if (this.prim_now != null)
                    return PRIM_NODE.FromPrim(this.prim_now);
                throw new System.InvalidOperationException();
            }
        }
    }
}
