using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace SilverSharp
{
    /// <summary>
    /// A collection type that can be used to iterate through the points that a curve consists of 
    /// (control points for B-curves and s-points for S-curves)
    /// </summary>
    public class CurvePointEnumerator : IEnumerator
    {
        private unsafe sdc.sdc_PRIM_NODE* m_point_now;
        private unsafe sdc.sdc_PRIM_NODE* m_first_point;

        /// <summary>
        /// Create new CurvePointEnumerator
        /// </summary>
        internal unsafe CurvePointEnumerator(sdc.CURVE_NODE* pCurve)
        {
            m_point_now = null;
            // A null curve leaves m_first_point null, so MoveNext is always false.
            m_first_point = (pCurve == null) ? null : pCurve->first_point;
        }

        /// <summary>
        /// Try to move in the enumeration process
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool MoveNext()
        {
            if (this.m_first_point != null)
            {
                // A null m_point_now means either before the first point or after the last.
                if (this.m_point_now == null)
                    this.m_point_now = this.m_first_point;
                else
                {
                    // move to the next point
                    sdc.sdc_PRIM_NODE* next_point = ((sdc.CURVE_POINT*)m_point_now)->next_node;
                    m_point_now = next_point;
                    // The points form a ring, and arriving back at the first one ends the walk.
                    // With points A, B, C, the calls yield A, B, C and then false. A further call
                    // starts again at A.
                    if (next_point == m_first_point)
                        m_point_now = null;
                }
            }
            return (this.m_point_now != null);
        }

        /// <summary>
        /// Reset the enumerator
        /// </summary>
        public virtual unsafe void Reset()
        {
            m_point_now = null;
        }

        /// <summary>
        /// Current point in the enumeration process
        /// </summary>
        public virtual unsafe object Current
        {
            get
            {
                if (this.m_point_now != null)
                    return PRIM_NODE.FromPrim(this.m_point_now);
                throw new System.InvalidOperationException();
            }
        }
    }
}
