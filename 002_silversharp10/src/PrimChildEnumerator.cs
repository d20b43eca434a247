using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace SilverSharp
{
    /// <summary>
    /// A collection type that can be used to iterate through the child nodes of a composite prim (polygon, round or arc)
    /// </summary>
    public class PrimChildEnumerator : IEnumerator
    {
        /// <summary>
        /// A null prim_now means the walk has not started yet, was reset, or has run past the last
        /// node.
        /// </summary>
        private unsafe sdc.sdc_PRIM_NODE* prim_now;
        private unsafe sdc.sdc_PRIM_NODE* prim_next;
        private unsafe sdc.sdc_PRIM_NODE* first_prim;

        /// <summary>
        /// Create new PrimChildEnumerator instance
        /// </summary>
        internal unsafe PrimChildEnumerator(sdc.sdc_PRIM_NODE* pFirstPrim)
        {
            this.prim_next = null;
            this.prim_now = null;
            this.first_prim = pFirstPrim;
        }

        /// <summary>
        /// Create new PrimChildEnumerator instance
        /// </summary>
        internal unsafe PrimChildEnumerator(sdc.sdc_OBJECT_NODE* pObject)
        {
            this.prim_next = null;
            this.prim_now = null;
            // A null object gives an empty enumeration instead of throwing.
            this.first_prim = (pObject == null) ? null : pObject->first_node;
        }

        /// <summary>
        /// Try to move in the enumerator
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool MoveNext()
        {
            // With no first prim, prim_now stays null, so MoveNext keeps returning false.
            if (first_prim != null)
            {
                // A null prim_now restarts at first_prim. So calling MoveNext again after it
                // returned false begins the chain a second time.
                this.prim_now = (prim_now == null) ? this.first_prim : this.prim_next;
                // The next link is read now, while prim_now is known valid; the following MoveNext
                // steps to this saved value.
                this.prim_next = (prim_now == null) ? null :
                                  prim_now->next_node;
            }
            return (prim_now != null);
        }

        /// <summary>
        /// Reset the enumerator
        /// </summary>
        public virtual unsafe void Reset()
        {
            // first_prim is kept, so the next MoveNext starts over from it.
            prim_next = null;
            prim_now = null;
        }

        /// <summary>
        /// Current enumeration item
        /// </summary>
        public virtual unsafe object Current
        {
            get
            {
                // Reading Current before the first MoveNext, after a false result or after Reset
                // throws.
                if (this.prim_now != null)
                    return PRIM_NODE.FromPrim(this.prim_now);
                throw new System.InvalidOperationException();
            }
        }
    }
}
