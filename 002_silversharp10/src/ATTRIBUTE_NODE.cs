/*
 * Exposes native attribute records as read-only managed objects. ATTRIBUTE_NODE keeps only a
 * pointer and reads the native fields on every property access, turning inline or pointed-to
 * null-terminated bytes into managed strings. AttributeList is handed a schema pointer; each
 * GetEnumerator call creates a fresh AttributeEnumerator, which walks the schema's attribute chain
 * from first_att along each next link and wraps the current record in a new ATTRIBUTE_NODE.
 * Construction copies no attribute data, so every wrapper reads whatever the native memory holds
 * at the moment of access.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SilverSharp
{
    /// <summary>
    /// An attribute is a variable within a schema. Each attribute has a name and
    /// value. The value can either be text or numeric. Attributes can also have a
    /// visible or non-visible state.
    /// </summary>
    public class ATTRIBUTE_NODE
    {
        /// <summary>
        /// Native record behind every property; the constructor sets it once and refuses null, so
        /// the getters dereference it without checking.
        /// </summary>
        unsafe sdc.sdc_ATTRIBUTE_NODE* pAttribute;
        /// <summary>
        /// A Flags enum, so a combined value prints as comma-separated names in ToString;
        /// ATT_NUMBER alone decides whether ToString shows the_double or the text value.
        /// </summary>
        [System.Flags]
        public enum AttributeBits
        {
            ATT_STRING      = 0x00000001,
            ATT_NUMBER      = 0x00000002,
            ARE_FIXED       = 0x00000004,
            NOT_FIXED       = 0x00000008,
            ATT_CREATED     = 0x00000010,
            HAS_VALUE       = 0x00000020
                              
        };

        internal unsafe ATTRIBUTE_NODE(sdc.sdc_ATTRIBUTE_NODE* att)
        {
            // Rejecting null here is what lets every getter below dereference pAttribute directly.
            if (att==null)
                throw new NullReferenceException();
            pAttribute = att;
        }

        /// <summary>
        /// Hands the raw pointer back to native calls; converting a null ATTRIBUTE_NODE reference
        /// throws, because the field is read through that reference.
        /// </summary>
        unsafe public static implicit operator sdc.sdc_ATTRIBUTE_NODE*(ATTRIBUTE_NODE att) { return att.pAttribute; }

        public unsafe AttributeBits bits
        {
            get
            {
                // The native int is cast as is, so bits with no named member show up as numbers in
                // the enum's ToString.
                return (AttributeBits)pAttribute->bits;
            }
        }

        public unsafe double the_double
        {
            get
            {
                return pAttribute->the_double;
            }
        }

        public unsafe string name
        {
            get
            {
                // The name is a character array stored inside the native record, so its address is
                // read as a null-terminated string.
                return new string((sbyte*)&pAttribute->name);
            }
        }
        public unsafe string value
        {
            get
            {
                // Unlike name, value is a pointer field; a zero pointer gives null rather than an
                // empty string.
                uint ptr = (uint)pAttribute->value;
                return ptr==0?null:new string((sbyte*)ptr);
            }
        }

        public unsafe int? precision
        {
            get
            {
                // -99 marks an attribute with no precision: a stored 2 returns 2, a stored -99
                // returns null.
                int i;
                int? retv = null;
                if ((i = pAttribute->precision) != -99)
                    retv = i;
                return retv;
            }
        }
        /// <summary>
        /// Builds a multi-line dump: a header line, then an indented brace block with name, bits,
        /// precision only when it is not -99, and either the number or the text value.
        /// </summary>
        public override unsafe string ToString()
        {
           string retv = "ATTRIBUTE_NODE\n";
           retv += "   {\n";
           string name = new string((sbyte*)&pAttribute->name);
           retv += string.Format("   name={0}\n", name);
           AttributeBits bits = (AttributeBits)pAttribute->bits;
           retv += string.Format("   bits={0}\n",bits);
           int precision;
           if ((precision = pAttribute->precision) != -99)
               retv += string.Format("   precision={0}\n", precision);
           sdc.sdc_ATTRIBUTE_NODE* attribute = this.pAttribute;
           // Any attribute without the ATT_NUMBER bit prints its text value, including one whose
           // bits hold neither ATT_NUMBER nor ATT_STRING; a zero value pointer prints as an empty
           // value.
           if ((attribute->bits & (int)AttributeBits.ATT_NUMBER)!=0)
           {
               double the_double = attribute->the_double;
               retv += string.Format("   the_double={0}\n", the_double);
           }
           else
           {
               uint value = (uint)attribute->value;
               string s = value==0?null:new string((sbyte*)value);
               retv += string.Format("   value={0}\n", s);   
           }            
           retv += "   }";
           return retv;
        }
    }

    /// <summary>
    /// Provides an enumerator for attributes.
    /// </summary>
    public class AttributeEnumerator : IEnumerator
    {

        unsafe sdc.sdc_ATTRIBUTE_NODE* att_now;       // current ATTRIBUTE_NODE in enumeration
        /// <summary>
        /// Schema whose attribute chain is walked; a null schema makes MoveNext return false on
        /// every call.
        /// </summary>
        unsafe sdc.sdc_SCHEMA_NODE* schema;

        internal unsafe AttributeEnumerator(sdc.sdc_SCHEMA_NODE* sn)
        {
            att_now = null;
            schema = sn;

        }

        #region IEnumerator Members

        /// <summary>
        /// The first call moves to first_att and later calls follow next; once the chain ends
        /// att_now is null again, so a further MoveNext starts over from first_att.
        /// </summary>
        public virtual unsafe bool MoveNext()
        {
            if (schema != null)
            {
                if (att_now == null)
                    att_now = schema->first_att;
                else
                    att_now = att_now->next;
            }
            return (att_now != null);

        }

        public virtual unsafe void Reset()
        {
            att_now = null;
        }

        public virtual unsafe object Current
        {
            get
            {

                // Reading Current before the first MoveNext or after the end throws
                // InvalidOperationException; each read returns a new wrapper around the same
                // native record.
                if (att_now != null)
                {
                    return new ATTRIBUTE_NODE(att_now);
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
    /// The AttributeList is returned from the Attributes property of SCHEMA_NODE.
    /// The AttributeList is an enumerable object which yields ATTRIBUTE_NODEs in
    /// a foreach loop.
    /// </summary>
    public class AttributeList : IEnumerable
    {
        private unsafe sdc.sdc_SCHEMA_NODE* schema;

        internal unsafe AttributeList(sdc.sdc_SCHEMA_NODE* sn)
        {
            schema = sn;

        }

        #region IEnumerable Members

        /// <summary>
        /// Each call returns an independent enumerator, so the same list can be enumerated
        /// repeatedly or in nested loops.
        /// </summary>
        public virtual unsafe IEnumerator GetEnumerator()
        {
            return new AttributeEnumerator(schema);
        }
        #endregion
    }
}
