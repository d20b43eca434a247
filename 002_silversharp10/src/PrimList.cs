using System;
using System.Collections;

namespace SilverSharp
{
    /// <summary>
    /// A list of prims
    /// </summary>
    public sealed class PrimList : IEnumerable
    {
        /// <summary>
        /// The tag decides how m_Data is cast back in GetEnumerator.
        /// </summary>
        private enum PrimListTypes
        {
            ObjectList = 1,
            GroupList  = 2,
            PrimList   = 3,
            CurvePointList = 4
        }

        /// <summary>
        /// Its real type depends on m_ListType. PrimList never frees it.
        /// </summary>
        private unsafe void* m_Data;
        private PrimListTypes m_ListType;

        /// <summary>
        /// Create new PrimList
        /// </summary>
        private unsafe PrimList(PrimListTypes type, void* data)
        {
            this.m_ListType = type;
            this.m_Data = data;
        }

        /// <summary>
        /// Creates a new PrimList instance using the specified start prim instance
        /// </summary>
        internal static unsafe PrimList FromFirstPrim(sdc.sdc_PRIM_NODE* first_prim)
        {
            return new PrimList(PrimListTypes.PrimList, first_prim);
        }

        internal static unsafe PrimList FromFirstPrim(uint first_prim)
        {
            // The integer is reinterpreted directly as the node address.
            return FromFirstPrim((sdc.sdc_PRIM_NODE*)first_prim);
        }

        /// <summary>
        /// Creates a new PrimList instance from the specified curve
        /// </summary>
        internal static unsafe PrimList FromCurvePoints(sdc.CURVE_NODE* pCurve)
        {
            return new PrimList(PrimListTypes.CurvePointList, pCurve);
        }

        /// <summary>
        /// Creates a new PrimList instance from the specified OBJECT_NODE instance
        /// </summary>
        public static unsafe PrimList FromChildren(OBJECT_NODE pObject)
        {
            return new PrimList(PrimListTypes.ObjectList, OBJECT_NODE.ToPointer(pObject));
        }

        /// <summary>
        /// Creates a new PrimList instance from the specified object path
        /// </summary>
        public unsafe static PrimList FromChildren(string object_path)
        {
            using (NativeString str = new NativeString(object_path))
            {
                // The node found for the path is read as an object node only after the flag test
                // below.
                sdc.sdc_OBJECT_NODE* object_node = (sdc.sdc_OBJECT_NODE*)NativeMethods.get_bos(str);

                // The first int of the node holds its flag bits. Without BITS_OBJECT the pointer
                // is dropped to null, so the list enumerates nothing instead of reading another
                // kind of node as an object.
                if ((object_node == null) || ((*((int*)object_node) & (int)BosBits1.BITS_OBJECT) == 0))
                    object_node = null;
                return new PrimList(PrimListTypes.ObjectList, object_node);
            }
        }

        /// <summary>
        /// Creates a new PrimList instance from the selected object node
        /// </summary>
        public unsafe static PrimList FromPgroup()
        {
            // No data is stored. The group enumerator queries the selection on each MoveNext, so
            // it sees the selection as it is while enumerating, not when the list was made.
            return new PrimList(PrimListTypes.GroupList, null);
        }

        /// <summary>
        /// Gets an enumerator that can iterator through prim objects of this collection
        /// </summary>
        public unsafe IEnumerator GetEnumerator()
        {
            // Every call hands out a new enumerator positioned before the first item.
            switch (this.m_ListType)
            {
                case PrimListTypes.ObjectList:
                    return new PrimChildEnumerator((sdc.sdc_OBJECT_NODE*)this.m_Data);
                case PrimListTypes.GroupList:
                    return new PrimGroupEnumerator();
                case PrimListTypes.PrimList:
                    return new PrimChildEnumerator((sdc.sdc_PRIM_NODE*)this.m_Data);
                case PrimListTypes.CurvePointList:
                    return new CurvePointEnumerator((sdc.CURVE_NODE*)this.m_Data);
            }
            // Reached only if m_ListType holds a value outside the four members.
            throw new System.InvalidOperationException("Unknown list type used in PrimList construction");
        }

    }
}
