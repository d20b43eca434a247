using System;

namespace SilverSharp
{
    /// <summary>
    /// The base of the engine's entities (BOS nodes): blocks, objects, symbols, text and details.
    /// </summary>
    public abstract unsafe class BOS_NODE : IDisposable
    {
        /// <summary>
        /// Null when the path finds nothing or after Dispose; IsEmpty and ToString both check for
        /// that.
        /// </summary>
        internal sdc.sdc_BOS_NODE* bos;

        /// <summary>
        /// Leaves bos null. FromBos and subclasses assign it afterwards.
        /// </summary>
        protected internal BOS_NODE()
        {
        }

        /// <summary>
        /// Finds the entity at the given path; bos stays null when there is none
        /// </summary>
        protected BOS_NODE(string bos_path)
        {
            // The native string is disposed only after get_bos has returned.
            using (NativeString path = new NativeString(bos_path))
            {
                bos = NativeMethods.get_bos(path);
            }
        }

        public abstract string Type { get; }

        /// <summary>
        /// The entity's path, as the engine writes it
        /// </summary>
        public override string ToString()
        {
            return (bos == null) ? string.Empty : PathOf(bos);
        }

        static string PathOf(sdc.sdc_BOS_NODE* node)
        {
            // A buffer of 260 is handed to make_path, and the path comes back as whatever it wrote
            // there.
            using (NativeString path = new NativeString(260u))
            {
                NativeMethods.make_path(node, path);
                return path.ToString();
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only drops this wrapper's pointer. Nothing is released in the engine here.
            bos = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Wraps an engine entity in the class of its type
        /// </summary>
        internal static BOS_NODE FromBos(sdc.sdc_BOS_NODE* node)
        {
            if (node == null)
            {
                return null;
            }
            // The bits are tested in this order: block, object, symbol, text, detail. A node with
            // several bits set gets the first match, and a node with none gives null.
            uint bits = node->type_bits;
            if ((bits & (uint)BosBits1.BITS_BLOCK) != 0)
            {
                return new BLOCK_NODE((sdc.sdc_BLOCK_NODE*)node);
            }
            if ((bits & (uint)BosBits1.BITS_OBJECT) != 0)
            {
                return new OBJECT_NODE { bos = node };
            }
            string path = PathOf(node); //symbols, text and details are found by their path
            if ((bits & (uint)BosBits1.BITS_SYMBOL) != 0)
            {
                return new SYMBOL_NODE(path);
            }
            if ((bits & (uint)BosBits1.BITS_TEXT) != 0)
            {
                return new TEXT_NODE(path);
            }
            if ((bits & (uint)BosBits1.BITS_DETAIL) != 0)
            {
                return new DETAIL_NODE(path);
            }
            return null;
        }

        public static sdc.sdc_BOS_NODE* ToPointer(BOS_NODE bos_node)
        {
            return bos_node == null ? null : bos_node.bos;
        }

        public static sdc.sdc_OBJECT_NODE* ToPointer(OBJECT_NODE obj)
        {
            return obj;
        }

        public static bool IsEmpty(BOS_NODE bos_node)
        {
            return bos_node == null || bos_node.bos == null;
        }

        /// <summary>
        /// Lets a wrapper be passed where the engine wants a pointer. A null wrapper becomes a null
        /// pointer.
        /// </summary>
        public static implicit operator sdc.sdc_BOS_NODE*(BOS_NODE bos_node)
        {
            return ToPointer(bos_node);
        }
    }
}
