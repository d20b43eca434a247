using System;
using System.Collections;

namespace SilverSharp
{
    /// <summary>
    /// Collection class used to iterate through the selection set
    /// </summary>
    public partial class PrimGroupEnumerator : IEnumerator
    {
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
        /// Reset the enumerator
        /// </summary>
        public virtual unsafe void Reset()
        {
            prim_now = null;
        }

        /// <summary>
        /// Get current enumerator item
        /// </summary>
        public virtual unsafe object Current
        {
            get
            {
                if (this.prim_now != default(sdc.sdc_PRIM_NODE*))
                    return PRIM_NODE.FromPrim(this.prim_now);
                throw new System.InvalidOperationException();
            }
        }
    }
}
