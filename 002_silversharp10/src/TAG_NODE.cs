/*
 * Exposes the tags attached to a native node, each holding a double, an XYZ point or text in one
 * shared value field. TAG_NODE checks the tag's type code before each typed read and throws
 * InvalidOperationException on a mismatch, so callers read type first. Tags form a singly linked
 * chain: next_tag walks it by hand and returns null at the end, while TagList.FromBos finds the
 * chain head in the model, block or object part of a node, in that order, and hands TagEnumerator
 * that head to follow with foreach.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SilverSharp
{
    /// <summary>
    /// A BOS file may have TAGs, which are color, name, or note tags that are appended
    /// to geometry such as VERTEXes, OBJECTs, BLOCKs, MODELs, etc.
    /// </summary>
    public class TAG_NODE
    {
        /// <summary>
        /// Native tag record; the constructor refuses null, and ThrowIfNull checks again before
        /// each typed read.
        /// </summary>
        unsafe sdc.sdc_TAG_NODE* tag;
        
        internal unsafe void ThrowIfNull()
        {
            if (tag == null)
                throw new NullReferenceException();
        }

        /// <summary>
        /// The pointer is stored before the null check, but the throw still prevents a wrapper over
        /// null from being returned.
        /// </summary>
        internal unsafe TAG_NODE(sdc.sdc_TAG_NODE* tag)
        {
            this.tag = tag;
            if (tag == null)
                throw new NullReferenceException();
        }

        /// <summary>
        /// Treats the integer as an address; 0 throws NullReferenceException in the chained
        /// constructor.
        /// </summary>
        internal unsafe TAG_NODE(uint tag) : this((sdc.sdc_TAG_NODE*)tag)
        {
        }

        /// <summary>
        /// These numbers are compared directly with the native type field in the typed getters
        /// below.
        /// </summary>
        public enum TagTypes
        {
            DOUBLE_TAG = 0x1,
            XYZ_TAG = 0x2,
            TEXT_TAG = 0x3
        }

        public unsafe TagTypes type
        {
            get
            {
                ThrowIfNull();
                return (TagTypes)tag->type;
            }
        }
        public unsafe double tag_double
        {
            get
            {
                ThrowIfNull();
                // Only DOUBLE_TAG passes; reading tag_double on a TEXT_TAG tag throws
                // InvalidOperationException.
                if (tag->type == (int)TagTypes.DOUBLE_TAG)
                    return tag->val.the_double;
                throw new InvalidOperationException("Invalid attempt to access TAG_NODE as double (check type first)");
            }
        }
        public unsafe SS_XYZ tag_xyz
        {
            get
            {
                ThrowIfNull();
                // Wraps the address of the XYZ member of the value field in an SS_XYZ.
                if (tag->type == (int)TagTypes.XYZ_TAG)
                    return new SS_XYZ(&tag->val.val_xyz);
                throw new InvalidOperationException("Invalid attempt to access TAG_NODE as SS_XYZ (check type first)");
                
            }
        }
        public unsafe string tag_text
        {
            get
            {
                ThrowIfNull();
                if (tag->type == (int)TagTypes.TEXT_TAG)
                    return new string((sbyte*)&tag->val.the_double);
                throw new InvalidOperationException("Invalid attempt to access TAG_NODE as String (check type first)");
            }
        }

        /// <summary>
        /// Returns null at the end of the chain instead of throwing, so a caller can loop with t =
        /// t.next_tag until t is null.
        /// </summary>
        public unsafe TAG_NODE next_tag
        {
            get
            {
                if (tag != null)
                {
                    // The next field is read as an integer address; zero marks the last tag.
                    uint ptr = (uint)tag->next;
                    if (ptr != 0)
                        return new TAG_NODE((sdc.sdc_TAG_NODE*)ptr);
                }
                return null;
            }
        }
    }

    public class TagEnumerator : IEnumerator
    {

        unsafe sdc.sdc_TAG_NODE* tag_now;       // current TAG_NODE in enumeration
        unsafe sdc.sdc_TAG_NODE* first_tag;


        internal unsafe TagEnumerator(sdc.sdc_TAG_NODE* the_first_tag)
        {
            tag_now = null;
            first_tag = the_first_tag;
        }

        #region IEnumerator Members

        /// <summary>
        /// The first call moves to the head and later calls follow next; after the end tag_now is
        /// null again, so a further call starts over from the head.
        /// </summary>
        public virtual unsafe bool MoveNext()
        {
            if (tag_now == null)
                tag_now = first_tag;
            else
                tag_now = tag_now->next;
            return (tag_now != null);

        }

        public virtual unsafe void Reset()
        {
            tag_now = null;

        }

        public virtual unsafe object Current
        {
            get
            {

                // Current before the first MoveNext or after the end throws
                // InvalidOperationException; each read creates a new TAG_NODE.
                if (tag_now != null)
                {
                    return new TAG_NODE(tag_now);
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// The TagList object is a list of tags associated with a BOS node.
    /// The list can be enumerated using foreach.
    /// </summary>
    public class TagList : IEnumerable
    {
        /// <summary>
        /// Head of the native tag chain; null gives an empty enumeration.
        /// </summary>
        private unsafe sdc.sdc_TAG_NODE* first_tag;
        internal unsafe TagList(sdc.sdc_TAG_NODE* first_tag)
        {
            this.first_tag = first_tag;
        }

        /// <summary>
        /// Model, block and object bits are tested in that order and the first match supplies
        /// tag_list; a null node or an unmatched hdr gives an empty list.
        /// </summary>
        public static unsafe TagList FromBos(BOS_NODE bos)
        {
            sdc.sdc_BOS_NODE* bos_node = BOS_NODE.ToPointer(bos);
            if (bos_node != null)
            {
                uint bos_type = bos_node->hdr;
                if ((bos_type & (uint)sdc.BOS_NODE_TYPE.SDC_MODEL_NODE) != 0)
                {
                    var obj = &bos_node->body.unique.model;
                    return new TagList(obj->tag_list);
                }
                if ((bos_type & (uint)sdc.BOS_NODE_TYPE.SDC_BLOCK_NODE) != 0)
                {
                    var block = &bos_node->body.unique.block;
                    return new TagList(block->tag_list);
                }
                if ((bos_type & (uint)sdc.BOS_NODE_TYPE.SDC_OBJECT_NODE) != 0)
                {
                    return new TagList(bos_node->body.unique.@object.tag_list);
                }
            }
            return new TagList(null);
        }
        /// <summary>
        /// Resolves the path with get_bos and applies the same order; the NativeString is disposed
        /// after the lookup, and the list keeps only the native pointer.
        /// </summary>
        public static unsafe TagList FromBos(String bos_path)
        {
            using (NativeString ns = new NativeString(bos_path))
            {

                sdc.sdc_BOS_NODE* bos = NativeMethods.get_bos(ns);
                if (bos != null)
                {
                    uint bos_type = bos->hdr;
                    if ((bos_type & (uint)sdc.BOS_NODE_TYPE.SDC_MODEL_NODE) != 0)
                    {
                        var obj = &bos->body.unique.model;
                        return new TagList(obj->tag_list);
                    }
                    if ((bos_type & (uint)sdc.BOS_NODE_TYPE.SDC_BLOCK_NODE) != 0)
                    {
                        var block = &bos->body.unique.block;
                        return new TagList(block->tag_list);
                    }
                    if ((bos_type & (uint)sdc.BOS_NODE_TYPE.SDC_OBJECT_NODE) != 0)
                    {
                        return new TagList(bos->body.unique.@object.tag_list);
                    }
                }
                return new TagList(null);
            }
        }

        #region IEnumerable Members

        /// <summary>
        /// Each call returns a fresh enumerator starting before the head.
        /// </summary>
        public virtual unsafe IEnumerator GetEnumerator()
        {
            return new TagEnumerator(first_tag);
        }
        #endregion
    }
}
