/*
 * Wraps a native object node pointer, reached through the inherited bos field, and exposes its
 * tags, schemas, vertices, edges, texture axes, pattern settings and primitive children. Most
 * accessors go through PointerOrBust, which checks the object type bit and rejects conflicting
 * type bits and negative vertex or edge counts. It throws on failure, so reading a property
 * doubles as validation. CURVE_NODE and MESH_NODE test the PrimitiveBits flags against their own
 * type_bits.
 */
using System;

namespace SilverSharp
{
    public sealed class OBJECT_NODE : BOS_NODE
    {
        /// <summary>
        /// Flags can combine, so kinds are tested with a bitwise AND against type_bits rather than
        /// by equality.
        /// </summary>
        [Flags]
        public enum PrimitiveBits: int
        {
            PM_LINE         = 1,
            PM_POLYGON      = 2,
            PM_SPLINE       = 0x4,
            PM_WIDE_LINE    = 0x8,
            PM_DEEPLINE     = 0x10,
            PM_DEEPARC      = 0x20,
            PM_BEZIER       = 0x40,
            PM_HOLE         = 0x80,

            PM_MESH         = 0x200,
            PM_POLYLINE     = 0x400,
            PM_POINT        = 0x800,
            PM_CIRCLE       = 0x1000,
            PM_ARC          = 0x2000,
            PM_PARC         = 0x4000,
            PM_PCIRCLE      = 0x8000,
        }

        //==========================================================================================================================
        // BOS TYPE BITS
        private const uint BOS_OBJECT_BIT      = 0x2;
        /// <summary>
        /// PointerOrBust requires every bit in this mask to be clear. It includes 0x1, which is
        /// BLOCK_NODE's type bit, mirroring how the block mask includes this class's 0x2.
        /// </summary>
        private const uint BOS_NOT_OBJECT_BITS = 0x505;

        //==========================================================================================================================
        // FIELDS
        public readonly ValueType texture;
        public readonly SURFACE_NODE sn;

        //==========================================================================================================================
        // TAGS PROPERTIES
        public TagList Tags       {get { return (TagList.FromBos(this));}}

        //==========================================================================================================================
        // TAGS PROPERTIES
        public unsafe TAG_NODE       first_tag {get { return ((bos != null) && ((bos->type_bits & BOS_OBJECT_BIT) != 0))? new TAG_NODE(bos->tag_first):null;}}

        //==========================================================================================================================
        // SCHEMA PROPERTIES
        public         SchemaList   Schemas   { get  { return SchemaList.FromBos(this);}}
        /// <summary>
        /// Throws on an invalid object, then maps a zero schem_first to null.
        /// </summary>
        public unsafe SCHEMA_NODE  first_schema { get { var p = PointerOrBust(this); var schem_first = p->schem_first; return (schem_first != 0) ? new SCHEMA_NODE(schem_first) : null;}}

        //==========================================================================================================================
        // OBJECT PROPERTIES
        public unsafe int vertex_count  { get { return PointerOrBust(this)->n_vertices;}}
        /// <summary>
        /// Built on the validated pointer, whose n_vertices PointerOrBust has already checked to be
        /// non-negative.
        /// </summary>
        public unsafe  VertexList Vertices     { get { var p = PointerOrBust(this); return p != null ? new VertexList(p) : new VertexList(null); }}
        public unsafe int edge_count    { get { return PointerOrBust(this)->n_edges;}}
        /// <summary>
        /// Each axis passes the address of an inline field inside the native node to SS_XYZ, after
        /// PointerOrBust has checked the node.
        /// </summary>
        public unsafe SS_XYZ      t_horz        { get { var  p = PointerOrBust(this);return new SS_XYZ(&p->ht_horz);}}
        public unsafe SS_XYZ      t_vert        { get { var  p = PointerOrBust(this);return new SS_XYZ(&p->ht_vert);}}
        public unsafe SS_XYZ      t_base        { get { var  p = PointerOrBust(this);return new SS_XYZ(&p->ht_base);}}
        public unsafe double      pattern_scale { get { return PointerOrBust(this)->pattern_scale;}}
        public unsafe SS_RGB      pattern_rgb   { get { var p = PointerOrBust(this); return new SS_RGB(p->pattern_rgb);}}

        public unsafe uint        high_id       { get { return (uint)PointerOrBust(this)->highest_used_id;}}

        //==========================================================================================================================
        // CHILDREN PROPERTIES
        public         PrimList    Children    { get { return (PrimList.FromChildren(this));}}
        /// <summary>
        /// The native link is cast to uint, and zero means no primitive, so an object with no
        /// children yields null for both first_node and last_node.
        /// </summary>
        public unsafe PRIM_NODE    first_node  { get { var p = (uint)PointerOrBust(this)->first_node; return ((p)!=0) ? PRIM_NODE.FromPrim(p):null;}}
        public unsafe PRIM_NODE    last_node   { get { var p = (uint)PointerOrBust(this)->last_node; return ((p)!=0) ? PRIM_NODE.FromPrim(p):null;}}

        //==========================================================================================================================
        // TYPE PROPERTIES
        public override string Type      {  get  { return "object";}} 

        //==========================================================================================================================
        // CONVERSIONS
        //==========================================================================================================================
        static unsafe public implicit operator sdc.sdc_OBJECT_NODE*(OBJECT_NODE pObj) 
        {
            // Unlike PointerOrBust, this conversion never throws: a null wrapper, a null pointer
            // or a non-object node all convert to null.
            if (pObj == null) { return null; }
            var p = pObj.bos;
            if ((p != null) && (p->type_bits & BOS_OBJECT_BIT) != 0) 
            { return (sdc.sdc_OBJECT_NODE*)p;}
            return null; 
        }

        //==========================================================================================================================
        // INTERNAL RAW POINTER ACCESS
        internal unsafe static sdc.sdc_OBJECT_NODE *PointerOrBust(OBJECT_NODE pObj) 
        {
            sdc.sdc_OBJECT_NODE *pResult = null;
            // A null wrapper or a null pointer throws NullReferenceException before any bits are
            // read.
            if (pObj == null || pObj.bos == null) 
            {throw new NullReferenceException (); }
      
            var pBos = pObj.bos;
            var bits = pBos->type_bits;
            if ((bits & BOS_OBJECT_BIT) != 0) { pResult = (sdc.sdc_OBJECT_NODE *)pBos; }
            // Needs the object bit set and no mask bit set. For example, type_bits 0x2 passes,
            // while 0x3 fails because 0x3 & 0x505 is 0x1.
            if ((bits & BOS_NOT_OBJECT_BITS)!=0 || pResult == null)
            {throw new ApplicationException (String.Format ("OBJECT_NODE {0} is invalid", pObj.ToString()));}

            // The counts are checked after the type test, so callers such as vertex_count and
            // edge_count never see a negative value.
            var vc = pResult->n_vertices;
            if(vc < 0)
            { throw new ApplicationException (String.Format ("OBJECT_NODE {0} has an invalid vertex count {1}", pObj.ToString(), vc));}

            var ec = pResult->n_edges;
            if(ec < 0)
            {throw new ApplicationException (String.Format ("OBJECT_NODE {0} has an invalid edge count {1}", pObj.ToString(), ec));}
            return pResult;
        }
    }
}
