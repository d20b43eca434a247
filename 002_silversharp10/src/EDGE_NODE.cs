/*
 * Provides read-only managed views over a native object's geometry: its edges, its vertices, and
 * the texture and surface records tied to it. EdgeList and VertexList hold an object pointer and
 * create enumerators that count through positions instead of following links. Edges are addressed
 * by a 1-based index that EDGE_NODE resolves through NativeMethods.GetEdge, and vertices through
 * NativeMethods.xyz_of_vertex, also with 1-based indices. VertexEnumerator counts internally from
 * 0 and adds 1 before each lookup. The path-based FromObject factories resolve a node with get_bos
 * and accept it only when its hdr carries the object-node bit; otherwise they return a list over a
 * null pointer. Such a list enumerates as empty, but its Count throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SilverSharp
{
    public class EDGE_NODE
    {
        /// <summary>
        /// Edge record looked up once in the constructor; properties read it directly.
        /// </summary>
        unsafe sdc.EDGE_NODE* pEdge;
        /// <summary>
        /// Owning object, kept alongside the edge so ThrowIfNull can check both pointers.
        /// </summary>
        unsafe sdc.sdc_OBJECT_NODE* pObj;
        /// <summary>
        /// The 1-based index this edge was fetched with.
        /// </summary>
        public readonly uint EdgeNumber;
        unsafe internal EDGE_NODE(sdc.sdc_OBJECT_NODE* obj, int edge_number)
        {
   
            // The object is checked before GetEdge is called, because the error message below
            // dereferences obj to report its edge count.
            if (obj == null)
                throw new NullReferenceException();
            pObj = obj;
            sdc.EDGE_NODE* edge_node = NativeMethods.GetEdge(obj, edge_number);
          
            pEdge = edge_node;
            // A null result from GetEdge is reported as an index out of range; for an object with
            // 4 edges the text reads index outside [1-4].
            if (edge_node == null)
                throw new ArgumentOutOfRangeException(string.Format("EDGE_NODE(index={0}): index outside [1-{1}] range",edge_number,obj->n_edges));

            EdgeNumber = (uint)edge_number;
        }

        /// <summary>
        /// Every property calls this before dereferencing; it throws NullReferenceException if
        /// either the edge pointer or the object pointer is null.
        /// </summary>
        internal unsafe void ThrowIfNull()
        {
            if (pEdge == null)
                throw new NullReferenceException();
            if (pObj == null)
                throw new NullReferenceException();
        }
        unsafe public WidthStyle edge_width_style
        {
            get
            {
                ThrowIfNull();
                return new WidthStyle((uint)pEdge->w);
            }
        }
        /// <summary>
        /// Returns the native ind1 field exactly as stored, with no conversion.
        /// </summary>
        unsafe public uint pt1
        {
            get
            {
                ThrowIfNull();
                return pEdge->ind1;
            }
        }

        /// <summary>
        /// Returns the native ind2 field exactly as stored, with no conversion.
        /// </summary>
        unsafe public uint pt2
        {
            get
            {
                ThrowIfNull();
                return pEdge->ind2;
            }
        }

        unsafe public SS_RGB edge_rgb
        {
            get
            {
                ThrowIfNull();
                return new SS_RGB(pEdge->rgb);
            }
        }
        /// <summary>
        /// The native refs field, cast to unsigned.
        /// </summary>
        unsafe public uint refs
        {
            get
            {
                ThrowIfNull();
                return (uint)(pEdge->refs);
            }
        }
    }

    public class EdgeEnumerator : IEnumerator
    {
        /// <summary>
        /// 0 means positioned before the first edge; valid positions are 1 through n_edges, which
        /// matches the index EDGE_NODE expects.
        /// </summary>
        int m_edge_now;
        unsafe sdc.sdc_OBJECT_NODE* m_obj;

        unsafe internal EdgeEnumerator(sdc.sdc_OBJECT_NODE* obj)
        {
            m_obj = obj;
            m_edge_now = 0;
        }
        #region IEnumerator Members

        /// <summary>
        /// Both branches advance the position by one: with n_edges 3 the calls return true at
        /// positions 1, 2 and 3, then false at 4 and beyond. A null object always returns false.
        /// </summary>
        unsafe public virtual bool MoveNext()
        {
            int idx;

            if (m_edge_now == 0)
                m_edge_now = 1;
            else
                m_edge_now++;

            if (m_obj != null)
            {
                idx = m_edge_now;
                if (idx > 0 && idx <= m_obj->n_edges)
                    return true;
            }
            return false;
        }

        public virtual void Reset()
        {
            m_edge_now = 0;
        }

        unsafe public virtual object Current
        {
            get
            {

                // Each read builds a new EDGE_NODE, which calls GetEdge again for the current
                // position; outside 1 through n_edges, or with no object, it throws
                // InvalidOperationException.
                if (m_obj != null)
                {
                    int idx = m_edge_now;

                    if (idx > 0 && idx <= m_obj->n_edges)
                    {
                        return new EDGE_NODE(m_obj, idx);
                    }
                    else
                        throw new InvalidOperationException();
                }
                throw new InvalidOperationException();
            }
        }

        #endregion
    }

    public sealed class EdgeList : IEnumerable
    {
        /// <summary>
        /// Null when FromObject(string) found no object node, or when it was built from a null
        /// pointer.
        /// </summary>
        unsafe sdc.sdc_OBJECT_NODE* m_Object;

        unsafe internal EdgeList(sdc.sdc_OBJECT_NODE* obj)
        {
            m_Object = obj;
        }

        /// <summary>
        /// The index is 1-based and is passed straight to EDGE_NODE, so a bad index throws
        /// ArgumentOutOfRangeException and a list with no object throws NullReferenceException.
        /// </summary>
        public unsafe EDGE_NODE this[int index]
        {
            get
            {
                return new EDGE_NODE(m_Object, index);
            }
        }

        /// <summary>
        /// Unlike enumeration, which just yields nothing, Count throws when the list has no object.
        /// </summary>
        public unsafe uint Count
        {
            get
            {
                if (m_Object != null)
                    return (uint)m_Object->n_edges;

                throw new NullReferenceException();
            }
        }

        /// <summary>
        /// The path is marshalled into a NativeString, which is disposed after the lookup; the list
        /// keeps only the native pointer. Anything that is not found, or lacks the SDC_OBJECT_NODE
        /// bit, gives an empty list.
        /// </summary>
        public static unsafe EdgeList FromObject(string obj_path)
        {
            using (NativeString ns = new NativeString(obj_path))
            {
                sdc.sdc_OBJECT_NODE* obj = (sdc.sdc_OBJECT_NODE*)NativeMethods.get_bos(ns);

                if (obj != null && ((obj->hdr & (short)sdc.BOS_NODE_TYPE.SDC_OBJECT_NODE) != 0))
                    return new EdgeList(obj);

                return new EdgeList(null);
            }
        }

        /// <summary>
        /// Passes the object's pointer through without the type check made by the path overload.
        /// </summary>
        public static unsafe EdgeList FromObject(OBJECT_NODE obj)
        {
            return new EdgeList(OBJECT_NODE.ToPointer(obj));
        }
        #region IEnumerable Members

        unsafe public IEnumerator GetEnumerator()
        {
            return new EdgeEnumerator(m_Object);
        }

        #endregion
    }

    public class VertexEnumerator : IEnumerator
    {
        /// <summary>
        /// -1 means positioned before the first vertex; the counter is 0-based, while lookups are
        /// 1-based.
        /// </summary>
        int m_vertex_now;
        unsafe sdc.sdc_OBJECT_NODE* m_obj;

        unsafe internal VertexEnumerator(sdc.sdc_OBJECT_NODE* obj)
        {
            m_obj = obj;
            m_vertex_now = -1;
        }
        #region IEnumerator Members

        /// <summary>
        /// With n_vertices 3, the calls return true at positions 0, 1 and 2, then false at 3 and
        /// beyond.
        /// </summary>
        unsafe public virtual bool MoveNext()
        {
            int idx;

            if (m_vertex_now == -1)
                m_vertex_now = 0;
            else
                m_vertex_now++;

            if (m_obj != null)
            {
                idx = m_vertex_now;
                if (idx >= 0 && idx < m_obj->n_vertices) // N0TE: 0 based count here!!
                    return true;
            }
            return false;
        }

        public virtual void Reset()
        {
            m_vertex_now = -1;
        }

        unsafe public virtual object Current
        {
            get
            {

                if (m_obj != null)
                {
                    int idx = m_vertex_now;

                    if (idx >= 0 && idx < m_obj->n_vertices)
                    {
                        // The 0-based position is converted to the 1-based index that
                        // xyz_of_vertex takes, so position 0 reads vertex 1, as the indexer does.
                        return new SS_XYZ(NativeMethods.xyz_of_vertex(m_obj, idx+1));
                    }
                    else
                        throw new InvalidOperationException();
                }
                throw new InvalidOperationException();
            }
        }

        #endregion
    }

    public sealed class VertexList : IEnumerable
    {
        unsafe sdc.sdc_OBJECT_NODE* m_Object;

        unsafe internal VertexList(sdc.sdc_OBJECT_NODE* obj)
        {
            m_Object = obj;
        }

        /// <summary>
        /// Resolves and type-checks the path in the same way as EdgeList.FromObject(string).
        /// </summary>
        public static unsafe VertexList FromObject(string obj_path)
        {
            using (NativeString ns = new NativeString(obj_path))
            {
                sdc.sdc_OBJECT_NODE* obj = (sdc.sdc_OBJECT_NODE*)NativeMethods.get_bos(ns);

                if (obj != null && ((obj->hdr & (short)sdc.BOS_NODE_TYPE.SDC_OBJECT_NODE) != 0))
                    return new VertexList(obj);

                return new VertexList(null);
            }
        }

        public static unsafe VertexList FromObject(OBJECT_NODE obj)
        {
            // An empty OBJECT_NODE gives a list with a null pointer, which enumerates as empty.
            if (BOS_NODE.IsEmpty(obj))
                return new VertexList(null);
            return new VertexList(OBJECT_NODE.ToPointer(obj));
        }
        /// <summary>
        /// Valid indices are 1 through n_vertices; with 4 vertices, 1 to 4 return coordinates,
        /// while 0, 5, a missing object or a null lookup result throw InvalidOperationException.
        /// </summary>
        public unsafe SS_XYZ this[int vertex_index]
        {
            get
            {
                if (m_Object != null && vertex_index > 0 && vertex_index <= m_Object->n_vertices)
                {
                    sdc.XYZ* xyz = NativeMethods.xyz_of_vertex(m_Object, vertex_index);
                    if (xyz != null)
                        return new SS_XYZ(xyz);
                }
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Throws instead of returning 0 when the list has no object.
        /// </summary>
        public unsafe uint Count
        {
            get
            {
                if (m_Object != null)
                    return (uint)m_Object->n_vertices;

                throw new NullReferenceException();
            }
        }

        #region IEnumerable Members

        unsafe public IEnumerator GetEnumerator()
        {
            return new VertexEnumerator(m_Object);
        }

        #endregion
    }
    /// <summary>
    /// Support for textured surfaces.
    /// </summary>
    public struct TEXTURE_DATA
    {
        /// <summary>
        /// Because TEXTURE_DATA is a struct, default(TEXTURE_DATA) holds a null pointer here; only
        /// the internal constructor guarantees a non-null one.
        /// </summary>
        unsafe sdc.TEXTURE_DATA* pTextureData;

        unsafe internal TEXTURE_DATA(sdc.TEXTURE_DATA* td)
        {
            if (td == null)
                throw new NullReferenceException();
            pTextureData = td;
        }

        unsafe public static implicit operator sdc.TEXTURE_DATA*(TEXTURE_DATA td) { return td.pTextureData; }

        /// <summary>
        /// Raw map and mode fields are cast to these enums without validation, so codes outside the
        /// named members come through as bare numbers.
        /// </summary>
        public enum TextureMapTypes
        {
            MAP_SPHERE   = 1,
            MAP_CYLINDER = 2,
            MAP_PLANE    = 3,
            MAP_BOX      = 4
        }

        public enum TextureModeTypes
        {
            MODE_REPLACE   = 1,
            MODE_BLEND     = 2,
            MODE_MODULATE  = 3
        }
        [Flags]
        public enum TextureBits
        {
            FLAG_HORZFLIP     = 0x1,
            FLAG_VERTFLIP     = 0x2,
            FLAG_STRETCHTOFIT = 0x4,
            FLAG_IGNOREALPHA  = 0x8
        }

        public unsafe uint Index
        {
            get
            {
                return pTextureData->texture_index;
            }
        }
        public unsafe TextureMapTypes Map
        {
            get
            {
                return (TextureMapTypes)pTextureData->map;
            }
        }
        public unsafe TextureModeTypes Mode
        {
            get
            {
                return (TextureModeTypes)pTextureData->mode;
            }
        }
        public unsafe TextureBits Flags
        {
            get
            {
                // The flags are the top 4 bits of the record's first 32-bit word; a word of
                // 0x30000000 shifts down to 3, which gives FLAG_HORZFLIP and FLAG_VERTFLIP.
                return (TextureBits)(*(uint*)pTextureData >> 28);
            }
        }

        public unsafe double Width
        {
            get
            {
                return pTextureData->width;
            }
        }
        public unsafe double Height
        {
            get
            {
                return pTextureData->height;
            }
        }

        public unsafe double Rotation
        {
            get
            {
                return pTextureData->rotation;
            }
        }
    }

    /// <summary>
    /// A BOS model file has SURFACE_NODEs.
    /// </summary>
    public class SURFACE_NODE
    {
        /// <summary>
        /// Surface record that every property reads; the constructor refuses null.
        /// </summary>
        unsafe sdc.SURFACE_NODE* sn;

        unsafe internal SURFACE_NODE(sdc.SURFACE_NODE* surface_node)
        {
            if (surface_node == null)
                throw new NullReferenceException();
            sn = surface_node;
        }

        unsafe public static implicit operator sdc.SURFACE_NODE*(SURFACE_NODE surface) { return surface.sn; }

        public unsafe bool DoesCastShadow
        {
            get
            {
                // Only bit 0 of flags is tested: flags 3 gives true, flags 2 gives false.
                return (sn->flags & 1) != 0;
            }
        }
        public unsafe uint ambient_diffusion
        {
            get
            {
                return sn->ad;
            }
        }
        public unsafe uint diffusion
        {
            get
            {
                return sn->ds;
            }
        }
        public unsafe uint spectral_intensity
        {
            get
            {
                return sn->si;
            }
        }
        public unsafe uint spectral_power
        {
            get
            {
                return sn->sp;
            }
        }
        public unsafe double opacity
        {
            get
            {
                return sn->op;
            }
        }
        public unsafe SS_RGB spectral_color
        {
            get
            {
                // Wraps the native sc field in an SS_RGB.
                return new SS_RGB(sn->sc);
            }
        }
        public unsafe double reflection
        {
            get
            {
                return (sn->reflection);
            }
        }
        public unsafe double reflection_blur
        {
            get
            {
                return (sn->blur);
            }
        }
    }

}
