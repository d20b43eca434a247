/*
 * Wraps a native block node pointer held in the inherited bos field and exposes its children,
 * ancestors, tags and schemas. Accessors check the block type bit first. Most fall back to null or
 * to a list built from a null owner, while first_schema and FindChild go through PointerOrBust and
 * throw. A path-built instance whose node is not a block keeps a null pointer, so those throwing
 * accessors later raise NullReferenceException.
 */
using System;

namespace SilverSharp
{
    public sealed class BLOCK_NODE : BOS_NODE
    {
        //==========================================================================================================================
        // BOS TYPE BITS
        private const uint BOS_BLOCK_BIT      = 0x1;
        /// <summary>
        /// PointerOrBust requires every bit in this mask to be clear. The mask holds 0x2, which is
        /// OBJECT_NODE's type bit, so a node flagged as both block and object is rejected.
        /// </summary>
        private const uint BOS_NOT_BLOCK_BITS = 0x506;

        //==========================================================================================================================
        // CONSTRUCTOR
        public unsafe BLOCK_NODE(string block_path) : base(block_path)
        { 
            // If anything below throws, constructed stays false and the finally block calls
            // base.Dispose(true) before the exception leaves the constructor.
            bool constructed = false;
            try
            {
                if (bos != null && ((bos->type_bits & BOS_BLOCK_BIT) != 0))
                { 
                    constructed = true; return; 
                }
                // A missing or non-block node is dropped rather than rejected: the instance still
                // exists but holds a null pointer.
                bos = null;
                constructed = true;
            }
            finally { if (!constructed) { base.Dispose(true); } }
        }

        /// <summary>
        /// No type bit check is made here, so validity is enforced only later by the accessors.
        /// </summary>
        internal unsafe BLOCK_NODE(sdc.sdc_BLOCK_NODE* block)
        {
            bos = (sdc.sdc_BOS_NODE*)block;
        }

        //==========================================================================================================================
        // TAGS PROPERTIES
        public TagList Tags       {get{return TagList.FromBos(this);}}

        //==========================================================================================================================
        // CHILDREN PROPERTIES
        public unsafe BosList Children   { get { return (bos != null) && (bos->type_bits & BOS_BLOCK_BIT) != 0 ? BosList.FromChildren(this) : BosList.FromChildren((BLOCK_NODE)null); }}
        /// <summary>
        /// Like Children, passes null instead of this when the pointer is missing or not a block.
        /// </summary>
        public unsafe BosList Parents    { get { return (bos != null) && (bos->type_bits & BOS_BLOCK_BIT) != 0 ? BosList.FromAncestors(this) : BosList.FromAncestors((BOS_NODE)null); }}

        public unsafe BOS_NODE first_bos { get { return ((bos != null) && (bos->type_bits & BOS_BLOCK_BIT) != 0) ? (BOS_NODE.FromBos(bos->bos_first)):null;}}

        //==========================================================================================================================
        // TAGS PROPERTIES
        public unsafe TAG_NODE       first_tag {get { return ((bos != null) && ((bos->type_bits & BOS_BLOCK_BIT) != 0))? new TAG_NODE(bos->tag_first):null;}}

        //==========================================================================================================================
        // SCHEMA PROPERTIES
        public SchemaList Schemas  {get{return SchemaList.FromBos(this);}}


        //==========================================================================================================================
        // SCHEMA PROPERTIES
        public unsafe SCHEMA_NODE first_schema { get { var p = PointerOrBust(this); var schem_first = p->schem_first; return (schem_first !=0) ? new SCHEMA_NODE(schem_first) : null;}}

        //==========================================================================================================================
        // TYPE PROPERTIES
        public override string Type {get { return "block";}}

        //==========================================================================================================================
        // CHILDREN METHODS
        unsafe public BOS_NODE FindChild(string name)
        {
            var p = (BLOCK_NODE.PointerOrBust(this));
            sdc.sdc_BOS_NODE* child;
            // Walks the singly linked sibling chain from bos_first via bos_next; an empty chain
            // leaves child null at once.
            for(child = p->bos_first; child!=null; child=child->bos_next)
            {
                // Reads the inline name as a null-terminated byte string and compares it ignoring
                // case, so "Wall" matches "WALL". With repeated names the first one wins, and a
                // null name never matches.
                if (String.Compare(name, new String((sbyte*)&child->name),true)==0)
                { break;}
            }
            // child is non-null only when the loop broke on a match; running off the end of the
            // chain leaves it null.
            return (child!=null) ? BOS_NODE.FromBos(child) : null;
        }

        //==========================================================================================================================
        // CONVERSIONS
        static unsafe public implicit operator sdc.sdc_BLOCK_NODE* ( BLOCK_NODE pBlk) 
        {
            // pBlk must be non-null. A null pointer or a non-block pointer converts to null
            // without throwing.
            var p = (pBlk.bos);
            if ((p!=null) && (p->type_bits & BOS_BLOCK_BIT) != 0)
            { return (sdc.sdc_BLOCK_NODE*)p;}
            return null;
        }

        //==========================================================================================================================
        // INTERNAL validity checking
        internal unsafe static sdc.sdc_BLOCK_NODE *PointerOrBust(BLOCK_NODE pBlk) 
        {  
            sdc.sdc_BLOCK_NODE *pResult = null;
            if (pBlk == null || pBlk.bos == null) 
            { throw new NullReferenceException (); } 

            var pBos = pBlk.bos;
            var bits = pBos->type_bits;
            if ((bits & BOS_BLOCK_BIT)!=0) { pResult = (sdc.sdc_BLOCK_NODE *)pBos;}
            // Needs the block bit set and every mask bit clear. For example, type_bits 0x3 fails
            // because 0x3 & 0x506 is 0x2.
            if ((bits & BOS_NOT_BLOCK_BITS)!=0 || pResult == null) 
            { throw new System.ApplicationException (string.Format("BLOCK_NODE {0} is invalid", pBlk.ToString())); }
            return pResult;
        }
    }
}
