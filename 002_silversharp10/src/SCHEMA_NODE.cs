/*
 * Wraps native schema records and the linked lists they form. SchemaList.FromBos takes either a
 * BOS_NODE or a path resolved through get_bos, and picks the schema_list head from the model,
 * block or object part of the node's body, tested in that order against hdr bits. Enumerating a
 * SchemaList walks the next links from that head and yields a new SCHEMA_NODE for each record.
 * Each SCHEMA_NODE in turn exposes its attributes as an AttributeList over the same native
 * pointer, so only pointers are stored and nothing is copied out of native memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SilverSharp
{
    /// <summary>
    /// Contains a collection of ATTRIBUTE_NODEs.
    /// </summary>
    public class SCHEMA_NODE
    {
        /// <summary>
        /// Native schema record; never null after construction.
        /// </summary>
        unsafe sdc.sdc_SCHEMA_NODE* pSchema;

        internal unsafe SCHEMA_NODE(sdc.sdc_SCHEMA_NODE* schema)
        {
            if (schema==null)
                throw new NullReferenceException();
            pSchema = schema;
        }

        /// <summary>
        /// Treats the integer as an address; 0 is rejected by the null check in the chained
        /// constructor.
        /// </summary>
        internal unsafe SCHEMA_NODE(uint schema) : this((sdc.sdc_SCHEMA_NODE*)schema)
        {
        }

        unsafe public static implicit operator sdc.sdc_SCHEMA_NODE*(SCHEMA_NODE schema) { return schema.pSchema; }

        public unsafe string name
        {
            get
            {

                // The name is a character array stored inside the record, read up to its null
                // terminator.
                return new string((sbyte*)&pSchema->name);

            }
        }

        public unsafe string description
        {
            get
            {

                // descript is a pointer field; a zero pointer gives null.
                uint ptr = (uint)pSchema->descript;
                return ptr==0?null:new string((sbyte*)ptr);

            }
        }

        public unsafe AttributeList Attributes
        {
            get
            {
                // Every call returns a new AttributeList; the attribute chain is read only when
                // that list is enumerated.
                return new AttributeList(pSchema);
            }
        }
    }

    /// <summary>
    /// Provides an enumerator for SCHEMA_NODEs.
    /// </summary>
    public class SchemaEnumerator : IEnumerator
    {

        unsafe sdc.sdc_SCHEMA_NODE* schema_now;       // current SCHEMA_NODE in enumeration
        /// <summary>
        /// Head of the chain; when it is null, MoveNext never returns true.
        /// </summary>
        unsafe sdc.sdc_SCHEMA_NODE* first_schema;

        internal unsafe SchemaEnumerator(sdc.sdc_SCHEMA_NODE* the_first_schema)
        {
            schema_now = null;
            first_schema = the_first_schema;
        }

        #region IEnumerator Members

        /// <summary>
        /// The first call moves to the head and later calls follow next; reaching the end resets
        /// schema_now to null, so one more MoveNext starts over from the head.
        /// </summary>
        public virtual unsafe bool MoveNext()
        {
            if (schema_now == null)
                schema_now = first_schema;
            else
            {
                schema_now = schema_now->next;
            }
            return (schema_now != null);

        }

        public virtual unsafe void Reset()
        {
            schema_now = null;
        }

        public virtual unsafe object Current
        {
            get
            {

                // Current before the first MoveNext or after the end throws
                // InvalidOperationException.
                if (schema_now != null)
                {
                    return new SCHEMA_NODE(schema_now);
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
    /// Provides an enumerator for SCHEMA_NODEs.
    /// </summary>
    public class SchemaList : IEnumerable
    {
        /// <summary>
        /// Head of the native schema chain; null gives an empty list.
        /// </summary>
        private unsafe sdc.sdc_SCHEMA_NODE* first_schema;
        internal unsafe SchemaList(sdc.sdc_SCHEMA_NODE* the_first_schema)
        {
            first_schema = the_first_schema;
        }

        /// <summary>
        /// The bits are tested for model, then block, then object, and the first match wins, so a
        /// hdr with both the model and block bits uses the model's list. A null node, or one with
        /// none of these bits, gives an empty list.
        /// </summary>
        public static unsafe SchemaList FromBos(BOS_NODE bos)
        {
            sdc.sdc_BOS_NODE* bos_node = BOS_NODE.ToPointer(bos);
            if (bos_node != null)
            {
                uint bos_type = bos_node->hdr;
                if ((bos_type & (uint)sdc.BOS_NODE_TYPE.SDC_MODEL_NODE) != 0)
                {
                    var model = &bos_node->body.unique.model;
                    return new SchemaList(model->schema_list);
                }
                if ((bos_type & (uint)sdc.BOS_NODE_TYPE.SDC_BLOCK_NODE) != 0)
                {
                    var block = &bos_node->body.unique.block;
                    return new SchemaList(block->schema_list);
                }
                if ((bos_type & (uint)sdc.BOS_NODE_TYPE.SDC_OBJECT_NODE) != 0)
                {
                    return new SchemaList(bos_node->body.unique.@object.schema_list);
                }
            }
            return new SchemaList(null);
        }
        /// <summary>
        /// Same selection as the BOS_NODE overload; the NativeString holding the path is disposed
        /// once get_bos returns, and the list keeps only the native pointer.
        /// </summary>
        public static unsafe SchemaList FromBos(String bos_path)
        {
            using (NativeString ns = new NativeString(bos_path))
            {

                sdc.sdc_BOS_NODE* bos = NativeMethods.get_bos(ns);
                if (bos != null)
                {
                    uint bos_type = bos->hdr;
                    if ((bos_type & (uint)sdc.BOS_NODE_TYPE.SDC_MODEL_NODE) != 0)
                    {
                        var model = &bos->body.unique.model;
                        return new SchemaList(model->schema_list);
                    }
                    if ((bos_type & (uint)sdc.BOS_NODE_TYPE.SDC_BLOCK_NODE) != 0)
                    {
                        var block = &bos->body.unique.block;
                        return new SchemaList(block->schema_list);
                    }
                    if ((bos_type & (uint)sdc.BOS_NODE_TYPE.SDC_OBJECT_NODE) != 0)
                    {
                        return new SchemaList(bos->body.unique.@object.schema_list);
                    }
                }
                return new SchemaList(null);
            }
        }



        #region IEnumerable Members

        public virtual unsafe IEnumerator GetEnumerator()
        {
            return new SchemaEnumerator(first_schema);
        }
        #endregion
    }
}
